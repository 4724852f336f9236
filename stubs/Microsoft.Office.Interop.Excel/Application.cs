// Stand-in for Excel's interop assembly (Microsoft.Office.Interop.Excel). Excel is a host
// program and its interop assembly is not served, so these types keep only the members that
// Unqlite Explorer calls, and hand the work to ClosedXML: the cells set go into a ClosedXML
// workbook, which Close saves as an .xlsx file. No Excel process is started.
namespace Microsoft.Office.Interop.Excel
{
    public interface _Application
    {
        bool Visible { get; set; }

        Workbooks Workbooks { get; }

        /// <summary>
        /// The active sheet of the workbook added last.
        /// </summary>
        object ActiveSheet { get; }

        void Quit();
    }

    public class Application : _Application
    {
        public Application()
        {
            Workbooks = new Workbooks();
        }

        public bool Visible { get; set; }

        public Workbooks Workbooks { get; private set; }

        public object ActiveSheet
        {
            get { return Workbooks.Active.ActiveSheet; }
        }

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        internal Workbook Active { get; private set; }

        /// <summary>
        /// Adds an empty workbook with one sheet; the template is not used.
        /// </summary>
        public Workbook Add(object template)
        {
            Active = new Workbook();
            return Active;
        }
    }
}
