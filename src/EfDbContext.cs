using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes the Entity Framework Core context for all selected tables or views into the API
    /// project's EF folder. The file and class are named after the database (database "Shop" gives
    /// ShopContext), as the generated Home/Index page lists them, and the context connects with
    /// the server, database and login given on the form.
    /// </summary>
    internal class EfDbContext
    {
        private Tables _selectedTables;
        private DataTable _referencedTables;
        private const string _fileExtension = ".cs";
        private string _nameSpace;
        private string _directory;
        private bool _isUseStoredProcedure;
        private int _spPrefixSuffixIndex;
        private string _storedProcPrefix;
        private string _storedProcSuffix;
        private DatabaseObjectToGenerateFrom _generateFrom;
        private string _server;
        private string _database;
        private string _userName;
        private string _password;

        internal EfDbContext(Tables selectedTables, DataTable referencedTables, string nameSpace, string path,
            bool isUseStoredProcedure, int spPrefixSuffixIndex, string storedProcPrefix, string storedProcSuffix,
            DatabaseObjectToGenerateFrom generateFrom, string server, string database, string userName, string password)
        {
            _selectedTables = selectedTables;
            _referencedTables = referencedTables;
            _nameSpace = nameSpace;
            // The API directory comes without a trailing separator.
            _directory = path + MyConstants.DirectoryBackSlash + "EF" + MyConstants.DirectoryBackSlash;
            _isUseStoredProcedure = isUseStoredProcedure;
            _spPrefixSuffixIndex = spPrefixSuffixIndex;
            _storedProcPrefix = storedProcPrefix;
            _storedProcSuffix = storedProcSuffix;
            _generateFrom = generateFrom;
            _server = server;
            _database = database;
            _userName = userName;
            _password = password;
            Generate();
        }

        private void Generate()
        {
            string contextName = _database + "Context";

            // Built like the connection string the program itself uses, then written as a verbatim
            // string, where a quote is doubled.
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = _server;
            builder.InitialCatalog = _database;
            builder.UserID = _userName;
            builder.Password = _password;

            using (StreamWriter sw = new StreamWriter(_directory + contextName + _fileExtension))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("using System;");
                sb.AppendLine("using Microsoft.EntityFrameworkCore;");
                sb.AppendLine("");
                sb.AppendLine("namespace " + _nameSpace + ".EF");
                sb.AppendLine("{");
                sb.AppendLine("     /// <summary>");
                sb.AppendLine("     /// Entity Framework context for the " + _database + " database.  Do not make changes to this class,");
                sb.AppendLine("     /// it is overwritten when the code is generated again");
                sb.AppendLine("     /// </summary>");
                sb.AppendLine("     public partial class " + contextName + " : DbContext");
                sb.AppendLine("     {");

                foreach (Table table in _selectedTables)
                {
                    sb.AppendLine("         public virtual DbSet<" + table.Name + "> " + table.Name + " { get; set; }");
                }

                sb.AppendLine("");
                sb.AppendLine("         protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)");
                sb.AppendLine("         {");
                sb.AppendLine("             optionsBuilder.UseSqlServer(@\"" + builder.ConnectionString.Replace("\"", "\"\"") + "\");");
                sb.AppendLine("         }");
                sb.AppendLine("");
                sb.AppendLine("         protected override void OnModelCreating(ModelBuilder modelBuilder)");
                sb.AppendLine("         {");

                foreach (Table table in _selectedTables)
                {
                    WriteEntity(sb, table);
                }

                sb.AppendLine("         }");
                sb.AppendLine("     }");
                sb.AppendLine("}");
                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Maps one entity to its table or view: the key, the names that differ from the
        /// database's, and the columns the database fills, so that Entity Framework leaves them
        /// out of an insert (identity, getdate, newid) or out of every write (computed).
        /// </summary>
        private void WriteEntity(StringBuilder sb, Table table)
        {
            sb.AppendLine("             modelBuilder.Entity<" + table.Name + ">(entity =>");
            sb.AppendLine("             {");
            sb.AppendLine("                 entity.ToTable(\"" + table.NameOriginal + "\", \"" + table.OwnerOriginal + "\");");

            // Every entity needs a key. A view has none of its own, so its first column stands
            // in for one, as it does for sorting.
            StringBuilder keys = new StringBuilder();
            foreach (Column column in table.PrimaryKeyColumns)
            {
                keys.Append("e." + column.Name + ", ");
            }

            if (table.PrimaryKeyCount > 1)
            {
                sb.AppendLine("                 entity.HasKey(e => new { " + Functions.RemoveLastComma(keys.ToString()) + " });");
            }
            else if (table.PrimaryKeyCount == 1)
            {
                sb.AppendLine("                 entity.HasKey(e => " + Functions.RemoveLastComma(keys.ToString()) + ");");
            }
            else
            {
                sb.AppendLine("                 entity.HasKey(e => e." + table.Columns[0].Name + ");");
            }

            foreach (Column column in table.Columns)
            {
                StringBuilder property = new StringBuilder();

                if (column.Name != column.NameOriginal)
                {
                    property.Append(".HasColumnName(\"" + column.NameOriginal + "\")");
                }

                if (column.IsComputed)
                {
                    property.Append(".ValueGeneratedOnAddOrUpdate()");
                }
                else if (column.IsIdentity)
                {
                    property.Append(".ValueGeneratedOnAdd()");
                }
                else if (column.IsDateWithGetDate)
                {
                    property.Append(".HasDefaultValueSql(\"getdate()\")");
                }
                else if (column.IsUniqueIdWithNewId)
                {
                    property.Append(".HasDefaultValueSql(\"newid()\")");
                }

                if (property.Length > 0)
                {
                    sb.AppendLine("                 entity.Property(e => e." + column.Name + ")" + property + ";");
                }
            }

            sb.AppendLine("             });");
            sb.AppendLine("");
        }
    }
}
