/*
 * Holds the string constants that the generators join into output paths, class names and
 * namespaces. Directory values end with a backslash and go after a folder path; Word values are
 * appended to a table or project name, e.g. Orders plus WordModelBase gives OrdersModelBase.
 * Several names share the same text, such as DirectoryController and DirectoryApiController, so
 * editing one changes only the generators that use that name.
 */
namespace AspxFormsGen5
{
    /// <summary>
    /// Folder names and words used to build the generated file names, class names and
    /// namespaces. Every Directory value is relative to the folder it is added to and ends with
    /// a separator, so a file name can follow it directly.
    /// </summary>
    internal static class MyConstants
    {
        /// <summary>
        /// The extension for VB code files; the C# generators shown set .cs in their own fields.
        /// </summary>
        internal const string CodeFileExtensionVB = ".vb";
        /// <summary>
        /// The separator joined between a root folder given without a trailing backslash and a
        /// Directory value, e.g. root plus this plus Models\.
        /// </summary>
        internal const string DirectoryBackSlash = "\\";

        internal const string DirectoryApiController = "Controllers\\";
        internal const string DirectoryApiControllerBase = "Controllers\\Base\\";
        internal const string DirectoryBusinessObject = "BusinessObject\\";
        internal const string DirectoryBusinessObjectBase = "BusinessObject\\Base\\";
        internal const string DirectoryBusinessObjectCollection = "BusinessObjectCollection\\";
        internal const string DirectoryController = "Controllers\\";
        internal const string DirectoryControllerBase = "Controllers\\Base\\";
        internal const string DirectoryDataLayer = "DataLayer\\";
        internal const string DirectoryDataLayerBase = "DataLayer\\Base\\";
        /// <summary>
        /// The folder of the dynamic SQL classes, which ProjectFileClassicNet lists only when
        /// stored procedures are not used.
        /// </summary>
        internal const string DirectoryDynamicSQL = "SQL\\";
        internal const string DirectoryExamples = "Examples\\";
        /// <summary>
        /// The Fields folders have the same text as the Models folders, so Fields and Model files
        /// land side by side.
        /// </summary>
        internal const string DirectoryFields = "Models\\";
        internal const string DirectoryFieldsBase = "Models\\Base\\";
        internal const string DirectoryHelper = "Helper\\";
        internal const string DirectoryModel = "Models\\";
        internal const string DirectoryModelBase = "Models\\Base\\";
        internal const string DirectoryModels = "Models\\";
        internal const string DirectoryModelsBase = "Models\\Base\\";
        internal const string DirectoryView = "Views\\";
        internal const string DirectoryViewModel = "ViewModels\\";
        internal const string DirectoryViewModelBase = "ViewModels\\Base\\";
        internal const string DirectoryViewShared = "Views\\Shared\\";

        /// <summary>
        /// Appended to partial view names, e.g. MaskPartialView writes _MaskOrdersPartial.cshtml.
        /// </summary>
        internal const string PartialToken = "Partial";
        internal const string WordApi = "Api";
        internal const string WordAssemblyInfo = "AssemblyInfo";
        internal const string WordBase = "Base";
        internal const string WordBundleConfigDotJson = "bundleconfig.json";
        internal const string WordBusinessObject = "BusinessObject";
        internal const string WordController = "Controller";
        internal const string WordControllerBase = "ControllerBase";
        internal const string WordControllers = "Controllers";
        internal const string WordControllersDotBase = "Controllers.Base";
        internal const string WordCrudOperation = "CrudOperation";
        internal const string WordDataLayer = "DataLayer";
        internal const string WordDataLayerBase = "DataLayerBase";
        internal const string WordDbase = "Dbase";
        internal const string WordDotAspx = ".aspx";
        internal const string WordDotSln = ".sln";
        internal const string WordDropDownListData = "DropDownListData";
        internal const string WordExample = "Example";
        internal const string WordFields = "Fields";
        internal const string WordFieldsBase = "FieldsBase";
        /// <summary>
        /// Same text as WordModelsDotBase, so both name the one Models.Base namespace.
        /// </summary>
        internal const string WordFieldsDotBase = "Models.Base";
        internal const string WordFunctions = "Functions";
        internal const string WordGridAddEdit = "GridAddEdit";
        internal const string WordHomeController = "HomeController";
        internal const string WordIndex = "Index";
        /// <summary>
        /// The value is Collection, not List, so the name and the text it adds differ.
        /// </summary>
        internal const string WordList = "Collection";
        internal const string WordModel = "Model";
        internal const string WordModelBase = "ModelBase";
        internal const string WordModels = "Models";
        /// <summary>
        /// ModelBase writes this namespace and Model imports it, so both follow this single value.
        /// </summary>
        internal const string WordModelsDotBase = "Models.Base";
        internal const string WordSQL = "Sql";
        internal const string WordTotal = "Total";
        /// <summary>
        /// Lower case with a leading underscore, unlike WordTotal, which ModelBase appends to
        /// property names.
        /// </summary>
        internal const string WordUnderScoreTotal = "_total";
        internal const string WordViewModel = "ViewModel";
        internal const string WordViewModelBase = "ViewModelBase";
        internal const string WordViewModels = "ViewModels";
        internal const string WordViewModelsDotBase = "ViewModels.Base";
        internal const string WordWeb = "Web";
    }
}
