// Stand-in for the CarlosAg.ExcelXmlWriter library, which no package registry here serves.
// It holds only the members the form calls: it loads a SpreadsheetML 2003 (Excel XML)
// workbook, keeps all that it holds, and saves it back with the rows added to its tables.
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace CarlosAg.ExcelXmlWriter
{
	public class Workbook
	{
		internal const string SpreadsheetNamespace="urn:schemas-microsoft-com:office:spreadsheet";

		private XmlDocument document=new XmlDocument();
		private List<Worksheet> worksheets=new List<Worksheet>();

		public List<Worksheet> Worksheets
		{
			get { return worksheets; }
		}

		public void Load(string filename)
		{
			using (FileStream stream=new FileStream(filename,FileMode.Open,FileAccess.Read))
				document.Load(stream);

			XmlNamespaceManager names=new XmlNamespaceManager(document.NameTable);
			names.AddNamespace("ss",SpreadsheetNamespace);
			worksheets.Clear();
			foreach (XmlElement sheet in document.SelectNodes("/ss:Workbook/ss:Worksheet",names))
				worksheets.Add(new Worksheet(new WorksheetTable((XmlElement)sheet.SelectSingleNode("ss:Table",names))));
		}

		public void Save(string filename)
		{
			// Each Save appends every listed row to the loaded XML again, so a second Save writes
			// the rows twice. The library instead writes its object model afresh on each save.
			foreach (Worksheet sheet in worksheets)
				sheet.Table.WriteRows();

			using (FileStream stream=new FileStream(filename,FileMode.Create,FileAccess.Write))
				document.Save(stream);
		}
	}

	public class Worksheet
	{
		private WorksheetTable table;

		internal Worksheet(WorksheetTable table)
		{
			this.table=table;
		}

		public WorksheetTable Table
		{
			get { return table; }
		}
	}

	public class WorksheetTable
	{
		private XmlElement element;
		/// <summary>
		/// Holds only rows added after Load; rows already in the loaded file stay in its XML and
		/// never appear here. The library's Load fills Table.Rows from the file.
		/// </summary>
		private List<WorksheetRow> rows=new List<WorksheetRow>();

		internal WorksheetTable(XmlElement element)
		{
			this.element=element;
		}

		public List<WorksheetRow> Rows
		{
			get { return rows; }
		}

		public int ExpandedRowCount
		{
			get
			{
				string count=element.GetAttribute("ExpandedRowCount",Workbook.SpreadsheetNamespace);
				return count=="" ? 0 : int.Parse(count);
			}
			set { SetAttribute(element,"ExpandedRowCount",value.ToString()); }
		}

		internal void WriteRows()
		{
			foreach (WorksheetRow row in rows)
			{
				XmlElement rowElement=NewElement(element,"Row",row.Index);
				foreach (WorksheetCell cell in row.Cells)
				{
					XmlElement data=NewElement(NewElement(rowElement,"Cell",cell.Index),"Data",0);
					SetAttribute(data,"Type","String");
					data.InnerText=cell.Text;
				}
			}
		}

		private static XmlElement NewElement(XmlElement parent,string name,int index)
		{
			XmlElement child=parent.OwnerDocument.CreateElement(name,Workbook.SpreadsheetNamespace);
			if (index!=0)
				SetAttribute(child,"Index",index.ToString());
			parent.AppendChild(child);
			return child;
		}

		private static void SetAttribute(XmlElement element,string name,string value)
		{
			XmlAttribute attribute=element.OwnerDocument.CreateAttribute("ss",name,Workbook.SpreadsheetNamespace);
			attribute.Value=value;
			element.SetAttributeNode(attribute);
		}
	}

	public class WorksheetRow
	{
		private int index;
		private List<WorksheetCell> cells=new List<WorksheetCell>();

		public int Index
		{
			get { return index; }
			set { index=value; }
		}

		public List<WorksheetCell> Cells
		{
			get { return cells; }
		}
	}

	public class WorksheetCell
	{
		private string text;
		private int index;

		public WorksheetCell(string text)
		{
			this.text=text;
		}

		internal string Text
		{
			get { return text; }
		}

		public int Index
		{
			get { return index; }
			set { index=value; }
		}
	}
}
