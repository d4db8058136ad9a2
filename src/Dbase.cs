using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace AspxFormsGen5
{
    /// <summary>
    /// Reads the SQL Server database named by a connection string.
    /// </summary>
    internal class Dbase
    {
        private string _connectionString;

        internal Dbase(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// The path (the generated code's folder) is not needed to read the database.
        /// </summary>
        internal Dbase(string connectionString, string path) : this(connectionString)
        {
        }

        /// <summary>
        /// SQL Server 2012 is version 11.
        /// </summary>
        internal bool IsSqlVersion2012OrHigher
        {
            get
            {
                using (SqlConnection connection = new SqlConnection(_connectionString))
                {
                    connection.Open();
                    return int.Parse(connection.ServerVersion.Split('.')[0]) >= 11;
                }
            }
        }

        internal bool CanConnectToDatabase()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(_connectionString))
                {
                    connection.Open();
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Runs the SQL text; each statement's result is one table of the DataSet. On an error it
        /// returns null, and shows the error first when isShowError is true (Load Tables passes
        /// false, so a table whose keys can't be read is skipped without a message).
        /// </summary>
        internal DataSet GetDataSet(string sql, bool isShowError)
        {
            try
            {
                DataSet ds = new DataSet();
                using (SqlDataAdapter adapter = new SqlDataAdapter(sql, _connectionString))
                {
                    adapter.Fill(ds);
                }
                return ds;
            }
            catch (Exception ex)
            {
                if (isShowError)
                {
                    MessageBox.Show(ex.Message, MySettings.AppTitle);
                }
                return null;
            }
        }

        /// <summary>
        /// Runs a stored procedure or a parameterised query given as name/value pairs, e.g.
        /// ("sp_pkeys", StoredProcedure, "@table_name", "Orders", "@table_owner", "dbo").
        /// </summary>
        internal DataTable GetDataTable(string sql, CommandType commandType, params string[] parameterNamesAndValues)
        {
            using (SqlConnection connection = new SqlConnection(_connectionString))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                command.CommandType = commandType;
                for (int i = 0; i < parameterNamesAndValues.Length; i += 2)
                {
                    command.Parameters.AddWithValue(parameterNamesAndValues[i], parameterNamesAndValues[i + 1]);
                }
                DataTable dt = new DataTable();
                new SqlDataAdapter(command).Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// One row per foreign key column of every table, read by position: 0 the constraint,
        /// 1 and 2 the referencing owner and table, 3 the referencing column, 4 and 5 the
        /// referenced owner and table, 6 the referenced column. The connection string names
        /// the database.
        /// </summary>
        internal DataTable GetReferencedTables(string databaseName)
        {
            DataTable referencedTables = new DataTable(databaseName);
            foreach (string column in new[] { "FK_NAME", "FKTABLE_OWNER", "FKTABLE_NAME", "FKCOLUMN_NAME", "PKTABLE_OWNER", "PKTABLE_NAME", "PKCOLUMN_NAME" })
            {
                referencedTables.Columns.Add(column);
            }

            foreach (DataRow table in GetDataTable("EXEC sp_tables @table_type = \"'TABLE'\"", CommandType.Text).Rows)
            {
                foreach (DataRow r in GetDataTable("sp_fkeys", CommandType.StoredProcedure, "@fktable_name", table["TABLE_NAME"].ToString(),
                    "@fktable_owner", table["TABLE_OWNER"].ToString()).Rows)
                {
                    referencedTables.Rows.Add(r["FK_NAME"], r["FKTABLE_OWNER"], r["FKTABLE_NAME"], r["FKCOLUMN_NAME"],
                        r["PKTABLE_OWNER"], r["PKTABLE_NAME"], r["PKCOLUMN_NAME"]);
                }
            }
            return referencedTables;
        }
    }
}
