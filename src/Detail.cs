/*
 * Writes a read-only record-detail web form for one database table: an .aspx markup file and a C#
 * or VB code-behind file. All the work happens in the constructor. It stores the settings, picks
 * the master-page and placeholder names, and resolves the row styles. It then calls
 * GenerateWebForm before either code-behind writer, because GenerateWebForm sets _fileName and
 * _fileNameOnly, which the code-behind writers reuse for the file path, the class name and the
 * CodeFile/Inherits link. The markup declares a label per column and a HlnkBack link, and the
 * generated Page_Load loads the record through the business object's SelectByPrimaryKey and fills
 * those controls.
 */
using System;
using System.Data;
using System.Text;
using System.IO;
using System.Collections.Generic;


namespace AspxFormsGen5
{
	class Detail
	{
		/// <summary>
		/// The table being rendered; its name, columns and primary-key columns drive every emitted
		/// file name, control ID and variable.
		/// </summary>
		private Table _table;
		private Tables _selectedTables;
		private DataTable _referencedTables;
		/// <summary>
		/// Appended directly after ".aspx" with no separator to form the code-behind path and the
		/// CodeFile attribute.
		/// </summary>
		private string _fileExtension;
		private string _nameSpace;
		private string _directory;
		private Language _language;
		private string _languageAbbreviation;
		private GridViewStyle _gridViewStyle;
		/// <summary>
		/// Inline style attribute text set by GetTrStyle; ViewRecord alternates between this and
		/// _trAlternateStyle on successive rows.
		/// </summary>
		private string _trStyle;
		private string _trAlternateStyle;
		/// <summary>
		/// When true, names are the table name plus MyConstants.WordWeb; otherwise the configured
		/// record-details prefix goes in front of the table name.
		/// </summary>
		private bool _isOrganizeGeneratedWebForms;
		/// <summary>
		/// Full .aspx path set by GenerateWebForm; the code-behind writers append _fileExtension to
		/// it for their own output path.
		/// </summary>
		private string _fileName;
		/// <summary>
		/// Name without directory or extension; it is also used as the generated page class name.
		/// </summary>
		private string _fileNameOnly;
		private OrganizeWebForm _organizeWebForm;
		private ApplicationType _appType;
		private string _masterPageName;
		private string _headContentPlaceHolderName;
		private string _mainContentPlaceHolderName;
		private bool _isUseFriendlyUrls;

		/// <summary>
		/// Creates an instance without writing any files; every field stays unset, so ViewRecord
		/// called on it emits rows with empty style text.
		/// </summary>
		internal Detail() {}

		/// <summary>
		/// Generation runs entirely inside the constructor, so constructing an instance writes two
		/// files, and any existing files at those paths are overwritten by StreamWriter.
		/// </summary>
		internal Detail(Table table, Tables selectedTables, DataTable referencedTables, string fileExtension, string nameSpace, Language language, string languageAbbreviation, string path, GridViewStyle gridViewStyle, bool isOrganizeGeneratedWebForms, OrganizeWebForm organizeWebForm, ApplicationType appType, bool isUseFriendlyUrls = false)
		{
			_table = table;
			_selectedTables = selectedTables;
			_referencedTables = referencedTables;
			_fileExtension = fileExtension;
			_nameSpace = nameSpace;
			// A backslash is appended unconditionally, so a path that already ends in one yields a
			// doubled separator.
			_directory = path + "\\";
			_language = language;
			_languageAbbreviation = languageAbbreviation;
			_gridViewStyle = gridViewStyle;
			_isOrganizeGeneratedWebForms = isOrganizeGeneratedWebForms;
			_organizeWebForm = organizeWebForm;
			_appType = appType;
			_masterPageName = "MasterPage";
			_headContentPlaceHolderName = "head";
			_mainContentPlaceHolderName = "ContentPlaceHolder1";
			_isUseFriendlyUrls = isUseFriendlyUrls;

			// ASP.NET 4.5 projects use the Site master and HeadContent/MainContent placeholders;
			// every other application type keeps the defaults assigned just above.
			if (_appType == ApplicationType.ASPNET45)
			{
				_masterPageName = "Site";
				_headContentPlaceHolderName = "HeadContent";
				_mainContentPlaceHolderName = "MainContent";
			}

			// Must run before GenerateWebForm, because ViewRecord reads _trStyle and
			// _trAlternateStyle while building the rows.
			GetTrStyle();

			#region call procs

			// Must run first: it sets _fileName and _fileNameOnly, which both code-behind
			// generators read.
			GenerateWebForm();

			// Any language value other than CSharp produces the VB code-behind.
			if (_language == Language.CSharp)
			{
				GenerateCodeCS();
			}
			else
			{
				GenerateCodeVB();
			}

			#endregion
		}

