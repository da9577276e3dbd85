/*
 * Reads the order lines for the date window held in a filter row and returns them as a DataSet
 * table named WASTAMM. BuildVELDERENData is the entry point and only wraps GetWASTAMM, which
 * queries Oracle through Connect2Proxy, renames the result table and re-decodes four text columns
 * as GB2312. Both methods log and swallow errors, so callers always receive a DataSet, possibly
 * with no tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Data.OracleClient;
using System.Data;
using ReflectionStudio.Core.Events;
using Excel = Microsoft.Office.Interop.Excel;

namespace WPFExcelReport
{
    public class VELDERENData:BaseFunction
    {
        public VELDERENData()
        { 
        }
        public VELDERENData(Dictionary<string, object> DicGlobalPara)
            : base(DicGlobalPara)
        { 
        }

        /***************** START 读取Master资料集 WASTAMM*******/
        /// <summary>
        /// 功能：页大类
        /// </summary>
        /// <param name="dwABPOS">查询主表1行</param>
        /// <returns></returns>
        public DataSet GetWASTAMM(DataRow dwABPOS)
        {
            DataSet dsContentTemp;	//主数据集
            DataSet dsResult = new DataSet();   //同名数据集
            string strTableName = "WASTAMM"; //表的名称
            string fromdate = dwABPOS["FROMDATE"].ToString().Trim();//开始日期
            string enddate = dwABPOS["ENDDATE"].ToString().Trim();//结束日期
           
            try
            {
                // A fresh command on each call keeps bind variables added by earlier calls from
                // piling up on it.
                orlReadCommand = this.OracleDB.CreateCommand();
                // Joins positions (A) to their header (B) and customer (C), keeping 'NA' headers,
                // non-'AJ' positions and entry dates within both bounds; TO_NUMBER drops leading
                // zeros from the sequence in PI, so '0012' shows as 12. Windows group by order,
                // article and colour: qty sums vkpmenge1 × 0.01, price takes the minimum vkppreis
                // × 0.001, and TOTVALUES rounds the sum of vkpmenge1 × vkpmeehfkt × vkppreis /
                // vkpprehfkt × 0.00001, e.g. 1000 × 1 × 2500 / 1 × 0.00001 = 25, matching qty 10 ×
                // price 2.5. DISTINCT folds group lines that agree in every selected column.
                orlReadCommand.CommandText = "select distinct b.vkkaufkrs||'-'||TO_NUMBER(b.vkkauflfd)||'-'||C.KDKUNDNA AS PI,"
+" trim(c.kdname1) as customer,C.KDLAND AS COUNTRY,C.KDORT AS PROVINCE," 
+" b.vkkneuben AS MERCHANDISER,b.vkkneudat AS ENTRYDATE,b.vkkanspzus AS ENDCUSTOMER,"
+" b.vkkwaehrsl AS CURRENCY,a.vkppostyp AS TYPE,a.vkpart AS ARTICLE,a.vkpfarbe AS COLOR,"
+" SUM(a.vkpmenge1*0.01)OVER(partition by b.vkkaufkrs,b.vkkauflfd,a.vkpart,a.vkpfarbe) as qty," 
+" a.vkpmeeh AS QTYUNIT,a.vkpliefterm AS DELIVERYDATE,"
+" min(a.vkppreis*0.001)over(partition by b.vkkaufkrs,b.vkkauflfd,a.vkpart,a.vkpfarbe) as price," 
+" a.vkppreh AS PRICEUNIT,trim(a.vkpart)||'-'||trim(a.vkpfarbe) as artcol,"
+" round(sum(a.vkpmenge1*a.vkpmeehfkt*a.vkppreis/a.vkpprehfkt*0.00001) "
+"  OVER(partition by b.vkkaufkrs,b.vkkauflfd,a.vkpart,a.vkpfarbe),2) as TOTVALUES "
+" from vkpos A,VKKOPF B,KDSTAMM C"
+" where A.vkpsa <>'AJ' AND A.VKPMANDANT = B.VKKMANDANT"
+" AND A.VKPSA = B.VKKSA AND A.VKPAUFKRS = B.VKKAUFKRS "
+" AND A.VKPAUFLFD = B.VKKAUFLFD AND A.VKPMANDANT = C.KDMANDANT" 
+" AND A.VKPKUNDNR = C.KDKUNDNR and b.vkkaufart = 'NA' "
+ " AND b.vkkneudat >= :FROMDATE AND b.vkkneudat <= :ENDDATE"
+" ORDER BY ENTRYDATE,PI ";
                orlReadCommand.Parameters.Add("FROMDATE", OracleType.NVarChar).Value = fromdate;
                orlReadCommand.Parameters.Add("ENDDATE", OracleType.NVarChar).Value = enddate;
                
                dsContentTemp = Connect2Proxy(orlReadCommand);
                //-----------------------------------------------------------
                // START 给表1改名	
                //-----------------------------------------------------------
                
                if (dsContentTemp.Tables.Count > 0)
                {
                    // The name WASTAMM is how the screen's grid binding and the report's
                    // FillInExcelData find this table; with no result table nothing is renamed and
                    // the returned set stays empty.
                    dsContentTemp.Tables[0].TableName = strTableName;
                    foreach (DataRow dw in dsContentTemp.Tables[strTableName].Rows)
                    {

                        // ISO-8859-1 maps each character up to U+00FF to one byte of the same
                        // value, recovering the byte values for GB2312 to decode; characters above
                        // U+00FF become '?' and are lost, and the trimmed text replaces the stored
                        // one.
                        Byte[] bc = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(dw["customer"].ToString().Trim());//将字符串以ISO-8859-1编码（8位字节）存储到byte数组中
                        string result_s = System.Text.Encoding.GetEncoding("gb2312").GetString(bc);//以gb2312编码方式（16位字节）解读ISO-8859-1类型的string，成为正确的中文显示
                        dw["customer"] = result_s;
                        Byte[] bp = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(dw["PROVINCE"].ToString().Trim());//将字符串以ISO-8859-1编码（8位字节）存储到byte数组中
                        string result_p = System.Text.Encoding.GetEncoding("gb2312").GetString(bp);//以gb2312编码方式（16位字节）解读ISO-8859-1类型的string，成为正确的中文显示
                        dw["PROVINCE"] = result_p;
                        Byte[] bf = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(dw["ENDCUSTOMER"].ToString().Trim());//将字符串以ISO-8859-1编码（8位字节）存储到byte数组中
                        string result_f = System.Text.Encoding.GetEncoding("gb2312").GetString(bf);//以gb2312编码方式（16位字节）解读ISO-8859-1类型的string，成为正确的中文显示
                        dw["ENDCUSTOMER"] = result_f;
                        // COLOR gets the same treatment; other text columns such as ARTICLE are
                        // left as returned.
                        Byte[] bg = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(dw["COLOR"].ToString().Trim());//将字符串以ISO-8859-1编码（8位字节）存储到byte数组中
                        string result_g = System.Text.Encoding.GetEncoding("gb2312").GetString(bg);//以gb2312编码方式（16位字节）解读ISO-8859-1类型的string，成为正确的中文显示
                        dw["COLOR"] = result_g;
                    }
                }
                //-----------------------------------------------------------
                // END 给表1改名	
                //-----------------------------------------------------------


                dsResult.Merge(dsContentTemp);  //得到WASTAMM全集
            }
            catch (Exception error)//错误处理
            {
                // The merge is the last step of the try, so on any failure the returned DataSet is
                // empty.
                Tracer.Error(error.StackTrace, error);
            }
            return dsResult;
        }
        
        /***************** END 读取Master资料集 WASTAMM********/


        /***************** START 组合成事务逻辑页面详细资料集 ********/
        /// <summary>
        /// 由页面主资料集，组合成事务逻辑页面详细资料集
        /// </summary>
        /// <param name="dwUI">筛选条件行</param>
        /// <returns></returns>
        public DataSet BuildVELDERENData(DataRow dwUI)
        {
            DataSet dsGet = new DataSet();  //返回值
            DataSet dsMaster = new DataSet();   //调用值
            try
            {
                 
                 // dwUI must carry FROMDATE and ENDDATE columns; GetWASTAMM catches its own
                 // errors, so this catch mainly guards the merge.
                 dsMaster = GetWASTAMM(dwUI);    //获取主data   
                 dsGet.Merge(dsMaster); //内存合并WASTAMM
            }
            catch (Exception error)//错误处理
            {
                Tracer.Error(error.StackTrace,error);
            }
            return dsGet;
        }
        /***************** END 组合成事务逻辑页面详细资料集 ********/
    }//end class 
}
