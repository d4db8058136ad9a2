/*
 * Writes one Visual Basic source file, at the given path, that defines a shared data-access helper
 * class. The helper has functions to open a SQL Server connection, to build stored-procedure or
 * text commands, and to fill a DataSet from a command. All the work happens inside the
 * constructor: it stores the settings in fields and then calls Generate, which reads them, builds
 * the text in a StringBuilder and writes it in one go. The connection details become literal text
 * in the generated code, so the output must be regenerated whenever they change.
 */
using System;
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Holds the generation settings only for the constructor's single Generate call; the class
    /// exposes nothing else to use afterwards.
    /// </summary>
    sealed class DbaseFileVB
    {
        private string _nameSpace;
        private string _fullFileNamePath;
        private string _server;
        private string _database;
        private string _username;
        private string _password;
        private ApplicationType _appType;
        private string _websiteName;

        /// <summary>
        /// Writes nothing: no field is set and Generate is not called, so no file is produced on
        /// this path.
        /// </summary>
        internal DbaseFileVB()
        { }

        /// <summary>
        /// Storing the arguments and generating happen together, so constructing this object
        /// creates or overwrites the file. websiteName is trimmed, so it must not be null; the
        /// default empty string trims to empty.
        /// </summary>
        internal DbaseFileVB(string fullFileNamePath, string nameSpace, string server,
            string database, string username, string password, ApplicationType appType = ApplicationType.ASPNET, string websiteName = "")
        {
            _fullFileNamePath = fullFileNamePath;
            _nameSpace = nameSpace;
            _server = server;
            _database = database;
            _username = username;
            _password = password;
            _appType = appType;
            _websiteName = websiteName.Trim();
            Generate();
        }

        private void Generate()
        {
            // A StreamWriter given only a path creates the file or truncates an existing one, so
            // earlier edits to the output are lost. The using block closes the file even if
            // building the text throws.
            using (StreamWriter sw = new StreamWriter(_fullFileNamePath))
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("Imports System");
                sb.AppendLine("Imports System.Data");
                sb.AppendLine("Imports System.Data.SqlClient");
                sb.AppendLine("");
                // Both MVC application types get a namespace made only of the data-layer word.
                // Every other type, including the default ASPNET, puts the supplied namespace and
                // a dot in front; for example, nameSpace "Shop" gives "Shop." followed by the
                // data-layer word.
                if (_appType == ApplicationType.ASPNETMVC || _appType == ApplicationType.ASPNETMVC5)
                {
                    sb.AppendLine("Namespace " + MyConstants.WordDataLayer); // no name space for mvc files.
                }
                else
                {
                    sb.AppendLine("Namespace " + _nameSpace + "." + MyConstants.WordDataLayer);
                }
                sb.AppendLine("     Friend NotInheritable Class " + MyConstants.WordDbase);
                // The generated class has a private constructor and only Shared members, so
                // callers use it without creating an instance.
                sb.AppendLine("         Private Sub New()");
                sb.AppendLine("         End Sub");
                sb.AppendLine("");
                sb.AppendLine("         Friend Shared Function GetConnection() As SqlConnection");
                // The four values go into the quoted VB literal as they are, with no escaping; for
                // example, server "db1" and database "Sales" produce Data Source=db1;Initial
                // Catalog=Sales; followed by the credentials.
                sb.AppendLine("             Dim connectionString As String = \"Data Source=" + _server + ";Initial Catalog=" + _database +
                    ";User ID=" + _username + ";Password=" + _password + "\"");
                sb.AppendLine("             Dim connection As New SqlConnection(connectionString)");
                // The generated GetConnection opens the connection before returning it, so callers
                // get a live connection and must close it themselves.
                sb.AppendLine("             connection.Open()");
                sb.AppendLine("             Return connection");
                sb.AppendLine("         End Function");
                sb.AppendLine("");
                // The two generated GetCommand overloads differ by argument order: (name,
                // connection) sets StoredProcedure, and (connection, sql) sets Text.
                sb.AppendLine("         Friend Shared Function GetCommand(storedProcedureName As String, connection As SqlConnection) As SqlCommand");
                sb.AppendLine("             Dim command As New SqlCommand(storedProcedureName, connection)");
                sb.AppendLine("             command.CommandType = CommandType.StoredProcedure");
                sb.AppendLine("             Return command");
                sb.AppendLine("         End Function");
                sb.AppendLine("");
                sb.AppendLine("         Friend Shared Function GetCommand(connection As SqlConnection, sql As String) As SqlCommand");
                sb.AppendLine("             Dim command As New SqlCommand(sql, connection)");
                sb.AppendLine("             command.CommandType = CommandType.Text");
                sb.AppendLine("             Return command");
                sb.AppendLine("         End Function");
                sb.AppendLine("");
                sb.AppendLine("         Friend Shared Function GetDbaseDataSet(command As SqlCommand) As DataSet");
                sb.AppendLine("             Dim adapter As New SqlDataAdapter(command)");
                sb.AppendLine("             Dim dataset As DataSet = DirectCast(Activator.CreateInstance(GetType(DataSet)), DataSet)");
                sb.AppendLine("             adapter.Fill(dataset)");
                // The generated code disposes the adapter after Fill but leaves the command and
                // its connection to the caller.
                sb.AppendLine("             adapter.Dispose()");
                sb.AppendLine("             Return dataset");
                sb.AppendLine("         End Function");
                sb.AppendLine("     End Class");
                sb.AppendLine("End Namespace");

                // The text is written in a single call, only after it has been fully built.
                sw.Write(sb.ToString());
            }
        }
    }
}