		private void GenerateWebForm()
		{
			if (_isOrganizeGeneratedWebForms)
			{
				_fileName = _directory + _table.Name + MyConstants.WordWeb + MyConstants.WordDotAspx;
				_fileNameOnly = _table.Name + MyConstants.WordWeb;
			}
			else
			{
				// Example: prefix "Details" and table "Orders" give _fileNameOnly "DetailsOrders"
				// and a file named DetailsOrders plus the .aspx constant inside _directory.
				string prefix = _organizeWebForm.PrefixForCheckedWebFormRecordDetails;
				_fileName = _directory + prefix + _table.Name + MyConstants.WordDotAspx;
				_fileNameOnly = prefix + _table.Name;
			}
			
			// The whole page is assembled in a StringBuilder and written in one call; StreamWriter
			// on a path creates or truncates the file.
			using (StreamWriter sw = new StreamWriter(_fileName))
			{
				StringBuilder sb = new StringBuilder();
				// CodeFile is name + .aspx + extension and Inherits is namespace.name, which
				// matches the partial class the code-behind writers emit under the same namespace.
				sb.AppendLine("<%@ Page Title=\"" + _table.Name + "\" Language=\"" + _languageAbbreviation + "\" MasterPageFile=\"~/" + _masterPageName + ".master\" AutoEventWireup=\"true\" CodeFile=\"" + _fileNameOnly + MyConstants.WordDotAspx + _fileExtension + "\" Inherits=\"" + _nameSpace + "." + _fileNameOnly + "\" %>");
				
				sb.AppendLine("");

				// The head placeholder is written empty; only the main placeholder receives
				// content.
				sb.AppendLine("<asp:Content ID=\"Content1\" ContentPlaceHolderID=\"" + _headContentPlaceHolderName + "\" Runat=\"Server\">");

				sb.AppendLine("");

				sb.AppendLine("</asp:Content>");

				sb.AppendLine("");
				 
				sb.AppendLine("<asp:Content ID=\"Content2\" ContentPlaceHolderID=\"" + _mainContentPlaceHolderName + "\" Runat=\"Server\">");
					
				// Writes the heading, the label table and the back link inside the main content
				// placeholder.
				ViewRecord(sb, _table, _selectedTables, AppendAddEditRecordType.AddEdit);

				sb.AppendLine("</asp:Content>");

				sw.Write(sb.ToString());
			}
		}

		private void GenerateCodeCS()
		{
			// For example, "C:\Out\DetailsOrders.aspx" with extension ".cs" becomes
			// "C:\Out\DetailsOrders.aspx.cs", the path the page directive's CodeFile points to.
			string fileName = _fileName + _fileExtension;
			string fileNameOnly = _fileNameOnly;

			using (StreamWriter sw = new StreamWriter(fileName))
			{
				StringBuilder sb = new StringBuilder();

				sb.AppendLine("using System;");
				sb.AppendLine("using System.Web.UI;");
				sb.AppendLine("using " + this._nameSpace + ".BusinessObject;");
				sb.AppendLine("using System.Web.Services;");
				// These imports are added only with friendly URLs, because only then does
				// AppendDetails emit IList<string> and Request.GetFriendlyUrlSegments.
				if (_isUseFriendlyUrls) {
					sb.AppendLine("using System.Collections.Generic;");
					sb.AppendLine("using Microsoft.AspNet.FriendlyUrls;");
				}

				sb.AppendLine("");

				sb.AppendLine("namespace " + this._nameSpace);

				sb.AppendLine("{");

                // The class name equals _fileNameOnly so the Inherits attribute in the markup
                // resolves to it.
                sb.AppendLine("    public partial class " + fileNameOnly + " : System.Web.UI.Page");

				sb.AppendLine("    {");

				AppendDetails(sb);
				
				sb.AppendLine("    }");

				sb.AppendLine("}");

				sw.Write(sb.ToString());
			}
		}

