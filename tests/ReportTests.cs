/*
 * Drives the main form's poligon and detay jobs on input files written to a fresh temporary
 * folder, then reads back what each job produced. Excel outputs are parsed as SpreadsheetML into
 * rows of cells by column, and text outputs are compared line by line. The constructor puts a
 * recording xdg-open first on PATH, so Opened can report which file a job asked the system to
 * open. Dispose restores PATH and deletes the folder with all outputs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace TusagaAktifFormatDuzenleme.Tests
{
	// Runs the four report jobs from the window on input files written here.
	public class ReportTests : IDisposable
	{
		// Point P1 is measured three times out of order, P3 twice and P2 once, without a '-' and
		// with decimals; a blank line and a line with a blank field, which are skipped, stand among
		// them. File 2 gives each measurement its epoch count, and ends in a blank line.
		static readonly string[] PoligonFile1=
		{
			"P1-1\t10:00\t1\t8\t0.010\t1.5\tFIXED\tTUSK\t10\t100\t5",
			"P2\t10:05\t1\t9\t0.011\t1.6\tFIXED\tTUSK\t1.5\t2.25\t3",
			"",
			"P4-1\t10:07\t1\t\t0.011\t1.6\tFIXED\tTUSK\t1\t2\t3",
			"P1-2\t10:10\t1\t7\t0.012\t1.7\tFIXED\tTUSK\t20\t200\t6",
			"P3-1\t10:15\t1\t8\t0.013\t1.8\tFIXED\tTUSK\t4\t40\t400",
			"P1-3\t10:20\t1\t10\t0.014\t1.9\tFIXED\tTUSK\t30\t300\t7",
			"P3-2\t10:25\t1\t8\t0.015\t2.0\tFIXED\tTUSK\t6\t60\t600",
		};
		/// <summary>
		/// The third field is the epoch count for the same measurement in file 1, for example 60
		/// for P1-1; the second field appears in no expected output.
		/// </summary>
		static readonly string[] PoligonFile2={ "P1-1\tx\t60","P1-2\tx\t61","P1-3\tx\t62","P2\tx\t70","P3-1\tx\t80","P3-2\tx\t81","" };

		// File 2 is one line shorter, so only two rows are written. The pair of blank lines is
		// skipped.
		static readonly string[] DetayFile1=
		{
			"D1\ta1\ta2\ta3\ta4\ta5\ta6\ta7\ta8\ta9\ta10",
			"",
			"D2\tb1\tb2\tb3\tb4\tb5\tb6\tb7\tb8\tb9\tb10",
			"D3\tc1\tc2\tc3\tc4\tc5\tc6\tc7\tc8\tc9\tc10",
		};
		/// <summary>
		/// D1 takes 31 and D2 takes 32, and D3 is left without a row.
		/// </summary>
		static readonly string[] DetayFile2={ "D1\tx\t31","","D2\tx\t32" };

		const string Spreadsheet="urn:schemas-microsoft-com:office:spreadsheet";

		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own folder, outputs and
		/// recorded xdg-open call.
		/// </summary>
		readonly string folder=Path.Combine(Path.GetTempPath(),Guid.NewGuid().ToString());
		/// <summary>
		/// The PATH seen at construction, which Dispose puts back.
		/// </summary>
		readonly string path=Environment.GetEnvironmentVariable("PATH");

		public ReportTests()
		{
			// An xdg-open of the test's own, first on PATH, records the file it is asked to open.
			Directory.CreateDirectory(folder);
			string opener=Path.Combine(folder,"xdg-open");
			// The script writes its first argument to a .tmp file and only then renames it to
			// .called, so Opened, which waits for .called, never reads a half-written name.
			File.WriteAllText(opener,"#!/bin/sh\necho \"$1\" > \"$0.tmp\" && mv \"$0.tmp\" \"$0.called\"\n");
			// Needs a Unix shell and chmod; without its execute bit the script would not run.
			System.Diagnostics.Process.Start("chmod","+x \""+opener+"\"").WaitForExit();
			// With the folder first on PATH, this script is found before any system xdg-open, so
			// no real viewer starts.
			Environment.SetEnvironmentVariable("PATH",folder+":"+path);
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("PATH",path);
			Directory.Delete(folder,true);
		}

		string Input(string name,string[] lines)
		{
			string file=Path.Combine(folder,name);
			File.WriteAllLines(file,lines);
			return file;
		}

		string Opened()
		{
			string called=Path.Combine(folder,"xdg-open.called");
			// Polls up to 50 times at 100 ms, about five seconds; if the file never appears,
			// ReadAllText throws FileNotFoundException and the test fails.
			for (int i=0;i<50 && !File.Exists(called);i++)
				Thread.Sleep(100);
			return File.ReadAllText(called).Trim();
		}

		// Each row of the first worksheet, its cells placed by their ss:Index where one is set.
		static List<string[]> Rows(string workbook,out XmlElement table)
		{
			XmlDocument document=new XmlDocument();
			document.Load(workbook);
			XmlNamespaceManager names=new XmlNamespaceManager(document.NameTable);
			names.AddNamespace("ss",Spreadsheet);
			table=(XmlElement)document.SelectSingleNode("//ss:Worksheet/ss:Table",names);
			List<string[]> rows=new List<string[]>();
			foreach (XmlElement row in table.SelectNodes("ss:Row",names))
			{
				// Seventeen slots let columns 1 to 16 be stored by their own number; slot 0 stays
				// null, and a cell past column 16 would throw IndexOutOfRangeException.
				string[] cells=new string[17];
				int column=0;
				foreach (XmlElement cell in row.SelectNodes("ss:Cell",names))
				{
					string index=cell.GetAttribute("Index",Spreadsheet);
					// A cell without ss:Index takes the column after the previous one. For
					// example, a cell at Index 3 followed by one without lands in columns 3 and 4,
					// and a row's first unindexed cell lands in column 1.
					column=index=="" ? column+1 : int.Parse(index);
					cells[column]=cell.InnerText;
				}
				rows.Add(cells);
			}
			return rows;
		}

		// The poligon jobs run as on a machine whose culture writes decimals with a comma.
		void FillPoligon(Form form)
		{
			// Under tr-TR the decimal separator is a comma, yet the expected outputs keep 0.010,
			// 2.25 and the mean 1.5 with a dot. So the jobs must read and write these numbers with
			// a dot whatever the culture.
			Thread.CurrentThread.CurrentCulture=new System.Globalization.CultureInfo("tr-TR");
			Ui.Fill(form,"txtPolDosya1",Input("pol1.txt",PoligonFile1));
			Ui.Fill(form,"txtPolDosya2",Input("pol2.txt",PoligonFile2));
		}

		void FillDetay(Form form)
		{
			Ui.Fill(form,"txtDetayDosya1",Input("det1.txt",DetayFile1));
			Ui.Fill(form,"txtDetayDosya2",Input("det2.txt",DetayFile2));
		}

		// Fills the group's input files and the output path, presses the job's button, and returns
		// the captions of the dialogs it opened.
		static List<string> RunJob(Action<Form> fillInputs,string outputBox,string output,string button)
		{
			List<string> captions=null;
			Ui.WithForm(form =>
			{
				fillInputs(form);
				Ui.Fill(form,outputBox,output);
				captions=Ui.Press(form,button);
			});
			return captions;
		}

		[Fact]
		public void PoligonExcelWritesEachMeasurementUnderTheTemplateWithThePointMeansOnItsFirstRow()
		{
			string output=Path.Combine(folder,"pol.xml");
			// A successful Excel job shows exactly one dialog, whose caption is empty.
			Assert.Equal(new[] { "" },RunJob(FillPoligon,"txtPolExcelYol",output,"btnPolExcel"));
			XmlElement table;
			List<string[]> rows=Rows(output,out table);
			Assert.Equal("Nokta No",rows[1][1]);
			// Two template rows plus six measurement rows give 8; the blank line and the P4-1 line
			// with an empty field add no rows.
			Assert.Equal("8",table.GetAttribute("ExpandedRowCount",Spreadsheet));
			// The table's third child is the first written row and must carry ss:Index 3, just
			// below the two template rows.
			Assert.Equal("3",((XmlElement)table.ChildNodes[2]).GetAttribute("Index",Spreadsheet));
			// Each name is split at '-' into point and measurement number, and P2, which has none,
			// gets 1. Rows come grouped by point although the input interleaves them, and file 2's
			// epoch count lands in column 4.
			string[] expected=
			{
				"P1 1 10:00 60 1 8 0.010 1.5 FIXED TUSK 10 100 5 20 200 6",
				"P1 2 10:10 61 1 7 0.012 1.7 FIXED TUSK 20 200 6   ",
				"P1 3 10:20 62 1 10 0.014 1.9 FIXED TUSK 30 300 7   ",
				"P2 1 10:05 70 1 9 0.011 1.6 FIXED TUSK 1.5 2.25 3 1.5 2.25 3",
				"P3 1 10:15 80 1 8 0.013 1.8 FIXED TUSK 4 40 400 5 50 500",
				"P3 2 10:25 81 1 8 0.015 2.0 FIXED TUSK 6 60 600   ",
			};
			Assert.Equal(expected.Length+2,rows.Count);
			// string.Join turns null slots into empty text, so a row without means ends in three
			// spaces. Each point's first row carries its means in columns 14 to 16; for P1 these
			// are (10+20+30)/3=20, (100+200+300)/3=200 and (5+6+7)/3=6.
			for (int i=0;i<expected.Length;i++)
				Assert.Equal(expected[i],string.Join(" ",rows[i+2],1,16));
		}

		[Fact]
		public void PoligonAsciiWritesEachPointsResultLineAfterItsLastRowAndOpensTheFile()
		{
			string output=Path.Combine(folder,"pol.txt");
			// Unlike the other three jobs, this one is expected to show no dialog.
			Assert.Empty(RunJob(FillPoligon,"txtPolASCIIYol",output,"btnPolASCII"));

			// Thirteen tabs leave fields 1 to 13 empty, so the means fill fields 14 to 16. For P3
			// these are (4+6)/2=5, (40+60)/2=50 and (400+600)/2=500.
			string results=new string('\t',13);
			string[] expected=
			{
				"P1\t1\t10:00\t60\t1\t8\t0.010\t1.5\tFIXED\tTUSK\t10\t100\t5",
				"P1\t2\t10:10\t61\t1\t7\t0.012\t1.7\tFIXED\tTUSK\t20\t200\t6",
				"P1\t3\t10:20\t62\t1\t10\t0.014\t1.9\tFIXED\tTUSK\t30\t300\t7",
				results+"20\t200\t6",
				"P2\t1\t10:05\t70\t1\t9\t0.011\t1.6\tFIXED\tTUSK\t1.5\t2.25\t3",
				results+"1.5\t2.25\t3",
				"P3\t1\t10:15\t80\t1\t8\t0.013\t1.8\tFIXED\tTUSK\t4\t40\t400",
				"P3\t2\t10:25\t81\t1\t8\t0.015\t2.0\tFIXED\tTUSK\t6\t60\t600",
				results+"5\t50\t500",
			};
			Assert.Equal(expected,File.ReadAllLines(output));
			// The job must pass exactly the written path to xdg-open.
			Assert.Equal(output,Opened());
		}

		[Fact]
		public void DetayExcelAppendsFile1FieldsWithTheFile2EpochThirdUntilTheShorterFileEnds()
		{
			string output=Path.Combine(folder,"det.xml");
			Assert.Equal(new[] { "" },RunJob(FillDetay,"txtDetayExcelYol",output,"btnDetayExcel"));
			XmlElement table;
			List<string[]> rows=Rows(output,out table);
			// Two template rows and two data rows; D3 gets none because file 2 has only two
			// non-blank lines.
			Assert.Equal(4,rows.Count);
			Assert.Equal("Nokta No",rows[1][1]);
			// The file 2 epoch count goes in column 3, between the first field and the rest, so
			// the row reads a1 31 a2 rather than ending in 31.
			Assert.Equal("D1 a1 31 a2 a3 a4 a5 a6 a7 a8 a9 a10",string.Join(" ",rows[2],1,12));
			Assert.Equal("D2 b1 32 b2 b3 b4 b5 b6 b7 b8 b9 b10",string.Join(" ",rows[3],1,12));
		}

		[Fact]
		public void DetayAsciiWritesTheSameColumnsAndOpensTheFile()
		{
			string output=Path.Combine(folder,"det.txt");
			Assert.Equal(new[] { "" },RunJob(FillDetay,"txtDetayASCIIYol",output,"btnDetayASCII"));
			// Same column order as the Excel job, tab-separated, with no template rows ahead of
			// the data.
			Assert.Equal(new[] { "D1\ta1\t31\ta2\ta3\ta4\ta5\ta6\ta7\ta8\ta9\ta10","D2\tb1\t32\tb2\tb3\tb4\tb5\tb6\tb7\tb8\tb9\tb10" },File.ReadAllLines(output));
			Assert.Equal(output,Opened());
		}

		[Fact]
		public void EmptyPathFieldsShowTheirWarning()
		{
			Ui.WithForm(form =>
			{
				foreach (string button in new[] { "btnPolExcel","btnPolASCII","btnDetayExcel","btnDetayASCII" })
					Assert.Equal(new[] { "Dosya Yolları Boş" },Ui.Press(form,button));

				// With the output path set, the empty input paths of the poligon group are warned of,
				// and nothing is written.
				Ui.Fill(form,"txtPolExcelYol",Path.Combine(folder,"pol.xml"));
				Assert.Equal(new[] { "Dosya Yolları Boş" },Ui.Press(form,"btnPolExcel"));
				Assert.False(File.Exists(Path.Combine(folder,"pol.xml")));
			});
		}

		[Fact]
		public void MissingInputFilesShowFileError()
		{
			string missing=Path.Combine(folder,"missing.txt");
			Ui.WithForm(form =>
			{
				foreach (string box in new[] { "txtPolDosya1","txtPolDosya2","txtDetayDosya1","txtDetayDosya2" })
					Ui.Fill(form,box,missing);
				Ui.Fill(form,"txtPolExcelYol",Path.Combine(folder,"pol.xml"));
				Ui.Fill(form,"txtPolASCIIYol",Path.Combine(folder,"pol.txt"));
				Ui.Fill(form,"txtDetayExcelYol",Path.Combine(folder,"det.xml"));
				Ui.Fill(form,"txtDetayASCIIYol",Path.Combine(folder,"det.txt"));

				foreach (string button in new[] { "btnPolExcel","btnPolASCII","btnDetayExcel","btnDetayASCII" })
					Assert.Equal(new[] { "Dosya Hatası" },Ui.Press(form,button));
				// Only the script remains in the folder, so no output was written and xdg-open was
				// never called; either would have left a file here.
				Assert.Equal(new[] { Path.Combine(folder,"xdg-open") },Directory.GetFiles(folder));
			});
		}

		[Fact]
		public void MissingTemplatesShowExcelErrorAndWriteNothing()
		{
			// The templates EK1.xml and EK2.xml sit in this folder beside the executable; both are
			// moved into the test folder so neither Excel job finds its template.
			string templates=Path.Combine(Path.GetDirectoryName(Application.ExecutablePath),"Plugins","TusagaAktifFormatDuzenleme");
			Ui.WithForm(form =>
			{
				FillPoligon(form);
				FillDetay(form);
				Ui.Fill(form,"txtPolExcelYol",Path.Combine(folder,"pol.xml"));
				Ui.Fill(form,"txtDetayExcelYol",Path.Combine(folder,"det.xml"));
				foreach (string template in new[] { "EK1.xml","EK2.xml" })
					File.Move(Path.Combine(templates,template),Path.Combine(folder,template));
				try
				{
					Assert.Equal(new[] { "Excel Hatası" },Ui.Press(form,"btnPolExcel"));
					Assert.Equal(new[] { "Excel Hatası" },Ui.Press(form,"btnDetayExcel"));
				}
				finally
				{
					// Moving them back in finally keeps later tests working even when an assertion
					// above fails; otherwise Dispose would delete them with the folder.
					foreach (string template in new[] { "EK1.xml","EK2.xml" })
						File.Move(Path.Combine(folder,template),Path.Combine(templates,template));
				}
				// Checked after the templates are back: a failed template load must leave no
				// output file.
				Assert.False(File.Exists(Path.Combine(folder,"pol.xml")));
				Assert.False(File.Exists(Path.Combine(folder,"det.xml")));
			});
		}
	}
}
