/*
 * Writes the derived VB view-model class for one table, which inherits from the base class
 * generated by ViewModelBaseVB. The file is created only when it does not exist yet, so code added
 * to it by hand survives later runs, while the base class is regenerated.
 */
using System;
using System.Text;
using System.IO;

namespace AspxFormsGen5
{
	class ViewModelVB
	{
		Table _table;
		string _fileExtension = MyConstants.CodeFileExtensionVB;
		string _directory;
		string _websiteName;

		internal ViewModelVB(Table table, string path, string websiteName)
		{
			_table = table;
			_directory = path + MyConstants.DirectoryViewModel;
			_websiteName = websiteName.Trim();
			Generate();
		}

		private void Generate()
		{
			string file = _directory + _table.Name + MyConstants.WordViewModel + _fileExtension;
			// If the file already exists, nothing is written, even when the table's columns have
			// changed.
			if (!File.Exists(file))
			{
				using (StreamWriter sw = new StreamWriter(file))
				{
					StringBuilder sb = new StringBuilder();
					sb.AppendLine("Imports System");
					sb.AppendLine("Imports " + _websiteName + "." + MyConstants.WordViewModelsDotBase);
					sb.AppendLine("");
					sb.AppendLine("Namespace " + MyConstants.WordViewModels);
					sb.AppendLine("");
					sb.AppendLine("     ''' <summary>");
					sb.AppendLine("     ''' This file will not be overwritten.  You can put");
					sb.AppendLine("     ''' additional " + _table.Name + " View Model code in this class.");
					sb.AppendLine("     ''' </summary>");
					sb.AppendLine("     Public Class " + _table.Name + MyConstants.WordViewModel + "");
					// The Inherits name must equal the class declared by ViewModelBaseVB. It
					// resolves through the Imports of website + "." + WordViewModelsDotBase above.
					sb.AppendLine("         Inherits " + _table.Name + MyConstants.WordViewModelBase + "");
					sb.AppendLine("     End Class");
					sb.AppendLine("End Namespace");
					sw.Write(sb.ToString());
				}
			}
		}
	}
}