		/// <summary>
		/// The VB page has no friendly-URL branch, and its Page_Load is wired with Handles Me.Load
		/// rather than by name.
		/// </summary>
		private void GenerateCodeVB()
		{
			string fileName = _fileName + _fileExtension;
			string fileNameOnly = _fileNameOnly;

			using (StreamWriter sw = new StreamWriter(fileName))
			{
				StringBuilder sb = new StringBuilder();

				sb.AppendLine("Imports System");
				sb.AppendLine("Imports System.Web.UI");
				sb.AppendLine("Imports " + this._nameSpace + ".BusinessObject");
				sb.AppendLine("Imports System.Web.Services");
				sb.AppendLine("");

				sb.AppendLine("Namespace " + this._nameSpace);

				sb.AppendLine("    Partial Public Class " + fileNameOnly);

				sb.AppendLine("        Inherits System.Web.UI.Page");
				sb.AppendLine("");

				AppendDetailsVB(sb);

				sb.AppendLine("    End Class");

				sb.AppendLine("End Namespace");

				sw.Write(sb.ToString());
			}
		}

		/// <summary>
		/// Generate the .aspx html text for viewing a record's details
		/// </summary>
		internal void ViewRecord(StringBuilder sb, Table table, Tables selectedTables, AppendAddEditRecordType appendAddEditRecordType)
		{
			// Rows start with _trStyle and then alternate; for example, three columns produce
			// normal, alternate and normal rows.
			bool isAlternate = false;

			sb.AppendLine("    <h3 id=\"h3AddEditRecord\" class=\"ui-widget-header\"><asp:Label ID=\"LblDetailsTitle\" Text=\"" + table.Name + " Details\" runat=\"server\" /></h3>");

			sb.AppendLine("    <table class=\"gridviewGridLines\" cellspacing=\"0\" cellpadding=\"6\" rules=\"all\" border=\"1\" style=\"color: Black; border-collapse: collapse;\">");
					
			foreach (Column column in table.Columns)
			{
				if (isAlternate)
				{
					sb.AppendLine("	    <tr " + _trAlternateStyle + ">");
					isAlternate = false;
				}
				else
				{
					sb.AppendLine("	    <tr " + _trStyle + ">");
					isAlternate = true;
				}
				sb.AppendLine("		    <td><b>" + column.NameWithSpaces + ":</b>&nbsp;</td>");
				// Each label ID is "Lbl" followed by the raw column name, which gives one label
				// per column in table.Columns order.
				sb.AppendLine("		    <td><asp:Label ID=\"Lbl" + column.Name + "\" runat=\"server\" /></td>");

				sb.AppendLine("	    </tr>");
			}

			sb.AppendLine("    </table> ");
			sb.AppendLine("    <br /><br />");
			// No NavigateUrl is set here; the generated Page_Load assigns it from the referrer
			// when one exists.
			sb.AppendLine("    <asp:HyperLink ID=\"HlnkBack\" Text=\"<-- Go Back\" runat=\"server\" />");
			
		}

