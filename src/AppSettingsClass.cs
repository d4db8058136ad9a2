using System.Data.SqlClient;
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes AppSettings.cs for the classic data layer: the connection string to the database,
    /// built from the server, database and login given on the Database tab.
    /// </summary>
    internal class AppSettingsClass
    {
        private string _fullFileNamePath;
        private string _apiName;
        private string _server;
        private string _database;
        private string _userName;
        private string _password;

        internal AppSettingsClass(string fullFileNamePath, string apiName, string server, string database, string userName, string password)
        {
            _fullFileNamePath = fullFileNamePath;
            _apiName = apiName;
            _server = server;
            _database = database;
            _userName = userName;
            _password = password;
            Generate();
        }

        private void Generate()
        {
            // Built like the program's own connection string; the text goes into a verbatim string,
            // so only the quotes are doubled.
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = _server;
            builder.InitialCatalog = _database;
            builder.UserID = _userName;
            builder.Password = _password;

            using (StreamWriter sw = new StreamWriter(_fullFileNamePath))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("namespace " + _apiName);
                sb.AppendLine("{");
                sb.AppendLine("     /// <summary>");
                sb.AppendLine("     /// Settings the data layer reads");
                sb.AppendLine("     /// </summary>");
                sb.AppendLine("     public static class AppSettings");
                sb.AppendLine("     {");
                sb.AppendLine("         public static string ConnectionString");
                sb.AppendLine("         {");
                sb.AppendLine("             get { return @\"" + builder.ConnectionString.Replace("\"", "\"\"") + "\"; }");
                sb.AppendLine("         }");
                sb.AppendLine("     }");
                sb.AppendLine("}");
                sw.Write(sb.ToString());
            }
        }
    }
}
