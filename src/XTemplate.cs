/*
 * Writes an .aspx page and a code-behind file for a table, named from the table name plus
 * WordGridAddEdit and WordDotAspx, with the language's extension added for the code-behind. The
 * constructor stores the settings, writes the page, and then writes either the C# or the VB
 * code-behind depending on _language. Each writer creates or overwrites its file with the contents
 * of a StringBuilder that receives no text, so both files come out empty.
 */
using System.Text;
using System.Data;
using System.IO;

namespace AspxFormsGen5
{
    class XTemplate
    {
        Table _table;
        Tables _selectedTables;
        DataTable _referencedTables;
        string _fileExtension;
        string _nameSpace;
        string _directory;
        Language _language;
        string __languageAbbreviation;

        internal XTemplate()
        {

        }

        /// <summary>
        /// All file writing happens during construction; the parameterless constructor writes
        /// nothing.
        /// </summary>
        internal XTemplate(Table table, Tables selectedTables, DataTable referencedTables, string fileExtension, string nameSpace, string directory, Language language, string languageAbbreviation)
        {
            _table = table;
            _selectedTables = selectedTables;
            _referencedTables = referencedTables;
            _fileExtension = fileExtension;
            _nameSpace = nameSpace;
            _directory = directory;
            _language = language;
            __languageAbbreviation = languageAbbreviation;

            GenerateWebForm();

            if (_language == Language.CSharp)
            {
                GenerateCodeCS();
            }
            else
            {
                GenerateCodeVB();
            }
        }

        void GenerateWebForm()
        {
            using (StreamWriter sw = new StreamWriter(_directory + _table.Name + MyConstants.WordGridAddEdit + MyConstants.WordDotAspx))
            {
                StringBuilder sb = new StringBuilder();

                sw.Write(sb.ToString());
            }
        }

        void GenerateCodeCS()
        {
            // The C# and VB writers target the same path, and only one of them runs per instance.
            using (StreamWriter sw = new StreamWriter(_directory + _table.Name + MyConstants.WordGridAddEdit + MyConstants.WordDotAspx + _fileExtension))
            {
                StringBuilder sb = new StringBuilder();

                sw.Write(sb.ToString());
            }
        }

        void GenerateCodeVB()
        {
            using (StreamWriter sw = new StreamWriter(_directory + _table.Name + MyConstants.WordGridAddEdit + MyConstants.WordDotAspx + _fileExtension))
            {
                StringBuilder sb = new StringBuilder();

                sw.Write(sb.ToString());
            }
        }
    }
}