		/// <summary>
		/// Maps the chosen grid style to a normal and an alternate row style; any value not listed
		/// falls to the default, whose pair matches Professional.
		/// </summary>
		private void GetTrStyle()
		{
			switch (_gridViewStyle) 
			{
                case GridViewStyle.Slate:
                    _trStyle = "style=\"color:#4A3C8C; background-color:#E7E7FF;\"";
                    _trAlternateStyle = "style=\"color:#4A3C8C; background-color:#F7F7F7;\"";
                    break;
                case GridViewStyle.Colorful:
                    _trStyle = "style=\"color: #333333; background-color: #FFFBD6;\"";
                    _trAlternateStyle = "style=\"color: #333333; background-color: White;\"";
                    break;
                case GridViewStyle.Classic:
                    _trStyle = "style=\"background-color: #EFF3FB;\"";
                    _trAlternateStyle = "style=\"background-color: White;\"";
                    break;
                case GridViewStyle.Simple:
                    _trStyle = "style=\"background-color: #E3EAEB;\"";
                    _trAlternateStyle = "style=\"background-color: White;\"";
                    break;
                case GridViewStyle.Professional:
                    _trStyle = "style=\"color: #333333; background-color: #F7F6F3;\"";
                    _trAlternateStyle = "style=\"color: #284775; background-color: White;\"";
                    break;
                case GridViewStyle.Autumn:
                    _trStyle = "style=\"color: #330099; background-color: White;\"";
                    _trAlternateStyle = "style=\"color: #330099; background-color: White;\"";
                    break;
                case GridViewStyle.Oceanica:
                    _trStyle = "style=\"color: #003399; background-color: White;\"";
                    _trAlternateStyle = "style=\"color: #003399; background-color: White;\"";
                    break;
                case GridViewStyle.BrownSugar:
                    _trStyle = "style=\"color: #8C4510; background-color: #FFF7E7;\"";
                    _trAlternateStyle = "style=\"color: #8C4510; background-color: #FFF7E7;\"";
                    break;
                case GridViewStyle.SandAndSky:
                    _trStyle = "style=\"background-color: LightGoldenrodYellow;\"";
                    _trAlternateStyle = "style=\"background-color: PaleGoldenrod;\"";
                    break;
                case GridViewStyle.RainyDay:
                    _trStyle = "style=\"background-color: #EEEEEE;\"";
                    _trAlternateStyle = "style=\"background-color: #DCDCDC;\"";
                    break;
                case GridViewStyle.SnowPine:
                    _trStyle = "style=\"color: #000066;\"";
                    _trAlternateStyle = "style=\"color: #000066;\"";
                    break;
                case GridViewStyle.LilacsInMist:
                    _trStyle = "style=\"background-color: #DEDFDE;\"";
                    _trAlternateStyle = "style=\"background-color: #DEDFDE;\"";
                    break;
                case GridViewStyle.BlackAndBlue:
                    _trStyle = "style=\"background-color: White;\"";
                    _trAlternateStyle = "style=\"background-color: #CCCCCC;\"";
                    break;
                case GridViewStyle.CloverField:
                    _trStyle = "style=\"color: #333333; background-color: White;\"";
                    _trAlternateStyle = "style=\"color: #333333; background-color: White;\"";
                    break;
                case GridViewStyle.AppleOrchard:
                    _trStyle = "style=\"background-color: White;\"";
                    _trAlternateStyle = "style=\"background-color: White;\"";
                    break;
                case GridViewStyle.Mocha:
                    _trStyle = "style=\"background-color: #F7F7DE;\"";
                    _trAlternateStyle = "style=\"background-color: White;\"";
                    break;
                default:
					_trStyle = "style=\"color: #333333; background-color: #F7F6F3;\"";
					_trAlternateStyle = "style=\"color: #284775; background-color: White;\"";
					break;
			}
		}

		#region AppendDetails

