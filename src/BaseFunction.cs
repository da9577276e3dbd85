/*
 * Holds the Oracle connection, the report service proxy, a reusable command and an Excel agent for
 * presentation data objects, and runs SQL through the proxy as a DataSet. Neither constructor sets
 * OracleDB or proxy, so both must be assigned before Connect2Proxy is called, as the tests do by
 * hand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.Text;
using System.Windows.Controls;

namespace WPFExcelReport
{
    /// <summary>
    /// 表现层数据对象的基类
    /// </summary>
    public class BaseFunction
    {
        public OracleConnection OracleDB;//数据连接
        public IntexReptServBLClient proxy;//接口代理
        public OracleCommand orlReadCommand = new OracleCommand();//sql执行对象
        public ExcelX exAgent;//Excel代理

        static BaseFunction()
        {
            // The static constructor runs once, before the type is first used, and registers the
            // code-page encodings that .NET does not provide by default, so GB2312 text can be
            // decoded.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);//gb2312
        }

        public BaseFunction()
        {
        }

        public BaseFunction(Dictionary<string, object> DicGlobalPara)
        {
            exAgent = new ExcelX();
        }

        /// <summary>
        /// 经接口代理执行sql
        /// </summary>
        public DataSet Connect2Proxy(OracleCommand orlCommand)
        {
            // Only the name and value of each parameter travel to the proxy, and a repeated name
            // keeps the last value. The command text is passed on unchanged.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            foreach (OracleParameter parameter in orlCommand.Parameters)
            {
                parameters[parameter.ParameterName] = parameter.Value;
            }
            return proxy.GetData(orlCommand.CommandText, parameters);
        }

        /// <summary>
        /// 日期控件的日期,yyyyMMdd
        /// </summary>
        public string GetDate(object sender)
        {
            DateTime? date = ((DatePicker)sender).SelectedDate;
            // With no date selected the result is the empty string; otherwise it is eight
            // zero-padded digits: year, month, day.
            return date == null ? "" : date.Value.ToString("yyyyMMdd");
        }
    }
}
