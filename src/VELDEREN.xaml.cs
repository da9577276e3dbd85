/*
 * Screen that lists order lines entered within a chosen date window and exports them to Excel.
 * SetUp stores the Oracle connection and proxy from the parameter dictionary and builds the
 * two-column UI table, and Window_Loaded then creates the row that carries the date bounds. The
 * date pickers write the bounds into two string fields. The query button copies them into that
 * row, fetches the WASTAMM table through VELDERENData and binds the grid to it, and the Excel
 * button hands the same setUI to VELDERENReport.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using ReflectionStudio.Core.Events;
using ReflectionStudio.Core.Helpers;
using ReflectionStudio.Components.UserControls;
using System.Data.OracleClient;
using System.Data;
using INTEX.DataBase.Tools;


namespace WPFExcelReport
{
    public partial class VELDEREN : DocumentBase
    {
        #region"公共字段"
        //定义sql执行对象
        public OracleCommand orlReadCommand = new OracleCommand();
        public OracleConnection OracleDB;//数据连接
        public IntexReptServBLClient proxy; //接口口代理
        //定义接收端参数
        private Dictionary<string, object> dicParamater;

        /*                      以下涉及存取页面参数和筛选信息                            */  

        //声明UI数据集
        public DataSet setUI = new DataSet();
        //声明主数据集来源
        public DataSet dsResult;   
        //data类
        private VELDERENData m_Data;//页面表现层数据对象
        private VELDERENData m_DataX;//页面表现层数据对象

        #endregion
        //用于接受的所有参数
        public DataSet dsParamaters;//接收输入参数

        #region"私有字段"

        #endregion

        #region"公共属性"
        
        #endregion

        #region"构造字段"
        /// <summary>
        /// 订单统计,构造成功
        /// </summary>
        public VELDEREN()
        {
            InitializeComponent();
            this.Name = "订单统计";
        }
        #endregion

        #region"初始化数据集"
        public DataRow dwABPOS;
        public INTEXDBC INTEXDBC;
        private DataRow dwUI;//界面数据行
        private DataTable tableUI;//界面数据表
        /// <summary>
        /// Must run before the window loads, because Window_Loaded takes its query row from tableUI
        /// and the handlers use the connection, proxy and dictionary stored here; a missing
        /// "OracleDB" or "proxy" key makes the indexer throw.
        /// </summary>
        public override void SetUp(Dictionary<string, object> dicParamater)
        {
            base.SetUp(dicParamater);
            this.InitializeComponent();
            this.dicParamater = dicParamater;
            this.OracleDB = (OracleConnection)dicParamater["OracleDB"];
            this.proxy = (IntexReptServBLClient)(dicParamater["proxy"]);
            this.orlReadCommand = this.OracleDB.CreateCommand();
            this.orlReadCommand.Parameters.Add("OrdNum", OracleType.NVarChar).Value = "";
            this.m_Data = new WPFExcelReport.VELDERENData();//创建表现层数据对象
            this.m_Data.OracleDB = this.OracleDB;
            this.m_Data.proxy = this.proxy;
            this.INTEXDBC = new INTEXDBC(this.OracleDB, this.proxy);
            // tableUI only gives the filter row its shape; the row made from it is never added,
            // yet its cells can still be set and read.
            tableUI = new DataTable("UIData");
            tableUI.Columns.Add("FROMDATE", typeof(String));    //开始日期
            tableUI.Columns.Add("ENDDATE", typeof(String));    //结束日期
        }
        #endregion
        
        /// <summary>
        /// Empty means no date picked yet, which btnQuery_Click replaces with a default.
        /// </summary>
        string fromdate="";
        string enddate="";
 
       #region"组合控件页面绑定"
        private void InitDataBinding()
        {
        }
     

        #endregion

        #region"页面事件"
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {  
                dwUI = tableUI.NewRow();//创建新的查询行
                this.InitDataBinding();
            }
            catch (Exception error)
            {
                Tracer.Error(error.StackTrace, error);
            }
        }
        private void btnQuery_Click(object sender, EventArgs e)
        {
            try
            {
                DataSet setReadTemp;//缓存集
                using (new LongOperation(this, "读取符合条件的记录")) //激活顺转控件
                {
                    
                    setReadTemp = new DataSet();
                    // Clearing drops the previous rows so the merge below does not add to them;
                    // the WASTAMM table and its binding remain.
                    setUI.Clear();
                    setUI.AcceptChanges();
                    // An empty bound becomes an eight-digit extreme, so with no dates picked the
                    // window runs from "20000000" to "99999999"; the default is written back and
                    // stays until the picker changes it.
                    if (fromdate == "")
                    {
                        fromdate = "20000000";
                    }
                    if (enddate == "")
                    {
                        enddate = "99999999";
                    }
                    dwUI["FROMDATE"] = fromdate;
                    dwUI["ENDDATE"] = enddate;
                    // A failed read returns an empty DataSet, so nothing is merged and the grid
                    // shows no rows.
                    setReadTemp = this.m_Data.BuildVELDERENData(dwUI);            //读取符合条件的条目集
                    setUI.Merge(setReadTemp); //并入订单统计数据
                    MasterDg.DataContext = setUI.Tables["WASTAMM"];                //显示订单统计
                }
            }
            catch (Exception error)
            {
                Tracer.Error(error.StackTrace, error);
            }
            
        }
        #endregion

        #region "Excel 按钮"
        /// <summary>
        /// 打印Excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEXCEL_Click(object sender, RoutedEventArgs e)
        {

            #region 准备参数
            // This object's exAgent is the Excel agent the report writes through; its application
            // window is set hidden first.
            this.m_DataX = new VELDERENData(dicParamater);
            //Excel可视行为
            
            m_DataX.exAgent._app.Visible = false;
            //连接补偿
            m_DataX.OracleDB = this.OracleDB;
            m_DataX.proxy = this.proxy;
            #endregion
            #region 打印Excel
            // The report exports whatever the last query left in setUI; the dictionary must also
            // hold DocType, Company and ExcelFile.
            VELDERENReport x = new VELDERENReport(dicParamater);
            x.dsSource = setUI;
            x.PrintType = "OpenExcel";
            x.exAgent = m_DataX.exAgent;
            x.WriteExcelReport("EXCEL");
            #endregion
        }
        #endregion


        private void FROM_DATE_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Clearing first means that if GetDate throws, the next query uses the default
                // bound instead of a stale date.
                fromdate = "";
                fromdate = m_Data.GetDate(sender);
            }
            catch (Exception error)
            {
                Tracer.Error(error.StackTrace, error);
            }
        }

        private void END_DATE_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Same reset as the start date, falling back to the default end bound.
                enddate = "";
                enddate = m_Data.GetDate(sender);
            }
            catch (Exception error)
            {
                Tracer.Error(error.StackTrace, error);
            }
        }
    }//end class
}