		/// <summary>
		/// Emits the C# Page_Load. It runs only on the first request, not on postbacks. It reads
		/// the key values from the query and form collection or from friendly-URL segments, loads
		/// the record, and fills the labels.
		/// </summary>
		private void AppendDetails(StringBuilder sb)
		{
			int index = 0;
			string prim = string.Empty;

			sb.AppendLine("        protected void Page_Load(object sender, EventArgs e)");

			sb.AppendLine("        {");

			sb.AppendLine("            if (!IsPostBack)");

			sb.AppendLine("            {");

			sb.AppendLine("                if (Request.UrlReferrer != null)");

			sb.AppendLine("                {");

			// With friendly URLs, ".aspx" is stripped from the referrer so the back link uses the
			// extensionless form.
			if (_isUseFriendlyUrls)
			{
				sb.AppendLine("                    string referrer = Request.UrlReferrer.OriginalString.Replace(\".aspx\", \"\");");
			}
			else
			{
				sb.AppendLine("                    string referrer = Request.UrlReferrer.OriginalString;");
			}
			
			sb.AppendLine("                    HlnkBack.NavigateUrl = referrer;");

			sb.AppendLine("                }");

			sb.AppendLine("");

			if (_isUseFriendlyUrls)
			{
				sb.AppendLine("                IList<string> queryStrings = Request.GetFriendlyUrlSegments();");
			}
			else
			{
			
				sb.AppendLine("                // retrieve id(s) to view");
				// Each key is read by its lower-cased column name, and prim gathers one emptiness
				// check per key. For example, keys whose camel names are orderId and lineNo give
				// "!String.IsNullOrEmpty(orderId) && !String.IsNullOrEmpty(lineNo)".
				foreach (Column column in _table.PrimaryKeyColumns)
				{
					 
					index++;
					// With a single key, prim is simply replaced by that key's check; the index
					// test below handles the " && " joins for composite keys.
					if (_table.PrimaryKeyCount == 1)
					{
						sb.AppendLine("                string " + column.NameCamelStyle + " = (string)Request[\"" + column.Name.ToLower() + "\"];");
						prim = "!String.IsNullOrEmpty(" + column.NameCamelStyle + ")";
					}
					else
					{
						sb.AppendLine("                string " + column.NameCamelStyle + " = (string)Request[\"" + column.Name.ToLower() + "\"];");
						if (index > 1)
						{
							prim = prim + " && ";
						}
						prim = prim + "!String.IsNullOrEmpty(" + column.NameCamelStyle + ")";

					}

				}
			}

			sb.AppendLine("");

			if (_isUseFriendlyUrls)
			{
				// The record is loaded only when the segment count equals the key count exactly;
				// for example, a two-column key needs exactly two URL segments.
				sb.AppendLine("                if (queryStrings.Count == " + _table.PrimaryKeyCount + ")");
			}
			else
			{
				sb.AppendLine("                if (" + prim + ")");
			}

			sb.AppendLine("                {");

			if (_isUseFriendlyUrls)
			{
				index = 0;
				sb.AppendLine("                    // retrieve id(s) to view");
				foreach (Column column in _table.PrimaryKeyColumns)
				{
					// Segments are mapped to keys by position in PrimaryKeyColumns order, so URL
					// segment order must follow key column order.
					sb.AppendLine("                    string " + column.NameCamelStyle + " = queryStrings[" + index + "];");
					index = index + 1;
				}
				
				sb.AppendLine("");
			}

			// Key arguments come from Functions.GetCommaDelimitedPrimaryKeyVariablesWithConvert
			// over the same key columns. The lookup sits inside the emptiness or segment-count
			// guard, so it never runs with missing ids.
			sb.AppendLine("                    " + _table.Name + " " + _table.VariableObjName + " = " + _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeyVariablesWithConvert(_table, Language.CSharp, true) + ");");
			 

			sb.AppendLine("");

			sb.AppendLine("                    if (" + _table.VariableObjName + " != null)");

			sb.AppendLine("                    {");

			// Non-nullable columns and string columns are assigned directly. The second loop wraps
			// non-string nullable columns in a null check, so those assignments are emitted after
			// all the others regardless of column order.
			foreach (Column column in _table.Columns)
			{
				if (!column.IsNullable || column.SystemTypeNative.ToLower().Equals("string"))
				{
					sb.AppendLine("                        " + column.WebControlFieldAssignmentLabelReverse);
				}
			}

			 
			// deal with nullable fields
			foreach (Column column in _table.Columns)
			{
				if (column.IsNullable && !column.SystemTypeNative.ToLower().Equals("string"))
				{
					sb.AppendLine("");
					sb.AppendLine("                        if(" + _table.VariableObjName + "." + column.Name + " != null)");
					sb.AppendLine("                            " + column.WebControlFieldAssignmentLabelReverse);

				}
			}
			

			sb.AppendLine("                    }");

			sb.AppendLine("                }");

			sb.AppendLine("            }");

			sb.AppendLine("        }");

			sb.AppendLine("");
		}

