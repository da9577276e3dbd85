// The report host's part, and no more: fills the dictionary that VELDEREN reads, sets it up and shows it.
// The first argument is the PostgreSQL connection string of the report service's stand-in.
using System;
using System.Collections.Generic;
using System.Data.OracleClient;
using System.Windows;

namespace WPFExcelReport
{
    public static class Program
    {
        /// <summary>
        /// WPF needs a single-threaded apartment; creating the Window from any other apartment
        /// throws.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Dictionary<string, object> dicParamater = new Dictionary<string, object>();
            dicParamater["OracleDB"] = new OracleConnection();
            // Without an argument, the local database that the tests also use.
            dicParamater["proxy"] = new IntexReptServBLClient(args.Length > 0 ? args[0] : "Host=localhost;Username=intex;Password=intex;Database=intex");
            dicParamater["DocType"] = "VELDEREN";
            dicParamater["Company"] = "INTEX";
            dicParamater["ExcelFile"] = "VALNOTO\\VALNOTOStandard.xls";
            VELDEREN document = new VELDEREN();
            // SetUp runs before Run, so the window opens on a document that is already set up.
            document.SetUp(dicParamater);
            new Application().Run(new Window { Title = document.Name, Content = document });
        }
    }
}
