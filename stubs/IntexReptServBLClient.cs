// Stand-in for the client of the INTEX report service, whose service and Oracle database can't be had:
// it runs the SQL unchanged on PostgreSQL (stubs/intex.sql), the parameters bound untyped so that
// PostgreSQL converts them as Oracle does.
using System.Collections.Generic;
using System.Data;
using Npgsql;
using NpgsqlTypes;

namespace WPFExcelReport
{
    public class IntexReptServBLClient
    {
        private string connectionString;

        public IntexReptServBLClient(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public DataSet GetData(string commandText, Dictionary<string, object> parameters)
        {
            DataSet dsResult = new DataSet();
            using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
            using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(commandText, connection))
            {
                foreach (KeyValuePair<string, object> parameter in parameters)
                {
                    adapter.SelectCommand.Parameters.Add(new NpgsqlParameter(parameter.Key, NpgsqlDbType.Unknown) { Value = parameter.Value });
                }
                adapter.Fill(dsResult);
            }
            return dsResult;
        }
    }
}
