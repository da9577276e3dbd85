/*
 * Writes the loaded WASTAMM order lines into an Excel workbook opened from a fixed template. The
 * caller sets dsSource, PrintType and exAgent, then calls WriteExcelReport, which opens the
 * template, creates a sheet named from the current date, fills it through FillInExcelData and
 * hands over to the base report's WriteExcelReport. FillInExcelData first copies the rows into a
 * fixed 18-column string table, so the sheet's column order does not depend on the query's.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Data;
using System.Data.OracleClient;
using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Controls;
using ReflectionStudio.Core.Events;
using System.Diagnostics;


namespace WPFExcelReport
{
    class VELDERENReport:BaseReport
    {
        public OracleCommand orlReadCommand = new OracleCommand();
        public OracleConnection OracleDB;
        public IntexReptServBLClient proxy;
        private Dictionary<string, object> dicParamater;
        public DataSet setUI = new DataSet();
        public DataSet dsResult;//汇总表
        private string ABPAUFFKRS;
        private string ABPAUFFLFD;
        private string ABPAUFFPOS;
        string CellName = "";
        string CellValue = "";

        private string DocType;
        private string strCompany;
        private string strExcelFile;

        public VELDERENReport()
        {
        }
        /*************打印构造函数*********/
        public VELDERENReport(Dictionary<string, object> dicParamater)
            : base(dicParamater)
        {
            // Each of the three keys must be present or the dictionary indexer throws; the
            // ExcelFile value read here is replaced by a fixed template path in WriteExcelReport.
            this.DocType = dicParamater["DocType"].ToString().Trim();

            this.strCompany = dicParamater["Company"].ToString().Trim();
            this.strExcelFile = dicParamater["ExcelFile"].ToString().Trim();
        }

      
        
        /// <summary>
        /// 填写报表数据
        /// </summary>
        public void FillInExcelData(DataSet setSource, int xStart = 2, int yStart = 1)
        {
            try
            {
                DataTable dtSource = setSource.Tables["WASTAMM"];
                DataTable dtbSource = new DataTable();
                dtbSource.Columns.Add("PI",typeof(String));
                dtbSource.Columns.Add("CUSTOMER",typeof(String));
                dtbSource.Columns.Add("COUNTRY",typeof(String));
                dtbSource.Columns.Add("PROVINCE",typeof(String));
                dtbSource.Columns.Add("MERCHANDISER",typeof(String));
                dtbSource.Columns.Add("ENTRYDATE",typeof(String));
                dtbSource.Columns.Add("ENDCUSTOMER",typeof(String));
                dtbSource.Columns.Add("CURRENCY",typeof(String));
                dtbSource.Columns.Add("TYPE",typeof(String));
                dtbSource.Columns.Add("ARTICLE",typeof(String));
                dtbSource.Columns.Add("COLOR",typeof(String));
                dtbSource.Columns.Add("QTY",typeof(String));
                dtbSource.Columns.Add("QTYUNIT",typeof(String));
                dtbSource.Columns.Add("DELIVERYDATE",typeof(String));
                dtbSource.Columns.Add("PRICE",typeof(String));
                dtbSource.Columns.Add("PRICEUNIT",typeof(String));
                dtbSource.Columns.Add("TOTVALUES",typeof(String));
                dtbSource.Columns.Add("ARTCOL",typeof(String));
                // With MissingSchemaAction.Ignore only columns this schema already has are copied,
                // so the order above fixes the sheet layout and extra source columns are dropped.
                dtbSource.Merge(dtSource, false, MissingSchemaAction.Ignore);
                exAgent.DataTableToExcel(dtbSource, xStart, yStart);
                int Records = dtbSource.Rows.Count;
                exAgent.SetCellValue(1, 1,1);
                // 12, 15 and 17 are the positions of QTY, PRICE and TOTVALUES above, and 2 to
                // Records+1 spans one row per record from row 2, e.g. 10 records give 2 to 11.
                exAgent.BatchConvert2Number(2,12,Records+1,12);
                exAgent.BatchConvert2Number(2,15,Records+1,15);
                exAgent.BatchConvert2Number(2,17,Records+1,17);
                exAgent.SetCellValue(1,1, "PI");
                
            }
            catch (Exception error)
            {
                Tracer.Error(error.StackTrace, error);
            }
        }

        public override void WriteExcelReport(string fileType)
        {
            string excelSheetName = "";
            string reportTitle = "";
            string excelReportFileName = "VK02";
            strExcelFile = "VALNOTO\\VALNOTOStandard.xls";//excel模板
            string excelFullFileName = @"C:\intex.w\Report\" + strExcelFile;
            exAgent.Open(excelFullFileName);
            exAgent.Company = strCompany;
            exAgent.strExcelFile = strExcelFile;
            // Month and day are not zero-padded, so month 3 and day 5 append "35", which other
            // days can also produce.
            string datestring = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString() +
                System.DateTime.Now.Day.ToString();
            excelSheetName = "订单统计" + datestring + ".xls";
            // The title is the current short time with colons removed, e.g. 14:05 becomes 1405.
            reportTitle = System.DateTime.Now.ToShortTimeString().Replace(":", "");
            exAgent.CreateNewSheet(excelSheetName, excelReportFileName, reportTitle, "", "");
            // Data starts at row 2, column 1, leaving row 1 above it, where FillInExcelData writes
            // "PI" into the first cell.
            FillInExcelData(dsSource, 2, 1);
            // The base call receives "OpenExcel" whatever fileType was passed in.
            base.WriteExcelReport("OpenExcel");
        }
    }
}
