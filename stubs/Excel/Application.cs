// Stand-in for the Excel program (Microsoft.Office.Interop.Excel.Application), which can't run here:
// it only keeps Visible. ExcelX writes the workbook itself.
namespace Microsoft.Office.Interop.Excel
{
    public class Application : _Application
    {
        public bool Visible { get; set; }
    }
}
