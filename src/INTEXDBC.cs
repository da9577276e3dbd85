/*
 * Bundles an Oracle connection and the report service proxy so both can be passed as one object.
 * The constructor stores them exactly as given.
 */
using System.Data.OracleClient;
using WPFExcelReport;

namespace INTEX.DataBase.Tools
{
    /// <summary>
    /// INTEX数据库连接:数据连接与接口代理
    /// </summary>
    public class INTEXDBC
    {
        public OracleConnection OracleDB;//数据连接
        public IntexReptServBLClient proxy;//接口代理

        public INTEXDBC(OracleConnection OracleDB, IntexReptServBLClient proxy)
        {
            this.OracleDB = OracleDB;
            this.proxy = proxy;
        }
    }
}
