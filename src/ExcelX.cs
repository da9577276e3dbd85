/*
 * Writes .xls reports with NPOI from a template. Open loads the template, and CreateNewSheet
 * clones its first sheet as the current sheet and sets the output path. The cell methods then fill
 * that sheet using 1-based rows and columns, and Save writes the whole workbook to ReportFile.
 * Calls must run in this order, because each step uses the workbook, sheet or ReportFile that the
 * one before it set.
 */
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Excel = Microsoft.Office.Interop.Excel;

namespace WPFExcelReport
{
    /// <summary>
    /// Excel代理:以NPOI写.xls报表,行列从1起
    /// </summary>
    public class ExcelX
    {
        /// <summary>
        /// Each ExcelX starts its own Excel instance, which BaseReport uses to open the saved
        /// report.
        /// </summary>
        public Excel._Application _app = new Excel.Application();
        public string Company;
        public string strExcelFile;
        public string ReportFile;//报表文件
        private string templateFile;//模板文件
        private HSSFWorkbook workbook;
        private ISheet sheet;//当前工作表

        public void Open(string fileName)
        {
            templateFile = fileName;
            using (FileStream stream = File.OpenRead(fileName))
            {
                workbook = new HSSFWorkbook(stream);
            }
        }

        /// <summary>
        /// 复制模板第一页为新的当前页,报表文件在模板的目录
        /// </summary>
        public void CreateNewSheet(string sheetName, string reportName, string reportTitle, string strHeader, string strFooter)
        {
            // The template's first sheet stays in the workbook, and every call adds one more
            // clone, so the saved file holds the template sheet plus each created sheet.
            sheet = workbook.CloneSheet(0);
            int index = workbook.GetSheetIndex(sheet);
            workbook.SetSheetName(index, sheetName);
            workbook.SetActiveSheet(index);
            // The report sits beside the template: dir\T.xls with reportName R and reportTitle 1
            // gives dir\R1.xls.
            ReportFile = Path.Combine(Path.GetDirectoryName(templateFile), reportName + reportTitle + ".xls");
        }

        public void DataTableToExcel(DataTable table, int row, int col)
        {
            for (int r = 0; r < table.Rows.Count; r++)
            {
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    // Table cell [0][0] lands at (row, col). For example, row 2 and col 1 put the
                    // first data row on sheet row 2, starting in column A.
                    SetCellValue(row + r, col + c, table.Rows[r][c]);
                }
            }
        }

        public void SetCellValue(int row, int col, object value)
        {
            // Converts to NPOI's 0-based indexes and creates the row or cell if it is absent.
            // Every value is stored as text (DBNull gives an empty string), so numbers need
            // BatchConvert2Number afterwards.
            IRow line = sheet.GetRow(row - 1) ?? sheet.CreateRow(row - 1);
            ICell cell = line.GetCell(col - 1) ?? line.CreateCell(col - 1);
            cell.SetCellValue(value.ToString());
        }

        /// <summary>
        /// 区域内的数字文本转为数字
        /// </summary>
        public void BatchConvert2Number(int row1, int col1, int row2, int col2)
        {
            for (int r = row1; r <= row2; r++)
            {
                for (int c = col1; c <= col2; c++)
                {
                    ICell cell = sheet.GetRow(r - 1)?.GetCell(c - 1);
                    double number;
                    // The range is inclusive at both ends. Only string cells whose text parses as
                    // a double under the current culture become numeric. Missing, empty and
                    // non-numeric cells are left unchanged.
                    if (cell != null && cell.CellType == CellType.String && double.TryParse(cell.StringCellValue, out number))
                    {
                        cell.SetCellValue(number);
                    }
                }
            }
        }

        public void Save()
        {
            // File.Create overwrites an existing report that has the same name.
            using (FileStream stream = File.Create(ReportFile))
            {
                workbook.Write(stream);
            }
        }
    }
}
