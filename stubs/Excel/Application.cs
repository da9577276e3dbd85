// Stand-in for the Excel program (Microsoft.Office.Interop.Excel.Application), which can't run here:
// it only keeps Visible and the names of the workbook files opened. ExcelX writes the workbook itself.
namespace Microsoft.Office.Interop.Excel
{
    public class Application : _Application
    {
        public bool Visible { get; set; }
        public Workbooks Workbooks { get; } = new Workbooks();
    }

    public class Workbooks : System.Collections.Generic.List<string>
    {
        /// <summary>
        /// Only records the file name, unlike Excel, which opens the workbook.
        /// </summary>
        public void Open(string Filename)
        {
            Add(Filename);
        }
    }
}
