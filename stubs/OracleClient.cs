// Stand-in for System.Data.OracleClient, which .NET 10 lacks and no registry serves:
// a command only carries its text and parameters; IntexReptServBLClient runs them.
using System.Collections.Generic;

namespace System.Data.OracleClient
{
    public enum OracleType
    {
        NVarChar
    }

    public class OracleConnection
    {
        public OracleCommand CreateCommand()
        {
            return new OracleCommand();
        }
    }

    public class OracleCommand
    {
        public string CommandText { get; set; }
        public OracleParameterCollection Parameters { get; } = new OracleParameterCollection();
    }

    public class OracleParameter
    {
        public string ParameterName { get; set; }
        public object Value { get; set; }
    }

    public class OracleParameterCollection : List<OracleParameter>
    {
        /// <summary>
        /// oracleType is dropped, unlike OracleClient, which gives the parameter that type.
        /// </summary>
        public OracleParameter Add(string parameterName, OracleType oracleType)
        {
            OracleParameter parameter = new OracleParameter { ParameterName = parameterName };
            Add(parameter);
            return parameter;
        }
    }
}
