/*
 * Converts tab-separated measurement text files into a sheet built from an Excel XML template, or
 * into a tab-separated text file, through a dialog with two independent sections. For polygon
 * measurements, parsePoligonFiles loads file 1 into the pol table, copies epoch counts from file 2
 * onto matching rows, sorts the rows by point, renumbers each point's measurements from 1 and
 * stores the mean coordinates on each point's first row. The two polygon output buttons then write
 * that table. For detail measurements, the two files are read line by line in step, and each pair
 * is written straight out without the table.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace TusagaAktifFormatDuzenleme
{
	public class frmTUSAGAMain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnDetayASCII;
		private System.Windows.Forms.Button btnDetayExcel;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button btnDetayASCIIGozat;
		private System.Windows.Forms.Button btnDetayExcelGozat;
		private System.Windows.Forms.Button btnDetayDosya2Ac;
		private System.Windows.Forms.Button btnDetayDosya1Ac;
		private System.Windows.Forms.TextBox txtDetayASCIIYol;
		private System.Windows.Forms.TextBox txtDetayDosya1;
		private System.Windows.Forms.TextBox txtDetayExcelYol;
		private System.Windows.Forms.TextBox txtDetayDosya2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnPolASCIIGozat;
		private System.Windows.Forms.TextBox txtPolASCIIYol;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnPolExcelGozat;
		private System.Windows.Forms.TextBox txtPolDosya1;
		private System.Windows.Forms.TextBox txtPolExcelYol;
		private System.Windows.Forms.TextBox txtPolDosya2;
		private System.Windows.Forms.Button btnPolDosya2Ac;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnPolDosya1Ac;
		private System.Windows.Forms.Button btnPolASCII;
		private System.Windows.Forms.Button btnPolExcel;
		/// <summary>
		/// One open dialog serves all four input buttons, and one save dialog serves all four
		/// output browse buttons, so the save handlers reset its filter and file name before each
		/// use.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog ofd;
		private System.Windows.Forms.SaveFileDialog sfd;
		/// <summary>
		/// Holds the pol table, which parsePoligonFiles fills and the polygon output buttons read.
		/// Its id column is an auto-incrementing primary key; the other columns have no DataType
		/// set, so they hold strings and are sorted and compared as text.
		/// </summary>
		private System.Data.DataSet dsData;
		private System.Data.DataTable pol;
		private System.Data.DataColumn dataColumn1;
		private System.Data.DataColumn dataColumn2;
		private System.Data.DataColumn dataColumn3;
		private System.Data.DataColumn dataColumn4;
		private System.Data.DataColumn dataColumn5;
		private System.Data.DataColumn dataColumn6;
		private System.Data.DataColumn dataColumn7;
		private System.Data.DataColumn dataColumn8;
		private System.Data.DataColumn dataColumn9;
		private System.Data.DataColumn dataColumn10;
		private System.Data.DataColumn dataColumn11;
		private System.Data.DataColumn dataColumn12;
		private System.Data.DataColumn dataColumn13;
		private System.Data.DataColumn dataColumn14;
		private System.Data.DataColumn dataColumn15;
		private System.Data.DataColumn dataColumn16;
		private System.Data.DataColumn dataColumn17;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frmTUSAGAMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTUSAGAMain));
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.btnDetayASCII = new System.Windows.Forms.Button();
			this.btnDetayASCIIGozat = new System.Windows.Forms.Button();
			this.btnDetayExcel = new System.Windows.Forms.Button();
			this.btnDetayExcelGozat = new System.Windows.Forms.Button();
			this.btnDetayDosya2Ac = new System.Windows.Forms.Button();
			this.btnDetayDosya1Ac = new System.Windows.Forms.Button();
			this.txtDetayASCIIYol = new System.Windows.Forms.TextBox();
			this.txtDetayDosya1 = new System.Windows.Forms.TextBox();
			this.txtDetayExcelYol = new System.Windows.Forms.TextBox();
			this.txtDetayDosya2 = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnPolASCIIGozat = new System.Windows.Forms.Button();
			this.txtPolASCIIYol = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.btnPolASCII = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.btnPolExcel = new System.Windows.Forms.Button();
			this.btnPolExcelGozat = new System.Windows.Forms.Button();
			this.txtPolDosya1 = new System.Windows.Forms.TextBox();
			this.txtPolExcelYol = new System.Windows.Forms.TextBox();
			this.txtPolDosya2 = new System.Windows.Forms.TextBox();
			this.btnPolDosya2Ac = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.btnPolDosya1Ac = new System.Windows.Forms.Button();
			this.ofd = new System.Windows.Forms.OpenFileDialog();
			this.sfd = new System.Windows.Forms.SaveFileDialog();
			this.dsData = new System.Data.DataSet();
			this.pol = new System.Data.DataTable();
			this.dataColumn1 = new System.Data.DataColumn();
			this.dataColumn2 = new System.Data.DataColumn();
			this.dataColumn3 = new System.Data.DataColumn();
			this.dataColumn4 = new System.Data.DataColumn();
			this.dataColumn5 = new System.Data.DataColumn();
			this.dataColumn6 = new System.Data.DataColumn();
			this.dataColumn7 = new System.Data.DataColumn();
			this.dataColumn8 = new System.Data.DataColumn();
			this.dataColumn9 = new System.Data.DataColumn();
			this.dataColumn10 = new System.Data.DataColumn();
			this.dataColumn11 = new System.Data.DataColumn();
			this.dataColumn12 = new System.Data.DataColumn();
			this.dataColumn13 = new System.Data.DataColumn();
			this.dataColumn14 = new System.Data.DataColumn();
			this.dataColumn15 = new System.Data.DataColumn();
			this.dataColumn16 = new System.Data.DataColumn();
			this.dataColumn17 = new System.Data.DataColumn();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dsData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pol)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.btnDetayASCII);
			this.groupBox2.Controls.Add(this.btnDetayASCIIGozat);
			this.groupBox2.Controls.Add(this.btnDetayExcel);
			this.groupBox2.Controls.Add(this.btnDetayExcelGozat);
			this.groupBox2.Controls.Add(this.btnDetayDosya2Ac);
			this.groupBox2.Controls.Add(this.btnDetayDosya1Ac);
			this.groupBox2.Controls.Add(this.txtDetayASCIIYol);
			this.groupBox2.Controls.Add(this.txtDetayDosya1);
			this.groupBox2.Controls.Add(this.txtDetayExcelYol);
			this.groupBox2.Controls.Add(this.txtDetayDosya2);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Location = new System.Drawing.Point(279, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(261, 215);
			this.groupBox2.TabIndex = 21;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Detay Ölçmeleri";
			// 
			// btnDetayASCII
			// 
			this.btnDetayASCII.Image = global::TusagaAktifFormatDuzenleme.Properties.Resources.page_white_text;
			this.btnDetayASCII.Location = new System.Drawing.Point(139, 157);
			this.btnDetayASCII.Name = "btnDetayASCII";
			this.btnDetayASCII.Size = new System.Drawing.Size(116, 50);
			this.btnDetayASCII.TabIndex = 23;
			this.btnDetayASCII.Text = "ASCII Çıktı";
			this.btnDetayASCII.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnDetayASCII.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnDetayASCII.UseVisualStyleBackColor = true;
			this.btnDetayASCII.Click += new System.EventHandler(this.btnDetayASCII_Click);
			// 
			// btnDetayASCIIGozat
			// 
			this.btnDetayASCIIGozat.Location = new System.Drawing.Point(180, 116);
			this.btnDetayASCIIGozat.Name = "btnDetayASCIIGozat";
			this.btnDetayASCIIGozat.Size = new System.Drawing.Size(75, 23);
			this.btnDetayASCIIGozat.TabIndex = 25;
			this.btnDetayASCIIGozat.Text = "Gözat";
			this.btnDetayASCIIGozat.UseVisualStyleBackColor = true;
			this.btnDetayASCIIGozat.Click += new System.EventHandler(this.btnDetayASCIIGozat_Click);
			// 
			// btnDetayExcel
			// 
			this.btnDetayExcel.Image = global::TusagaAktifFormatDuzenleme.Properties.Resources.page_excel;
			this.btnDetayExcel.Location = new System.Drawing.Point(9, 157);
			this.btnDetayExcel.Name = "btnDetayExcel";
			this.btnDetayExcel.Size = new System.Drawing.Size(116, 50);
			this.btnDetayExcel.TabIndex = 22;
			this.btnDetayExcel.Text = "Excel Çıktı";
			this.btnDetayExcel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnDetayExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnDetayExcel.UseVisualStyleBackColor = true;
			this.btnDetayExcel.Click += new System.EventHandler(this.btnDetayExcel_Click);
			// 
			// btnDetayExcelGozat
			// 
			this.btnDetayExcelGozat.Location = new System.Drawing.Point(180, 83);
			this.btnDetayExcelGozat.Name = "btnDetayExcelGozat";
			this.btnDetayExcelGozat.Size = new System.Drawing.Size(75, 23);
			this.btnDetayExcelGozat.TabIndex = 24;
			this.btnDetayExcelGozat.Text = "Gözat";
			this.btnDetayExcelGozat.UseVisualStyleBackColor = true;
			this.btnDetayExcelGozat.Click += new System.EventHandler(this.btnDetayExcelGozat_Click);
			// 
			// btnDetayDosya2Ac
			// 
			this.btnDetayDosya2Ac.Location = new System.Drawing.Point(180, 50);
			this.btnDetayDosya2Ac.Name = "btnDetayDosya2Ac";
			this.btnDetayDosya2Ac.Size = new System.Drawing.Size(75, 23);
			this.btnDetayDosya2Ac.TabIndex = 23;
			this.btnDetayDosya2Ac.Text = "Aç";
			this.btnDetayDosya2Ac.UseVisualStyleBackColor = true;
			this.btnDetayDosya2Ac.Click += new System.EventHandler(this.btnDetayDosya2Ac_Click);
			// 
			// btnDetayDosya1Ac
			// 
			this.btnDetayDosya1Ac.Location = new System.Drawing.Point(180, 17);
			this.btnDetayDosya1Ac.Name = "btnDetayDosya1Ac";
			this.btnDetayDosya1Ac.Size = new System.Drawing.Size(75, 23);
			this.btnDetayDosya1Ac.TabIndex = 22;
			this.btnDetayDosya1Ac.Text = "Aç";
			this.btnDetayDosya1Ac.UseVisualStyleBackColor = true;
			this.btnDetayDosya1Ac.Click += new System.EventHandler(this.btnDetayDosya1Ac_Click);
			// 
			// txtDetayASCIIYol
			// 
			this.txtDetayASCIIYol.Location = new System.Drawing.Point(74, 119);
			this.txtDetayASCIIYol.Name = "txtDetayASCIIYol";
			this.txtDetayASCIIYol.Size = new System.Drawing.Size(100, 20);
			this.txtDetayASCIIYol.TabIndex = 21;
			// 
			// txtDetayDosya1
			// 
			this.txtDetayDosya1.Location = new System.Drawing.Point(74, 20);
			this.txtDetayDosya1.Name = "txtDetayDosya1";
			this.txtDetayDosya1.Size = new System.Drawing.Size(100, 20);
			this.txtDetayDosya1.TabIndex = 18;
			// 
			// txtDetayExcelYol
			// 
			this.txtDetayExcelYol.Location = new System.Drawing.Point(74, 86);
			this.txtDetayExcelYol.Name = "txtDetayExcelYol";
			this.txtDetayExcelYol.Size = new System.Drawing.Size(100, 20);
			this.txtDetayExcelYol.TabIndex = 20;
			// 
			// txtDetayDosya2
			// 
			this.txtDetayDosya2.Location = new System.Drawing.Point(74, 53);
			this.txtDetayDosya2.Name = "txtDetayDosya2";
			this.txtDetayDosya2.Size = new System.Drawing.Size(100, 20);
			this.txtDetayDosya2.TabIndex = 19;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(6, 126);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(60, 13);
			this.label5.TabIndex = 17;
			this.label5.Text = "ASCII Çıktı:";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(6, 28);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(52, 13);
			this.label6.TabIndex = 14;
			this.label6.Text = "Dosya 1: ";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(6, 93);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(59, 13);
			this.label7.TabIndex = 16;
			this.label7.Text = "Excel Çıktı:";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(6, 60);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(52, 13);
			this.label8.TabIndex = 15;
			this.label8.Text = "Dosya 2: ";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnPolASCIIGozat);
			this.groupBox1.Controls.Add(this.txtPolASCIIYol);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.btnPolASCII);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.btnPolExcel);
			this.groupBox1.Controls.Add(this.btnPolExcelGozat);
			this.groupBox1.Controls.Add(this.txtPolDosya1);
			this.groupBox1.Controls.Add(this.txtPolExcelYol);
			this.groupBox1.Controls.Add(this.txtPolDosya2);
			this.groupBox1.Controls.Add(this.btnPolDosya2Ac);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.btnPolDosya1Ac);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(261, 215);
			this.groupBox1.TabIndex = 19;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Poligon Ölçmeleri";
			// 
			// btnPolASCIIGozat
			// 
			this.btnPolASCIIGozat.Location = new System.Drawing.Point(178, 116);
			this.btnPolASCIIGozat.Name = "btnPolASCIIGozat";
			this.btnPolASCIIGozat.Size = new System.Drawing.Size(75, 23);
			this.btnPolASCIIGozat.TabIndex = 15;
			this.btnPolASCIIGozat.Text = "Gözat";
			this.btnPolASCIIGozat.UseVisualStyleBackColor = true;
			this.btnPolASCIIGozat.Click += new System.EventHandler(this.btnPolASCIIGozat_Click);
			// 
			// txtPolASCIIYol
			// 
			this.txtPolASCIIYol.Location = new System.Drawing.Point(72, 119);
			this.txtPolASCIIYol.Name = "txtPolASCIIYol";
			this.txtPolASCIIYol.Size = new System.Drawing.Size(100, 20);
			this.txtPolASCIIYol.TabIndex = 14;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 126);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(60, 13);
			this.label3.TabIndex = 13;
			this.label3.Text = "ASCII Çıktı:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 27);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(52, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Dosya 1: ";
			// 
			// btnPolASCII
			// 
			this.btnPolASCII.Image = global::TusagaAktifFormatDuzenleme.Properties.Resources.page_white_text;
			this.btnPolASCII.Location = new System.Drawing.Point(137, 157);
			this.btnPolASCII.Name = "btnPolASCII";
			this.btnPolASCII.Size = new System.Drawing.Size(116, 50);
			this.btnPolASCII.TabIndex = 20;
			this.btnPolASCII.Text = "ASCII Çıktı";
			this.btnPolASCII.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnPolASCII.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnPolASCII.UseVisualStyleBackColor = true;
			this.btnPolASCII.Click += new System.EventHandler(this.btnPolASCII_Click);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(6, 93);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(59, 13);
			this.label4.TabIndex = 12;
			this.label4.Text = "Excel Çıktı:";
			// 
			// btnPolExcel
			// 
			this.btnPolExcel.Image = global::TusagaAktifFormatDuzenleme.Properties.Resources.page_excel;
			this.btnPolExcel.Location = new System.Drawing.Point(9, 157);
			this.btnPolExcel.Name = "btnPolExcel";
			this.btnPolExcel.Size = new System.Drawing.Size(116, 50);
			this.btnPolExcel.TabIndex = 18;
			this.btnPolExcel.Text = "Excel Çıktı";
			this.btnPolExcel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnPolExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnPolExcel.UseVisualStyleBackColor = true;
			this.btnPolExcel.Click += new System.EventHandler(this.btnPolExcel_Click);
			// 
			// btnPolExcelGozat
			// 
			this.btnPolExcelGozat.Location = new System.Drawing.Point(178, 83);
			this.btnPolExcelGozat.Name = "btnPolExcelGozat";
			this.btnPolExcelGozat.Size = new System.Drawing.Size(75, 23);
			this.btnPolExcelGozat.TabIndex = 9;
			this.btnPolExcelGozat.Text = "Gözat";
			this.btnPolExcelGozat.UseVisualStyleBackColor = true;
			this.btnPolExcelGozat.Click += new System.EventHandler(this.btnPolExcelGozat_Click);
			// 
			// txtPolDosya1
			// 
			this.txtPolDosya1.Location = new System.Drawing.Point(72, 20);
			this.txtPolDosya1.Name = "txtPolDosya1";
			this.txtPolDosya1.Size = new System.Drawing.Size(100, 20);
			this.txtPolDosya1.TabIndex = 3;
			// 
			// txtPolExcelYol
			// 
			this.txtPolExcelYol.Location = new System.Drawing.Point(72, 86);
			this.txtPolExcelYol.Name = "txtPolExcelYol";
			this.txtPolExcelYol.Size = new System.Drawing.Size(100, 20);
			this.txtPolExcelYol.TabIndex = 11;
			// 
			// txtPolDosya2
			// 
			this.txtPolDosya2.Location = new System.Drawing.Point(72, 53);
			this.txtPolDosya2.Name = "txtPolDosya2";
			this.txtPolDosya2.Size = new System.Drawing.Size(100, 20);
			this.txtPolDosya2.TabIndex = 4;
			// 
			// btnPolDosya2Ac
			// 
			this.btnPolDosya2Ac.Location = new System.Drawing.Point(178, 50);
			this.btnPolDosya2Ac.Name = "btnPolDosya2Ac";
			this.btnPolDosya2Ac.Size = new System.Drawing.Size(75, 23);
			this.btnPolDosya2Ac.TabIndex = 6;
			this.btnPolDosya2Ac.Text = "Aç";
			this.btnPolDosya2Ac.UseVisualStyleBackColor = true;
			this.btnPolDosya2Ac.Click += new System.EventHandler(this.btnPolDosya2Ac_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 60);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(52, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Dosya 2: ";
			// 
			// btnPolDosya1Ac
			// 
			this.btnPolDosya1Ac.Location = new System.Drawing.Point(178, 17);
			this.btnPolDosya1Ac.Name = "btnPolDosya1Ac";
			this.btnPolDosya1Ac.Size = new System.Drawing.Size(75, 23);
			this.btnPolDosya1Ac.TabIndex = 5;
			this.btnPolDosya1Ac.Text = "Aç";
			this.btnPolDosya1Ac.UseVisualStyleBackColor = true;
			this.btnPolDosya1Ac.Click += new System.EventHandler(this.btnPolDosya1Ac_Click);
			// 
			// dsData
			// 
			this.dsData.DataSetName = "NewDataSet";
			this.dsData.Tables.AddRange(new System.Data.DataTable[] {
																		this.pol});
			// 
			// pol
			// 
			this.pol.Columns.AddRange(new System.Data.DataColumn[] {
																	   this.dataColumn1,
																	   this.dataColumn2,
																	   this.dataColumn3,
																	   this.dataColumn4,
																	   this.dataColumn5,
																	   this.dataColumn6,
																	   this.dataColumn7,
																	   this.dataColumn8,
																	   this.dataColumn9,
																	   this.dataColumn10,
																	   this.dataColumn11,
																	   this.dataColumn12,
																	   this.dataColumn13,
																	   this.dataColumn14,
																	   this.dataColumn15,
																	   this.dataColumn16,
																	   this.dataColumn17});
			this.pol.Constraints.AddRange(new System.Data.Constraint[] {
																		   new System.Data.UniqueConstraint("Constraint1", new string[] {
																																			"id"}, true)});
			this.pol.PrimaryKey = new System.Data.DataColumn[] {
																   this.dataColumn1};
			this.pol.TableName = "pol";
			// 
			// dataColumn1
			// 
			this.dataColumn1.AllowDBNull = false;
			this.dataColumn1.AutoIncrement = true;
			this.dataColumn1.Caption = "ID";
			this.dataColumn1.ColumnName = "id";
			this.dataColumn1.DataType = typeof(int);
			// 
			// dataColumn2
			// 
			this.dataColumn2.Caption = "Nokta No";
			this.dataColumn2.ColumnName = "nokta_no";
			// 
			// dataColumn3
			// 
			this.dataColumn3.Caption = "Ölçüm No";
			this.dataColumn3.ColumnName = "olcum_no";
			// 
			// dataColumn4
			// 
			this.dataColumn4.Caption = "Oturum Zamanı";
			this.dataColumn4.ColumnName = "zaman";
			// 
			// dataColumn5
			// 
			this.dataColumn5.Caption = "Epok Sayısı";
			this.dataColumn5.ColumnName = "epok_sayisi";
			// 
			// dataColumn6
			// 
			this.dataColumn6.Caption = "Veri Toplama Aralığı";
			this.dataColumn6.ColumnName = "veri_top_araligi";
			// 
			// dataColumn7
			// 
			this.dataColumn7.Caption = "Uydu Sayısı";
			this.dataColumn7.ColumnName = "uydu_say";
			// 
			// dataColumn8
			// 
			this.dataColumn8.ColumnName = "rms";
			// 
			// dataColumn9
			// 
			this.dataColumn9.Caption = "PDOP";
			this.dataColumn9.ColumnName = "pdop";
			// 
			// dataColumn10
			// 
			this.dataColumn10.Caption = "Tam Sayı Belirsizlik Çözümü";
			this.dataColumn10.ColumnName = "belirsizlik";
			// 
			// dataColumn11
			// 
			this.dataColumn11.Caption = "Mountpoint";
			this.dataColumn11.ColumnName = "mountpoint";
			// 
			// dataColumn12
			// 
			this.dataColumn12.Caption = "SAĞA";
			this.dataColumn12.ColumnName = "saga";
			// 
			// dataColumn13
			// 
			this.dataColumn13.Caption = "Yukarı";
			this.dataColumn13.ColumnName = "yukari";
			// 
			// dataColumn14
			// 
			this.dataColumn14.Caption = "Elipsoidal Yükseklik";
			this.dataColumn14.ColumnName = "yukseklik";
			// 
			// dataColumn15
			// 
			this.dataColumn15.Caption = "Kesin Sağa Değer";
			this.dataColumn15.ColumnName = "kesin_saga";
			// 
			// dataColumn16
			// 
			this.dataColumn16.Caption = "Kesin Yukarı Değer";
			this.dataColumn16.ColumnName = "kesin_yukari";
			// 
			// dataColumn17
			// 
			this.dataColumn17.Caption = "Kesin Elipsoidal Yükseklik";
			this.dataColumn17.ColumnName = "kesin_yukseklik";
			// 
			// frmTUSAGAMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(554, 239);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmTUSAGAMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "TUSAGA-Aktif Format Duzenleme Programı";
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dsData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pol)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Builds a cell holding the text and pins it to the given column through Index, so a row's
		/// cells land in fixed columns even when some are left out.
		/// </summary>
		private CarlosAg.ExcelXmlWriter.WorksheetCell newCell(string text,int index)
		{
			CarlosAg.ExcelXmlWriter.WorksheetCell cell=new CarlosAg.ExcelXmlWriter.WorksheetCell(text);
			cell.Index=index;
			return cell;
		}

		/// <summary>
		/// Writes the polygon results into a copy of the EK1.xml template, one sheet row per pol
		/// row. Cells 1 to 13 carry the measurement fields, and cells 14 to 16 carry the point's
		/// mean coordinates. The output path is checked before any input file is read.
		/// </summary>
		private void btnPolExcel_Click(object sender, System.EventArgs e)
		{
			if (txtPolExcelYol.Text.Trim()=="")
			{
				MessageBox.Show("Lütfen Excel çıktı yolunu tanımlayın!","Dosya Yolları Boş",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}

			if (!this.parsePoligonFiles()) return;

			// The final coordinates are written with this culture's '.' decimal separator, whatever
			// the current culture is.
			System.Globalization.CultureInfo cul=new System.Globalization.CultureInfo("en-US",false);
			System.Globalization.NumberFormatInfo num=cul.NumberFormat;
			// Double.Parse below reads the stored means in the current culture, because
			// parsePoligonFiles wrote them with a plain ToString(); only the output uses this
			// format.
			num.NumberDecimalSeparator=".";

			string EK1;
			try
			{
				EK1 = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + @"\Plugins\TusagaAktifFormatDuzenleme\EK1.xml";
			}
			catch (Exception error)
			{
				EK1="";
				MessageBox.Show(error.Message,"Şema Dosyası Bulunamadı",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}



			CarlosAg.ExcelXmlWriter.Workbook book=null;

			try
			{
				book=new CarlosAg.ExcelXmlWriter.Workbook();
				// The EK1.xml template is expected in Plugins\TusagaAktifFormatDuzenleme next to
				// the executable. If loading fails, a message is shown and nothing is written.
				book.Load(EK1);
			}
			catch (Exception e1)
			{
				MessageBox.Show(e1.Message,"Excel Hatası",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}

			CarlosAg.ExcelXmlWriter.Worksheet sheet=null;
			
			try
			{
				sheet=book.Worksheets[0];
			}
			catch
			{
				MessageBox.Show("Excel çalışma sayfası açılamadı!","Excel Hatası",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}
			
			// Rows are numbered from 3 upward, so the template's rows 1 and 2 stay as they are.
			int i=3;

			foreach (DataRow dr in dsData.Tables["pol"].Rows)
			{
				CarlosAg.ExcelXmlWriter.WorksheetRow row=new CarlosAg.ExcelXmlWriter.WorksheetRow();
				row.Index=i++;

				row.Cells.Add(newCell(dr["nokta_no"].ToString(),1));
				row.Cells.Add(newCell(dr["olcum_no"].ToString(),2));
				row.Cells.Add(newCell(dr["zaman"].ToString(),3));
				row.Cells.Add(newCell(dr["epok_sayisi"].ToString(),4));
				row.Cells.Add(newCell(dr["veri_top_araligi"].ToString(),5));
				row.Cells.Add(newCell(dr["uydu_say"].ToString(),6));
				row.Cells.Add(newCell(dr["rms"].ToString(),7));
				row.Cells.Add(newCell(dr["pdop"].ToString(),8));
				row.Cells.Add(newCell(dr["belirsizlik"].ToString(),9));
				row.Cells.Add(newCell(dr["mountpoint"].ToString(),10));
				row.Cells.Add(newCell(dr["saga"].ToString(),11));
				row.Cells.Add(newCell(dr["yukari"].ToString(),12));
				row.Cells.Add(newCell(dr["yukseklik"].ToString(),13));
				// After parsing, only each point's first row carries kesin_saga. On other rows the
				// column is DBNull, whose ToString() is empty, so those rows get no cells 14 to
				// 16.
				if (dr["kesin_saga"].ToString()!="" )
				{
					row.Cells.Add(newCell(Double.Parse(dr["kesin_saga"].ToString()).ToString(num),14));
					row.Cells.Add(newCell(Double.Parse(dr["kesin_yukari"].ToString()).ToString(num),15));
					row.Cells.Add(newCell(Double.Parse(dr["kesin_yukseklik"].ToString()).ToString(num),16));
				}
			
				sheet.Table.Rows.Add(row);
				// Grows by one per added row, so the sheet's declared row count covers the rows
				// added after the template's own.
				sheet.Table.ExpandedRowCount+=1;

			}

			book.Save(txtPolExcelYol.Text.Trim());

			MessageBox.Show("İşlem Tamamlandı");
		}

		/// <summary>
		/// Returns false after a message when a path is empty or a file can't be opened. The order
		/// matters: all of file 1 is read before file 2 is matched against it, and the table is
		/// sorted before the means are computed, because the grouping loop relies on each point's
		/// rows being adjacent.
		/// </summary>
		private bool parsePoligonFiles()
		{

			System.IO.FileStream fs1=null;
			System.IO.FileStream fs2=null;
			System.IO.StreamReader sr1=null;
			System.IO.StreamReader sr2=null;
			
			if (txtPolDosya1.Text.Trim()=="" || txtPolDosya2.Text.Trim()=="")
			{
				MessageBox.Show("Lütfen gerekli tüm dosya yollarını tanımlayın!","Dosya Yolları Boş",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				// On false the calling button stops, so nothing is written.
				return false;
			}

			try
			{
				fs1=new FileStream(txtPolDosya1.Text.Trim(),FileMode.Open,FileAccess.Read);				
				fs2=new FileStream(txtPolDosya2.Text.Trim(),FileMode.Open,FileAccess.Read);

				sr1=new StreamReader(fs1);
				sr2=new StreamReader(fs2);
			}
			catch (Exception fe)
			{
				MessageBox.Show(fe.Message,"Dosya Hatası",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);

				if (fs1!=null) fs1.Close();
				if (fs2!=null) fs2.Close();
				return false;
			}


			String line1;
			String line2;
			int lineCount=0;
			
			// Clearing first keeps a second click from stacking the same rows on top of the
			// previous parse.
			dsData.Tables["pol"].Clear();

			try
			{
				while ((line1=sr1.ReadLine())!=null)
				{
					// noktano : 0; ölçüm no : 1; zamaninorjinal : 2; epok sayısı : 3; veri toplama araligi : 4; uydu sayisi : 5; rms : 6; pdop : 7; belirsizlik : 8; mountpoint : 9; saga : 10; yukari : 11; yukseklik : 12

					lineCount++;
					// The field count is kept, but non-blank fields move to the front, so repeated
					// tabs do not shift columns; "P1\t\t12:00" gives "P1", "12:00", null.
					String[] parsedLine1=this.trimArray(line1.Split('\t'));

					// A blank or short line, with fewer than eleven non-blank fields, is skipped.
					if (parsedLine1.Length<11 || parsedLine1[10]==null) continue;

					// "P1-2" gives point "P1" and measurement "2", while "P1" alone gets
					// measurement "0" below.
					String[] noktaolcum=parsedLine1[0].Split('-');

					// File fields 1 to 10 fill slots 3 and 5 to 13 in order. Slot 0, the id, stays
					// null; slot 4, the epoch count, comes from file 2; and slots 14 to 16 receive
					// the means after sorting.
					object[] d=new Object[17];
					d[1]=noktaolcum[0].Trim();
					if (noktaolcum.Length<2)
						d[2]="0";
					else
						d[2]=noktaolcum[1].Trim();
					d[3]=parsedLine1[1].Trim();
					d[5]=parsedLine1[2].Trim();
					d[6]=parsedLine1[3].Trim();
					d[7]=parsedLine1[4].Trim();
					d[8]=parsedLine1[5].Trim();
					d[9]=parsedLine1[6].Trim();
					d[10]=parsedLine1[7].Trim();
					d[11]=parsedLine1[8].Trim();
					d[12]=parsedLine1[9].Trim();
					d[13]=parsedLine1[10].Trim();

					dsData.Tables["pol"].Rows.Add(d);

				}
			}
			catch (Exception error1)
			{
				// A failing line ends the reading of file 1 with a message, but the rows added so
				// far are kept and processing goes on with file 2.
				MessageBox.Show("Dosya-1 okuma sırasında hata oluştu:\nSatır: "+lineCount+"\nMesaj: "+error1.Message,"Dosya okuma hatası",MessageBoxButtons.OK,MessageBoxIcon.Hand);
			}

			// File 2 is read without a try block. A blank or short line, with fewer than three
			// non-blank fields, is skipped.
			while ((line2=sr2.ReadLine())!=null)
			{
				String[] parsedLine2=this.trimArray(line2.Split('\t'));
				if (parsedLine2.Length<3 || parsedLine2[2]==null) continue;
				// Keys are matched against the measurement numbers as read from file 1, because
				// the renumbering below has not happened yet.
				String[] noktaolcum=parsedLine2[0].Split('-');
				DataRow[] Drguncellenecek;
				if (noktaolcum.Length<2)
					Drguncellenecek=dsData.Tables["pol"].Select("nokta_no = '"+noktaolcum[0].Trim().Replace("'","''")+"' AND olcum_no = '0'","nokta_no ASC,olcum_no ASC");
				else
					Drguncellenecek=dsData.Tables["pol"].Select("nokta_no = '"+noktaolcum[0].Trim().Replace("'","''")+"' AND olcum_no = '"+noktaolcum[1].Trim().Replace("'","''")+"'","nokta_no ASC,olcum_no ASC");

				// Every matching row gets the third non-blank field; a line with no match changes
				// nothing, and a duplicated key updates all rows that share it.
				foreach (DataRow drg in Drguncellenecek)
				{
					drg["epok_sayisi"]=parsedLine2[2].Trim();
				}
			}
			sr1.Close();
			sr2.Close();
			
			// SortDataTable clears and refills the same table and returns it, so the Remove/Add that
			// follows puts that same object back under "pol".
			System.Data.DataTable sorted=SortDataTable(dsData.Tables["pol"],"nokta_no ASC,olcum_no ASC");

			dsData.Tables.Remove("pol");
			dsData.Tables.Add(sorted);
			
			// olcumsayisi counts the rows of the current point, nokta is that point, and the kesin
			// values are its running means.
			int olcumsayisi=1;
			int counter=0;
			String nokta = string.Empty;

			Double kesin_X = 0.0;
			Double kesin_Y = 0.0;
			Double kesin_Z = 0.0;

			for (counter=0; counter<dsData.Tables["pol"].Rows.Count;counter++)
			{
				DataRow dr=dsData.Tables["pol"].Rows[counter];
				if (dr["nokta_no"].ToString()==nokta) 
				{
					olcumsayisi++;
				}
				else 
				{
					// When a new point begins, the previous point ended at counter-1 with
					// olcumsayisi rows, so counter-olcumsayisi is its first row. For rows A, A, B:
					// at counter 2, olcumsayisi is 2, so A's means go to row 0.
					if (counter!=0)
					{
						dsData.Tables["pol"].Rows[counter-olcumsayisi]["kesin_saga"]=kesin_X.ToString();
						dsData.Tables["pol"].Rows[counter-olcumsayisi]["kesin_yukari"]=kesin_Y.ToString();
						dsData.Tables["pol"].Rows[counter-olcumsayisi]["kesin_yukseklik"]=kesin_Z.ToString();
					}
							
					olcumsayisi=1;
					kesin_X=kesin_Y=kesin_Z=0.0;
					nokta = dr["nokta_no"].ToString();
				}

				// Running mean: each step moves the mean by (value - mean) / count, so for values
				// 10, 20, 30 it gives 10, then 15, then 20, the mean of all the point's measurements.
				// The files write coordinates with a '.' decimal separator, whatever the current
				// culture is; the means are kept in the current culture.
				kesin_X+=(Double.Parse(dr["saga"].ToString(),System.Globalization.NumberFormatInfo.InvariantInfo)-kesin_X)/olcumsayisi;
				kesin_Y+=(Double.Parse(dr["yukari"].ToString(),System.Globalization.NumberFormatInfo.InvariantInfo)-kesin_Y)/olcumsayisi;
				kesin_Z+=(Double.Parse(dr["yukseklik"].ToString(),System.Globalization.NumberFormatInfo.InvariantInfo)-kesin_Z)/olcumsayisi;

				// Replaces the measurement number with the row's position within its point, in
				// sort order.
				dr["olcum_no"]=olcumsayisi.ToString();
			}

			// The last point has no following point to trigger its write. Continuing the example,
			// counter ends at 3 with olcumsayisi 1, so B's means go to row 2; an empty table
			// leaves counter at 0 and writes nothing.
			if (counter!=0)
			{
				dsData.Tables["pol"].Rows[counter-olcumsayisi]["kesin_saga"]=kesin_X.ToString();
				dsData.Tables["pol"].Rows[counter-olcumsayisi]["kesin_yukari"]=kesin_Y.ToString();
				dsData.Tables["pol"].Rows[counter-olcumsayisi]["kesin_yukseklik"]=kesin_Z.ToString();
			}

			return true;


		}

		/// <summary>
		/// Rows are copied in Select's sorted order into a schema clone, the original is cleared,
		/// and the copies are added back, so the caller gets the same table object. Text comparison
		/// puts measurement "10" before "2".
		/// </summary>
		private DataTable SortDataTable(DataTable dt,string sort)
		{
			DataTable newDt = dt.Clone();

			int rowCount=dt.Rows.Count;

			DataRow[] Drorder=dt.Select(null, sort);

			for (int i=0;i<rowCount;i++) 
			{
				
				Object[] dRow1=new object[dt.Columns.Count];

				for (int j=0;j<dt.Columns.Count;j++) 
				{

					dRow1[j]=Drorder[i][j];
				}

				DataRow newRow= newDt.NewRow();
				newRow.ItemArray=dRow1;
				newDt.Rows.Add(newRow);
			}
			// The values already sit in newDt, so clearing dt loses nothing; id values are copied
			// back as well.
			dt.Rows.Clear();
			for (int i=0;i<newDt.Rows.Count;i++) 
			{
				
				Object[] dRow1=new object[dt.Columns.Count];

				for (int j=0;j<dt.Columns.Count;j++) 
				{
			
					dRow1[j]=newDt.Rows[i][j];
				}
				
				DataRow newRow= dt.NewRow();
				newRow.ItemArray=dRow1;
				dt.Rows.Add(newRow);
			}
			
			return dt;
		}

		/// <summary>
		/// The non-blank strings keep their order and are not trimmed; the unused tail slots stay
		/// null. Because Length stays the raw field count, callers test an index for null to count
		/// non-blank fields.
		/// </summary>
		public String[] trimArray(String[] inputArray)
		{
			String[] result=new String[inputArray.Length];
			int k=0;

			foreach (String s in inputArray)
			{
				if (s.Trim()=="") continue;
				result[k]=s;
				k++;
			}

			return result;
		}

		private void btnPolDosya1Ac_Click(object sender, System.EventArgs e)
		{
			DialogResult dr=ofd.ShowDialog();
			if (dr==DialogResult.OK)
			{
				this.txtPolDosya1.Text=Path.GetFullPath(ofd.FileName);
			}
		}

		private void btnPolDosya2Ac_Click(object sender, System.EventArgs e)
		{
			DialogResult dr=ofd.ShowDialog();
			if (dr==DialogResult.OK)
			{
				this.txtPolDosya2.Text=Path.GetFullPath(ofd.FileName);
			}
		}

		private void btnPolExcelGozat_Click(object sender, System.EventArgs e)
		{
			// The filter is set here because the same dialog also serves the ASCII browse buttons;
			// clearing the file name stops a previous choice from being offered again.
			sfd.Filter="Microsoft Excel|*.xls|Microsoft Excel XML|*.xml";
			sfd.FileName=string.Empty;
			DialogResult dr=sfd.ShowDialog();
			if (dr==DialogResult.OK)
			{
				this.txtPolExcelYol.Text=Path.GetFullPath(sfd.FileName);
			}
		}

		private void btnPolASCIIGozat_Click(object sender, System.EventArgs e)
		{
			sfd.Filter="ASCII|*.txt";
			sfd.FileName=string.Empty;
			DialogResult dr=sfd.ShowDialog();
			if (dr==DialogResult.OK)
			{
				this.txtPolASCIIYol.Text=Path.GetFullPath(sfd.FileName);
			}
		}

		/// <summary>
		/// Writes the pol table as tab-separated lines, replacing any existing file at the path,
		/// then opens the result with its associated program.
		/// </summary>
		private void btnPolASCII_Click(object sender, System.EventArgs e)
		{
			if (txtPolASCIIYol.Text.Trim()=="")
			{
				MessageBox.Show("Lütfen ASCII çıktı yolunu tanımlayın!","Dosya Yolları Boş",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}

			if (!this.parsePoligonFiles()) return;

			TextWriter tw=new StreamWriter(txtPolASCIIYol.Text.Trim());

			String resultLine=string.Empty;

			foreach (DataRow dr in dsData.Tables["pol"].Rows)
			{
				String dataLine=	dr["nokta_no"].ToString()+"\t"+
							dr["olcum_no"].ToString()+"\t"+ 
							dr["zaman"].ToString()+"\t"+ 
							dr["epok_sayisi"].ToString()+"\t"+
							dr["veri_top_araligi"].ToString()+"\t"+ 
							dr["uydu_say"].ToString()+"\t"+ 
							dr["rms"].ToString()+"\t"+ 
							dr["pdop"].ToString()+"\t"+ 
							dr["belirsizlik"].ToString()+"\t"+ 
							dr["mountpoint"].ToString()+"\t"+ 
							dr["saga"].ToString()+"\t"+ 
							dr["yukari"].ToString()+"\t"+ 
							dr["yukseklik"].ToString();

				// The row that carries final coordinates starts a point. Its result line is held
				// back, and written when the next point starts or after the last row, so each
				// point's result follows its last row. The thirteen tabs align the three values
				// under columns 14 to 16, written with a '.' decimal separator.
				if (dr["kesin_saga"].ToString()!="") 
				{
					if (resultLine!=string.Empty)
						tw.WriteLine(resultLine);
					resultLine="\t\t\t\t\t\t\t\t\t\t\t\t\t"+Double.Parse(dr["kesin_saga"].ToString()).ToString(System.Globalization.NumberFormatInfo.InvariantInfo)+"\t"+Double.Parse(dr["kesin_yukari"].ToString()).ToString(System.Globalization.NumberFormatInfo.InvariantInfo)+"\t"+Double.Parse(dr["kesin_yukseklik"].ToString()).ToString(System.Globalization.NumberFormatInfo.InvariantInfo);

				}

				tw.WriteLine(dataLine);
			}

			if (resultLine!=string.Empty)
				tw.WriteLine(resultLine);

			tw.Flush();
			tw.Close();

			// Opens the written file with its associated program, through xdg-open on Unix.
			if (Environment.OSVersion.Platform==PlatformID.Unix)
				System.Diagnostics.Process.Start("xdg-open","\""+txtPolASCIIYol.Text.Trim()+"\"");
			else
				System.Diagnostics.Process.Start(txtPolASCIIYol.Text.Trim());
		}


		private void btnDetayDosya1Ac_Click(object sender, System.EventArgs e)
		{
			DialogResult dr=ofd.ShowDialog();
			if (dr==DialogResult.OK)
			{
				this.txtDetayDosya1.Text=Path.GetFullPath(ofd.FileName);
			}
		}

		private void btnDetayDosya2Ac_Click(object sender, System.EventArgs e)
		{
			DialogResult dr=ofd.ShowDialog();
			if (dr==DialogResult.OK)
			{
				this.txtDetayDosya2.Text=Path.GetFullPath(ofd.FileName);
			}
		}

		private void btnDetayExcelGozat_Click(object sender, System.EventArgs e)
		{
			sfd.Filter="Microsoft Excel|*.xls|Microsoft Excel XML|*.xml";
			sfd.FileName=string.Empty;
			DialogResult dr=sfd.ShowDialog();
			if (dr==DialogResult.OK)
			{
				this.txtDetayExcelYol.Text=Path.GetFullPath(sfd.FileName);
			}
		}

		private void btnDetayASCIIGozat_Click(object sender, System.EventArgs e)
		{
			sfd.Filter="ASCII|*.txt";
			sfd.FileName=string.Empty;
			DialogResult dr=sfd.ShowDialog();
			if (dr==DialogResult.OK)
			{
				this.txtDetayASCIIYol.Text=Path.GetFullPath(sfd.FileName);
			}
		}

		/// <summary>
		/// Appends each usable line pair from the two detail files as a row of a copy of the
		/// EK2.xml template; no table, sorting or averaging is involved.
		/// </summary>
		private void btnDetayExcel_Click(object sender, System.EventArgs e)
		{

			if (txtDetayDosya1.Text.Trim()=="" || txtDetayDosya2.Text.Trim()=="" || txtDetayExcelYol.Text.Trim()=="")
			{
				MessageBox.Show("Lütfen gerekli tüm dosya yollarını tanımlayın!","Dosya Yolları Boş",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}
			// noktano : 0; ölçüm no : 1; zamaninorjinal : 2; epok sayısı : 3; veri toplama araligi : 4; uydu sayisi : 5; rms : 6; pdop : 7; belirsizlik : 8; standarsapma : 9; mountpoint : 10
			System.IO.FileStream fs1=null;
			System.IO.FileStream fs2=null;
			System.IO.StreamReader sr1=null;
			System.IO.StreamReader sr2=null;
			
			

			try
			{
				fs1=new FileStream(txtDetayDosya1.Text.Trim(),FileMode.Open,FileAccess.Read);				
				fs2=new FileStream(txtDetayDosya2.Text.Trim(),FileMode.Open,FileAccess.Read);

				sr1=new StreamReader(fs1);
				sr2=new StreamReader(fs2);
			}
			catch (Exception fe)
			{
				MessageBox.Show(fe.Message,"Dosya Hatası",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);

				if (fs1!=null) fs1.Close();
				if (fs2!=null) fs2.Close();
				return;
			}

			string EK2;
			try
			{
				EK2 = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + @"\Plugins\TusagaAktifFormatDuzenleme\EK2.xml";
			}
			catch (Exception error)
			{
				EK2="";
				MessageBox.Show(error.Message,"Şema Dosyası Bulunamadı",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}

			CarlosAg.ExcelXmlWriter.Workbook book=null;

			try
			{
				book=new CarlosAg.ExcelXmlWriter.Workbook();
				book.Load(EK2);
			}
			catch (Exception e1)
			{
				MessageBox.Show(e1.Message,"Excel Hatası",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}

			CarlosAg.ExcelXmlWriter.Worksheet sheet=null;
			
			try
			{
				sheet=book.Worksheets[0];
			}
			catch
			{
				MessageBox.Show("Excel çalışma sayfası açılamadı!","Excel Hatası",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}

			string line1;
			string line2;
			// Lines pair by position, and reading stops as soon as either file ends. A skipped
			// pair still uses up one line from each file.
			while ((line1=sr1.ReadLine())!=null && (line2=sr2.ReadLine())!=null)
			{

				String[] parsedLine1=this.trimArray(line1.Split('\t'));
				String[] parsedLine2=this.trimArray(line2.Split('\t'));
				// A pair with a line too short for the fields used below, such as a blank line, is
				// skipped.
				if (parsedLine1.Length<11 || parsedLine2.Length<3) continue;

				// No Index is set on the row, so rows are appended after the template's existing
				// rows.
				CarlosAg.ExcelXmlWriter.WorksheetRow row=new CarlosAg.ExcelXmlWriter.WorksheetRow();

				// Column 3 takes the third non-blank field of the file 2 line, and file 1's fields
				// 2 to 10 shift one column right to make room.
				row.Cells.Add(newCell(parsedLine1[0],1));
				row.Cells.Add(newCell(parsedLine1[1],2));
				row.Cells.Add(newCell(parsedLine2[2],3));
				row.Cells.Add(newCell(parsedLine1[2],4));
				row.Cells.Add(newCell(parsedLine1[3],5));
				row.Cells.Add(newCell(parsedLine1[4],6));
				row.Cells.Add(newCell(parsedLine1[5],7));
				row.Cells.Add(newCell(parsedLine1[6],8));
				row.Cells.Add(newCell(parsedLine1[7],9));
				row.Cells.Add(newCell(parsedLine1[8],10));
				row.Cells.Add(newCell(parsedLine1[9],11));
				row.Cells.Add(newCell(parsedLine1[10],12));
			
				sheet.Table.Rows.Add(row);
			}
			sr1.Close();
			sr2.Close();

			book.Save(txtDetayExcelYol.Text.Trim());

			MessageBox.Show("İşlem Tamamlandı");
			

		}

		/// <summary>
		/// Uses the same pairing and column order as btnDetayExcel_Click, but writes tab-separated
		/// text, replacing any existing file, and then opens it.
		/// </summary>
		private void btnDetayASCII_Click(object sender, System.EventArgs e)
		{

			if (txtDetayDosya1.Text.Trim()=="" || txtDetayDosya2.Text.Trim()=="" || txtDetayASCIIYol.Text.Trim()=="")
			{
				MessageBox.Show("Lütfen gerekli tüm dosya yollarını tanımlayın!","Dosya Yolları Boş",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}
			// noktano : 0; ölçüm no : 1; zamaninorjinal : 2; epok sayısı : 3; veri toplama araligi : 4; uydu sayisi : 5; rms : 6; pdop : 7; belirsizlik : 8; standarsapma : 9; mountpoint : 10
			System.IO.FileStream fs1=null;
			System.IO.FileStream fs2=null;
			System.IO.StreamReader sr1=null;
			System.IO.StreamReader sr2=null;
			
			

			try
			{
				fs1=new FileStream(txtDetayDosya1.Text.Trim(),FileMode.Open,FileAccess.Read);				
				fs2=new FileStream(txtDetayDosya2.Text.Trim(),FileMode.Open,FileAccess.Read);

				sr1=new StreamReader(fs1);
				sr2=new StreamReader(fs2);
			}
			catch (Exception fe)
			{
				MessageBox.Show(fe.Message,"Dosya Hatası",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);

				if (fs1!=null) fs1.Close();
				if (fs2!=null) fs2.Close();
				return;
			}
			TextWriter tw=new StreamWriter(txtDetayASCIIYol.Text.Trim());
			
			string line1;
			string line2;

			while ((line1=sr1.ReadLine())!=null && (line2=sr2.ReadLine())!=null)
			{

				String[] parsedLine1=this.trimArray(line1.Split('\t'));
				String[] parsedLine2=this.trimArray(line2.Split('\t'));
				// A pair with a line too short for the fields used below, such as a blank line, is
				// skipped.
				if (parsedLine1.Length<11 || parsedLine2.Length<3) continue;

				string resultLine=parsedLine1[0]+"\t"+parsedLine1[1]+"\t"+parsedLine2[2]+"\t"+parsedLine1[2]+"\t"+parsedLine1[3]+"\t"+parsedLine1[4]+"\t"+parsedLine1[5]+"\t"+parsedLine1[6]+"\t"+parsedLine1[7]+"\t"+parsedLine1[8]+"\t"+parsedLine1[9]+"\t"+parsedLine1[10];

				tw.WriteLine(resultLine);
				
				

				
				
			}
			sr1.Close();
			sr2.Close();


			tw.Flush();
			tw.Close();

			MessageBox.Show("İşlem Tamamlandı!");

			if (Environment.OSVersion.Platform==PlatformID.Unix)
				System.Diagnostics.Process.Start("xdg-open","\""+txtDetayASCIIYol.Text.Trim()+"\"");
			else
				System.Diagnostics.Process.Start(txtDetayASCIIYol.Text.Trim());

		}
	}
}
