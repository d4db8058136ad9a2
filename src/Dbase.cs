using System;
using System.Data;

namespace AspxFormsGen5
{
    /// <summary>
    /// Reads the SQL Server database named by a connection string.
    /// </summary>
    internal class Dbase
    {
        private const string _notImplemented = "Dbase: filled by the issue \"Database layer: Dbase, Table, Column\" (issue 4)";

        internal Dbase(string connectionString)
        {
            throw new NotImplementedException(_notImplemented);
        }

        internal Dbase(string connectionString, string path)
        {
            throw new NotImplementedException(_notImplemented);
        }

        internal bool IsSqlVersion2012OrHigher
        {
            get { throw new NotImplementedException(_notImplemented); }
        }

        internal bool CanConnectToDatabase()
        {
            throw new NotImplementedException(_notImplemented);
        }

        internal DataSet GetDataSet(string sql, bool isStoredProcedure)
        {
            throw new NotImplementedException(_notImplemented);
        }

        internal DataTable GetReferencedTables(string databaseName)
        {
            throw new NotImplementedException(_notImplemented);
        }
    }
}
