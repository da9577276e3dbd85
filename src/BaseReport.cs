/*
 * Base of the Excel reports: it holds the queried data, the print mode and the Excel agent, and
 * saves the report, optionally opening it in Excel.
 */
using System.Collections.Generic;
using System.Data;

namespace WPFExcelReport
{
    /// <summary>
    /// Excel报表的基类
    /// </summary>
    public class BaseReport
    {
        public DataSet dsSource;//报表数据
        public string PrintType;//打印方式
        public ExcelX exAgent;//Excel代理

        public BaseReport()
        {
        }

        public BaseReport(Dictionary<string, object> dicParamater)
        {
        }

        /// <summary>
        /// 写出报表文件,OpenExcel时在Excel中打开并显示
        /// </summary>
        public virtual void WriteExcelReport(string fileType)
        {
            // exAgent must be set and must already have a sheet created. The file is saved before
            // Excel opens it, and any fileType other than "OpenExcel" only saves.
            exAgent.Save();
            if (fileType == "OpenExcel")
            {
                exAgent._app.Workbooks.Open(exAgent.ReportFile);
                exAgent._app.Visible = true;
            }
        }
    }
}