		#endregion AppendDetails

		#region AppendDetailsVB

		/// <summary>
		/// Emits the VB Page_Load with the same flow as the C# version. Key variable names come
		/// from Functions.GetVariableNameForVB, given the camel name and the table name, and the
		/// same names are reused in prim.
		/// </summary>
		private void AppendDetailsVB(StringBuilder sb)
		{
			int index = 0;
			string prim = string.Empty;

			sb.AppendLine("        Protected Sub Page_Load(ByVal sender As Object, ByVal e As System.EventArgs) Handles Me.Load");

			sb.AppendLine("            If Not IsPostBack Then");

			sb.AppendLine("                If Request.UrlReferrer IsNot Nothing Then");

			sb.AppendLine("                    Dim referrer As String = Request.UrlReferrer.OriginalString");

			sb.AppendLine("                    HlnkBack.NavigateUrl = referrer");

			sb.AppendLine("                End If");

			sb.AppendLine("");

			sb.AppendLine("                ' retrieve id(s) to view");
			 
			foreach (Column column in _table.PrimaryKeyColumns)
			{
				index++;
				string varName = Functions.GetVariableNameForVB(column.NameCamelStyle, _table.Name);

				if (_table.PrimaryKeyCount == 1)
				{
					sb.AppendLine("                Dim " + varName + " As String = Request(\"" + column.Name.ToLower() + "\")");
					prim = "Not String.IsNullOrEmpty(" + varName + ")";
				}
				else
				{
					sb.AppendLine("                Dim " + varName + " As String = Request(\"" + column.Name.ToLower() + "\")");
					if (index > 1)
					{
						prim = prim + " And ";
					}
					prim = prim + "Not String.IsNullOrEmpty(" + varName + ")";
				}
			}
			

			sb.AppendLine("");

			// The checks are joined with And, so every IsNullOrEmpty test is evaluated; the record
			// lookup happens only when all keys are non-empty.
			sb.AppendLine("                If " + prim + " Then");

			sb.AppendLine("                    Dim " + _table.VariableObjName + " As " + _table.Name + " = " + _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeyVariablesWithConvert(_table, Language.VB, true) + ")");


			sb.AppendLine("");

			sb.AppendLine("                    If " + _table.VariableObjName + " IsNot Nothing Then");

			foreach (Column column in _table.Columns)
			{
				if (!column.IsNullable || column.SystemTypeNative.ToLower().Equals("string"))
				{
					sb.AppendLine("                        " + column.WebControlFieldAssignmentLabelReverse);
				}
			}

			 
			// deal with nullable fields
			foreach (Column column in _table.Columns)
			{
				// Non-string nullable columns get an If ... IsNot Nothing ... End If block, so a
				// missing value leaves its label unset.
				if (column.IsNullable && !column.SystemTypeNative.ToLower().Equals("string"))
				{
					sb.AppendLine("");
					sb.AppendLine("                        If " + _table.VariableObjName + "." + column.Name + " IsNot Nothing Then");
					sb.AppendLine("                            " + column.WebControlFieldAssignmentLabelReverse);
					sb.AppendLine("                        End If");
				}
			}
			

			sb.AppendLine("                    End If");

			sb.AppendLine("                End If");

			sb.AppendLine("            End If");

			sb.AppendLine("        End Sub");

			sb.AppendLine("");

		}

		#endregion AppendDetailsVB
    }
}
