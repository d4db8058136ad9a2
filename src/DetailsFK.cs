/*
 * Declares the named option sets, as enums, and one single-method interface that other code in the
 * namespace can share; nothing here holds state or runs logic. No member sets an explicit value,
 * so each member takes its position counting from zero, and default(T) of each enum is its first
 * member.
 */
namespace AspxFormsGen5
{
	/// <summary>
	/// Add is 0, Update is 1 and Unbound is 2, so a member inserted ahead of Unbound changes
	/// Unbound's numeric value.
	/// </summary>
	internal enum AddOrUpdateType
	{
		/// <summary>Record is being added.</summary>
		Add,
		/// <summary>Record is being updated.</summary>
		Update,
		Unbound
	}

	/// <summary>
	/// None comes first, so an unset field of this type reads as None.
	/// </summary>
	internal enum AppendAddEditRecordContentType
	{
		None,
		AddEditGridView,
		AddEditPartialView,
		Details,
		Unbound
	}

	internal enum AppendAddEditRecordType
	{
		AddEdit,
		GridView
	}

	internal enum ApplicationType
	{
		ASPNET,
		ASPNET45,
		ASPCORE10,
		ASPNETMVC,
		ASPNETMVC5,
		WINFORMS
	}

	internal enum ApplicationVersion
	{
		Express,
		ProfessionalPlus,
		Standard,
		BusinessObjectAndDataLayerOnly,
		FRAMEWORK_AND_SQL,
		Core,
		TwoPointZero
	}

	internal enum BusinessObjectBaseType
	{
		BusinessObjectBase,
		MethodsForApiControllerBase
	}

	internal enum CodeToGenerateType
	{
		DataLayerBase,
		DataLayer,
		BusinessObjectBase,
		BusinessObject,
		BusinessObjectCollection,
		CodeExample,
		StoredProcedure,
		DynamicSql,
		Helper,
		Models,
		ModelsBase,
		DomainHelper
	}

	internal enum ControllerBaseType
	{
		ControllerBase,
		ApiControllerBase
	}

	/// <summary>
	/// None is the last member (4), so default(CrudOperation) is Select rather than None.
	/// </summary>
	internal enum CrudOperation
	{
		Select,
		Insert,
		Update,
		Delete,
		None
	}

	/// <summary>
	/// An unset value of this type reads as Tables (0), not Nothing (2).
	/// </summary>
	internal enum DatabaseObjectToGenerateFrom
	{
		Tables,
		Views,
		Nothing,
		SkipAndTake
	}

	internal enum DotNetType
	{
		Core,
		Classic
	}

	internal enum GridViewStyle
	{
		Slate,
		Colorful,
		Classic,
		Simple,
		Professional,
		Autumn,
		Oceanica,
		BrownSugar,
		SandAndSky,
		RainyDay,
		SnowPine,
		LilacsInMist,
		BlackAndBlue,
		CloverField,
		AppleOrchard,
		Mocha
	}

	internal enum GridViewType
	{
		Redirect,
		AddEdit,
		ReadOnly,
		MoreInfoOnly,
		Totals,
		FilterBy,
		Grouping,
		NotAGridView,
		Inline,
		Search,
		Select
	}

	/// <summary>
	/// Implementers get one string and return a yes-or-no answer; the interface carries no keyword
	/// list of its own.
	/// </summary>
	public interface IKeywords
	{
		bool IsThisVariableAKeyword(string variable);
	}

	internal enum JQueryUITheme
	{
		BlackTie,
		Blitzer,
		Cupertino,
		DarkHive,
		DotLuv,
		Eggplant,
		ExciteBike,
		HotSneaks,
		Humanity,
		LeFrog,
		MintChoc,
		Overcast,
		PepperGrinder,
		Redmond,
		Smoothness,
		SouthStreet,
		Start,
		Sunny,
		SwankyPurse,
		Trontastic,
		UIDarkness,
		UILightness,
		Vader
	}

	internal enum Language
	{
		CSharp,
		VB
	}

	internal enum MVCGridViewPart
	{
		Code,
		JavaScript,
		JavaScriptVariablesAndScript,
		JavaScriptInsideDollarFunctionHeader,
		ColNames,
		AdditionalColumns,
		AdditionalProperties,
		BodyBeforeGrid,
		BodyAfterGrid
	}

	internal enum MVCGridViewType
	{
		ReadOnly,
		Redirect,
		AddEdit,
		Foreach,
		MoreInfoOnly,
		Totals,
		Search,
		ScrollLoad,
		Inline,
		CRUD,
		GroupedBy,
		GroupedByWithTotals,
		ToolTip,
		MasterDetailGrid,
		MasterDetailSubGrid,
		RelatedField,
		/// <summary>
		/// The trailing comma after None is legal C# and adds no member.
		/// </summary>
		None,
	}

	internal enum ModelBaseType
	{
		ModelBase,
		FieldsBase
	}

	internal enum ProjectFileType
	{
		WebApp,
		BusinessAndDataAPI,
		WebAPI,
	}

	internal enum RelatedTablePart
	{
		BusinessObjectBaseWritePrivateMembers,
		BusinessObjectBaseWriteProperties,
		DataLayerBaseWriteSelectAllRelatedMethods,
		DataLayerBaseWriteSelectByPrimaryKeyMethod,
		DataLayerBaseWriteSelectSharedMethod,
		CodeExampleSelects
	}

	/// <summary>
	/// Members run from bigint at 0 to other at 37, so an unset SQLType value reads as bigint.
	/// </summary>
	internal enum SQLType
	{
		bigint,
		binary,
		bit,
		character,
		date,
		datetime,
		datetime2,
		datetimeoffset,
		decimalnumber,
		floatnumber,
		geography,
		geometry,
		hierarchyid,
		image,
		integer,
		money,
		nchar,
		ntext,
		numeric,
		nvarchar,
		nvarcharmax,
		real,
		smalldatetime,
		smallint,
		smallmoney,
		sql_variant,
		sysname,
		text,
		time,
		timestamp,
		tinyint,
		uniqueidentifier,
		varbinary,
		varbinarymax,
		varchar,
		varcharmax,
		xml,
		other
	}

	internal enum SelectAllType
	{
		SelectShared,
		SelectAllDynamicWhere
	}

	/// <summary>
	/// Casting by number across types gives a different member: StartUpType.WebAPI is 1, and
	/// ProjectFileType's 1 is BusinessAndDataAPI, while its WebAPI is 2.
	/// </summary>
	public enum StartUpType
	{
		WebApp,
		WebAPI
	}

	internal enum StoredProcName
	{
		SelectByPrimaryKey,
		SelectAll,
		SelectAllBy,
		SelectSkipAndTake,
		SelectSkipAndTakeBy,
		SelectSkipAndTakeWhereDynamic,
		SelectTotals,
		SelectAllWhereDynamic,
		GetRecordCount,
		GetRecordCountBy,
		GetRecordCountWhereDynamic,
		Insert,
		Update,
		Delete,
		SelectDropDownListData
	}

	internal enum WebControlType
	{
		TextBox,
		TextBoxDate,
		TextArea,
		CheckBox
	}

	/// <summary>
	/// TextBox is 0 here and in WebControlType, but CheckBox is 5 here and 3 there.
	/// </summary>
	internal enum WinControlType
	{
		TextBox,
		MaskedTextBoxNumeric,
		MaskedTextBoxWithDecimal,
		ComboBox,
		DateTimePicker,
		CheckBox
	}

}
