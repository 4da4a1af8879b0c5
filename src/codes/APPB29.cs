/*
 * Keeps the quality characteristic table mespb29h in an XML file beside the program. Every call
 * goes through Run, which builds a fresh two-column table and loads the file into it if the file
 * exists. GetData returns that table unchanged. SaveDatah and DeleteH apply each sent row to the
 * table, write the file back and return the result. Any exception is caught and only its message
 * is returned, so a row that fails to apply leaves the file as it was.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using Obdalin.Framework;

namespace Obdalin.AppLib.APPB29
{
    //质量特性资料(mespb29h)的应用服务, 资料存于程序旁的 mespb29h.xml; 失败时以 ErrorMessage 回传
    public class AppProxy
    {
        /// <summary>
        /// A static path that all instances share, and the tests delete it to start empty.
        /// </summary>
        public static readonly string DataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mespb29h.xml");

        public Hashtable GetData(Hashtable sendParam)
        {
            return Run(sendParam, null);
        }

        public Hashtable SaveDatah(Hashtable sendParam)
        {
            // With the key set on the first column, LoadDataRow updates the row that has the same
            // code, or adds one if none has it. For example, a stored C01=外观 plus a sent C01=颜色
            // gives C01=颜色. A null code breaks the key's no-null rule and throws.
            return Run(sendParam, (dt, row) => dt.LoadDataRow(row.ItemArray, true));
        }

        public Hashtable DeleteH(Hashtable sendParam)
        {
            // Find returns no row for a code that isn't held, so Delete then fails and the call
            // returns an error.
            return Run(sendParam, (dt, row) => dt.Rows.Find(row[0]).Delete());
        }

        private Hashtable Run(Hashtable sendParam, Action<ExchTable, DataRow> change)
        {
            Hashtable getParam = new Hashtable();
            try
            {
                // Columns are declared before ReadXml so the stored rows map onto code and name in
                // that order.
                ExchTable dt = new ExchTable { TableName = "mespb29h" };
                dt.Columns.Add("特性代码");
                dt.Columns.Add("特性名称");
                if (File.Exists(DataFile))
                {
                    dt.ReadXml(DataFile);
                    dt.AcceptChanges();
                }
                if (change != null)
                {
                    //只在保存/删除时设主键: 回给客户端的表不带约束, 由服务判定
                    dt.PrimaryKey = new DataColumn[] { dt.Columns[0] };
                    // Rows are applied in the order sent, and the first failure stops the rest.
                    foreach (DataRow row in ((DataTable)sendParam["mespb29h"]).Rows)
                    {
                        change(dt, row);
                    }
                    // Only reached once every row has been applied.
                    dt.WriteXml(DataFile);
                }
                getParam["mespb29h"] = dt;
            }
            catch (Exception ex)
            {
                // On failure the reply holds only the message and no mespb29h table.
                getParam["ErrorMessage"] = ex.Message;
            }
            return getParam;
        }
    }
}
