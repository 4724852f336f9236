// Stand-in for Excel's interop assembly, handing the work to ClosedXML: see Application.cs.
namespace Microsoft.Office.Interop.Excel
{
    using ClosedXML.Excel;

    public interface _Workbook
    {
        void Save();

        void Close(object saveChanges, object filename, object routeWorkbook);
    }

    public class Workbook : _Workbook
    {
        private readonly XLWorkbook book = new XLWorkbook();

        private string fileName;

        internal Workbook()
        {
            ActiveSheet = new Worksheet(book.AddWorksheet("Sheet1"));
        }

        internal Worksheet ActiveSheet { get; private set; }

        /// <summary>
        /// Saves to the workbook's file; a new workbook has none until Close names it.
        /// </summary>
        public void Save()
        {
            if (fileName != null)
                book.SaveAs(fileName);
        }

        /// <summary>
        /// With saveChanges true, saves the workbook as an .xlsx file at filename.
        /// </summary>
        public void Close(object saveChanges, object filename, object routeWorkbook)
        {
            if (true.Equals(saveChanges))
            {
                fileName = filename as string ?? fileName;
                Save();
            }
            book.Dispose();
        }
    }

    public interface _Worksheet
    {
        Range Cells { get; }

        Range Columns { get; }
    }

    public class Worksheet : _Worksheet
    {
        internal Worksheet(IXLWorksheet sheet)
        {
            Cells = new Range(sheet);
            Columns = new Range(sheet);
        }

        public Range Cells { get; private set; }

        public Range Columns { get; private set; }
    }

    public class Range
    {
        private readonly IXLWorksheet sheet;

        private readonly int columnNumber;

        internal Range(IXLWorksheet sheet, int columnNumber = 0)
        {
            this.sheet = sheet;
            this.columnNumber = columnNumber;
        }

        /// <summary>
        /// As Cells[row, column letter], sets a cell's value; as Columns[number, missing], gets
        /// that column.
        /// </summary>
        public dynamic this[object rowIndex, object columnIndex]
        {
            get { return new Range(sheet, System.Convert.ToInt32(rowIndex)); }
            set { sheet.Cell(System.Convert.ToInt32(rowIndex), (string)columnIndex).Value = XLCellValue.FromObject((object)value); }
        }

        /// <summary>
        /// Fits the width of the column this range stands for to its contents.
        /// </summary>
        public void AutoFit()
        {
            sheet.Column(columnNumber).AdjustToContents();
        }
    }
}
