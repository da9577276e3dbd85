using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.IO;
using System.Linq;
using Npgsql;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using WPFExcelReport;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace VELDEREN.Tests
{
    // One class: the tests share the database and so run one after another.
    public class VELDERENTests
    {
        /// <summary>
        /// It matches Program's default connection string, so the example and the tests use the
        /// same database.
        /// </summary>
        const string ConnectionString = "Host=localhost;Username=intex;Password=intex;Database=intex";

        // Order 26-123 of 2026-12-05 counts: two positions of ART1/RED, and one of sa 'AJ' that doesn't.
        // 26-124 is outside the range, 26-125 is not of kind 'NA'. The customer name is GB2312 read as ISO-8859-1.
        static void WriteOrders()
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(ConnectionString))
            {
                connection.Open();
                // Every row is deleted before inserting, so each test starts from the same data
                // whatever ran before it.
                new NpgsqlCommand(@"delete from vkpos; delete from vkkopf; delete from kdstamm;
insert into kdstamm values ('00', 1, 'KD01', ' ÖÐÎÄ ', 'CN', 'SH');
insert into vkkopf values ('00', 'VK', '26', '000123', 'NA', 'LI', 20261205, 'END', 'USD'),
    ('00', 'AJ', '26', '000123', 'NA', 'LI', 20261205, 'END', 'USD'),
    ('00', 'VK', '26', '000124', 'NA', 'LI', 20261130, 'END', 'USD'),
    ('00', 'VK', '26', '000125', 'NB', 'LI', 20261206, 'END', 'USD');
insert into vkpos values ('00', 'VK', '26', '000123', 1, 'N', 'ART1', 'RED', 10000, 'M', 1, 20270110, 12500, 'M', 1),
    ('00', 'VK', '26', '000123', 1, 'N', 'ART1', 'RED', 5000, 'M', 1, 20270110, 13000, 'M', 1),
    ('00', 'AJ', '26', '000123', 1, 'N', 'ART1', 'RED', 7000, 'M', 1, 20270110, 11000, 'M', 1),
    ('00', 'VK', '26', '000124', 1, 'N', 'ART1', 'RED', 10000, 'M', 1, 20270110, 12500, 'M', 1),
    ('00', 'VK', '26', '000125', 1, 'N', 'ART1', 'RED', 10000, 'M', 1, 20270110, 12500, 'M', 1);", connection).ExecuteNonQuery();
            }
        }

        // As SetUp and btnQuery_Click join VELDERENData.
        static DataSet Query(string connectionString)
        {
            VELDERENData data = new VELDERENData();
            data.OracleDB = new OracleConnection();
            data.proxy = new IntexReptServBLClient(connectionString);
            // The range is passed as yyyyMMdd strings. This month includes 26-123's date and
            // excludes 26-124's, which falls in the month before.
            DataTable tableUI = new DataTable("UIData");
            tableUI.Columns.Add("FROMDATE", typeof(String));
            tableUI.Columns.Add("ENDDATE", typeof(String));
            DataRow dwUI = tableUI.NewRow();
            dwUI["FROMDATE"] = "20261201";
            dwUI["ENDDATE"] = "20261231";
            return data.BuildVELDERENData(dwUI);
        }

        [Fact]
        public void QueryReadsTheOrdersOfTheDateRange()
        {
            WriteOrders();
            DataTable table = Query(ConnectionString).Tables["WASTAMM"];
            // Exactly one row is expected: the two VK positions of 26-123, summed into one.
            DataRow row = Assert.Single(table.Rows.Cast<DataRow>());
            Assert.Equal("26-123-KD01", row["PI"]);
            // The test passes only if the query trims the stored name and decodes it back to
            // Chinese text.
            Assert.Equal("中文", row["customer"]);
            // Quantities are stored in hundredths and prices in thousandths: (10000+5000)/100 =
            // 150, 12500/1000 = 12.5, and the total is 100×12.5 + 50×13 = 1900.
            Assert.Equal(150m, row["QTY"]);
            Assert.Equal(12.5m, row["PRICE"]);
            Assert.Equal(1900m, row["TOTVALUES"]);
        }

        [Fact]
        public void QueryWithoutDatabaseGivesNoTable()
        {
            // Nothing listens on port 1. The test expects no exception to escape and a DataSet
            // with no tables.
            Assert.Empty(Query("Host=localhost;Port=1;Username=intex;Password=intex;Database=intex").Tables);
        }

        [Fact]
        public void ExcelReportHoldsTheQueriedOrders()
        {
            WriteOrders();
            // Puts the template shipped with the tests into the fixed report folder, overwriting
            // any copy there, while ExcelFile stays empty.
            File.Copy(Path.Combine(AppContext.BaseDirectory, "Report", "VALNOTO", "VALNOTOStandard.xls"),
                @"C:\intex.w\Report\VALNOTO\VALNOTOStandard.xls", true);
            Dictionary<string, object> dicParamater = new Dictionary<string, object>
            {
                { "DocType", "VELDEREN" }, { "Company", "INTEX" }, { "ExcelFile", "" }
            };
            VELDERENReport x = new VELDERENReport(dicParamater);
            x.dsSource = Query(ConnectionString);
            x.PrintType = "OpenExcel";
            x.exAgent = new VELDERENData(dicParamater).exAgent;
            // PrintType is "OpenExcel" but the argument is "EXCEL". The final assertion still
            // expects the report to be opened once, which BaseReport's method alone would not do
            // for this argument.
            x.WriteExcelReport("EXCEL");

            HSSFWorkbook workbook;
            using (FileStream stream = File.OpenRead(x.exAgent.ReportFile))
            {
                workbook = new HSSFWorkbook(stream);
            }
            ISheet sheet = workbook.GetSheetAt(workbook.ActiveSheetIndex);
            DateTime now = DateTime.Now;
            // Year, month and day are not zero-padded, so month 3 and day 7 end the name with 37,
            // not 0307.
            Assert.Equal("订单统计" + now.Year + now.Month + now.Day + ".xls", sheet.SheetName);
            // The header stays in row 1 and the data starts in row 2. Indexes here are 0-based, so
            // cell 9 is column J.
            Assert.Equal("PI", sheet.GetRow(0).GetCell(0).StringCellValue);
            IRow row = sheet.GetRow(1);
            Assert.Equal("26-123-KD01", row.GetCell(0).StringCellValue);
            Assert.Equal("中文", row.GetCell(1).StringCellValue);
            Assert.Equal("ART1", row.GetCell(9).StringCellValue);
            // A numeric cell here shows that the text written by SetCellValue was converted to a
            // number.
            Assert.Equal(150, row.GetCell(11).NumericCellValue);
            Assert.Equal(12.5, row.GetCell(14).NumericCellValue);
            Assert.Equal(1900, row.GetCell(16).NumericCellValue);
            // _app's type is embedded in VELDEREN, so the test reaches the Excel stand-in through reflection.
            Excel.Application excel = (Excel.Application)typeof(ExcelX).GetField("_app").GetValue(x.exAgent);
            // Excel must have opened exactly one file, the saved report.
            Assert.Equal(new[] { x.exAgent.ReportFile }, excel.Workbooks);
        }
    }
}
