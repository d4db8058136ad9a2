/*
 * Holds the generator's remembered choices as typed properties over ApplicationSettingsBase. Each
 * property reads or writes its own entry by name through the base indexer, and casts the returned
 * object back to the property type. One synchronized instance is exposed through Default, so all
 * callers share the same values. The base class loads them from the user configuration on first
 * access. Until a value has been saved, reads return the attribute default, converted from its
 * text to the property type.
 */
using System.Configuration;

namespace AspxFormsGen5.Properties
{
    /// <summary>
    /// The choices saved at close and restored at the next start (user-scoped, so Save and
    /// Reset work); the attributes hold the defaults of a first start.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// The instance is built once, when the class is first used. Synchronized wraps the new
        /// instance so that access to its values is serialized across threads. The cast is needed
        /// because Synchronized returns the base type.
        /// </summary>
        private static readonly Settings _default = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Callers are meant to share this instance. A second new Settings() would load its own
        /// copy, and values set on one would not show on the other until saved and reloaded.
        /// </summary>
        public static Settings Default
        {
            get { return _default; }
        }

        /// <summary>
        /// The key passed to the base indexer in the getter and setter must equal the property name
        /// exactly. A mismatch compiles but throws SettingsPropertyNotFoundException at run time,
        /// so renaming a property means renaming both strings as well.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ApplicationDirectory
        {
            get { return (string)this["ApplicationDirectory"]; }
            // Writes through the indexer change only the in-memory value. Nothing reaches the user
            // configuration until Save is called on Default.
            set { this["ApplicationDirectory"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string DatabaseName
        {
            get { return (string)this["DatabaseName"]; }
            set { this["DatabaseName"] = value; }
        }

        /// <summary>
        /// Stored as an int. The default text "1" is converted to the number 1 on first read. The
        /// getter unboxes the stored object, so the entry must keep type int or the cast throws
        /// InvalidCastException.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int DatabaseObjectsToGenerateFromIndex
        {
            get { return (int)this["DatabaseObjectsToGenerateFromIndex"]; }
            set { this["DatabaseObjectsToGenerateFromIndex"] = value; }
        }

        /// <summary>
        /// Kept as a string, so the default is the text "5000". The setter accepts any text without
        /// checking that it is a number.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("5000")]
        public string DevServerPort
        {
            get { return (string)this["DevServerPort"]; }
            set { this["DevServerPort"] = value; }
        }

        /// <summary>
        /// Saved under its own key, separate from ApplicationDirectory; setting one leaves the
        /// other unchanged.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Directory
        {
            get { return (string)this["Directory"]; }
            set { this["Directory"] = value; }
        }

        /// <summary>
        /// Label text kept between runs. Whatever text was last saved replaces this default at the
        /// next start.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Generate Code for All Tables")]
        public string GenerateCodeButtonText
        {
            get { return (string)this["GenerateCodeButtonText"]; }
            set { this["GenerateCodeButtonText"] = value; }
        }

        /// <summary>
        /// Like DatabaseObjectsToGenerateFromIndex and StoredProcPrefixSuffixIndex, this int starts
        /// at 1 on a first start. No range is enforced here; any int can be stored.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int GenerateSqlIndex
        {
            get { return (int)this["GenerateSqlIndex"]; }
            set { this["GenerateSqlIndex"] = value; }
        }

        /// <summary>
        /// The attribute text "True" is converted to the bool true. The getter's cast is an
        /// unboxing, so a value of another type stored under this key would make it throw.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsAutomaticallyOpenTab
        {
            // The boxed bool returned by the indexer is unboxed here. After Reset, this reads the
            // default again.
            get { return (bool)this["IsAutomaticallyOpenTab"]; }
            set { this["IsAutomaticallyOpenTab"] = value; }
        }

        /// <summary>
        /// Among the Enabled flags, this one and IsClearSelectedTablesEnabled,
        /// IsClearSelectedViewsEnabled, IsLoadTablesEnabled and IsLoadViewsEnabled start False.
        /// IsGenerateCodeButtonEnabled alone starts True.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool IsCancelButtonEnabled
        {
            get { return (bool)this["IsCancelButtonEnabled"]; }
            set { this["IsCancelButtonEnabled"] = value; }
        }

        /// <summary>
        /// All sixteen IsCheckedView flags, from here through IsCheckedViewUpdateRecord, start
        /// True. Each shares its suffix with a NameForCheckedView string further down; for example,
        /// AddRecord matches NameForCheckedViewAddRecord, whose default is Add.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsCheckedViewAddRecord
        {
            get { return (bool)this["IsCheckedViewAddRecord"]; }
            set { this["IsCheckedViewAddRecord"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsCheckedViewListCrud
        {
            get { return (bool)this["IsCheckedViewListCrud"]; }
            set { this["IsCheckedViewListCrud"] = value; }
        }

        /// <summary>
        /// This is a separate entry from IsCheckedViewListCrud. The two are saved and restored
        /// independently, although their names share a prefix.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsCheckedViewListCrudRedirect
        {
            get { return (bool)this["IsCheckedViewListCrudRedirect"]; }
            set { this["IsCheckedViewListCrudRedirect"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsCheckedViewListForeach
        {
            get { return (bool)this["IsCheckedViewListForeach"]; }
            set { this["IsCheckedViewListForeach"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsCheckedViewListGroupedBy
        {
            get { return (bool)this["IsCheckedViewListGroupedBy"]; }
            set { this["IsCheckedViewListGroupedBy"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsCheckedViewListInline
        {
            get { return (bool)this["IsCheckedViewListInline"]; }
            set { this["IsCheckedViewListInline"] = value; }
        }

        /// <summary>
        /// The grid and sub-grid flags are two entries, each with its own key. Clearing one leaves
        /// the other at its saved or default value.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsCheckedViewListMasterDetailGrid
        {
            get { return (bool)this["IsCheckedViewListMasterDetailGrid"]; }
            set { this["IsCheckedViewListMasterDetailGrid"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsCheckedViewListMasterDetailSubGrid
        {
            get { return (bool)this["IsCheckedViewListMasterDetailSubGrid"]; }
            set { this["IsCheckedViewListMasterDetailSubGrid"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsCheckedViewListReadOnly
        {
            get { return (bool)this["IsCheckedViewListReadOnly"]; }
            set { this["IsCheckedViewListReadOnly"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsCheckedViewListScrollLoad
        {
            get { return (bool)this["IsCheckedViewListScrollLoad"]; }
            set { this["IsCheckedViewListScrollLoad"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsCheckedViewListSearch
        {
            get { return (bool)this["IsCheckedViewListSearch"]; }
            set { this["IsCheckedViewListSearch"] = value; }
        }

        /// <summary>
        /// Stored apart from IsCheckedViewListTotalsGroupedBy below; each keeps its own value.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsCheckedViewListTotals
        {
            get { return (bool)this["IsCheckedViewListTotals"]; }
            set { this["IsCheckedViewListTotals"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsCheckedViewListTotalsGroupedBy
        {
            get { return (bool)this["IsCheckedViewListTotalsGroupedBy"]; }
            set { this["IsCheckedViewListTotalsGroupedBy"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsCheckedViewRecordDetails
        {
            get { return (bool)this["IsCheckedViewRecordDetails"]; }
            set { this["IsCheckedViewRecordDetails"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsCheckedViewUnbound
        {
            get { return (bool)this["IsCheckedViewUnbound"]; }
            set { this["IsCheckedViewUnbound"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsCheckedViewUpdateRecord
        {
            get { return (bool)this["IsCheckedViewUpdateRecord"]; }
            set { this["IsCheckedViewUpdateRecord"] = value; }
        }

        /// <summary>
        /// Starts False, like IsCancelButtonEnabled, so a first start reads false here until a
        /// saved value exists.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool IsClearSelectedTablesEnabled
        {
            get { return (bool)this["IsClearSelectedTablesEnabled"]; }
            set { this["IsClearSelectedTablesEnabled"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool IsClearSelectedViewsEnabled
        {
            get { return (bool)this["IsClearSelectedViewsEnabled"]; }
            set { this["IsClearSelectedViewsEnabled"] = value; }
        }

        /// <summary>
        /// This is the one Enabled flag in the class whose default is True.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsGenerateCodeButtonEnabled
        {
            get { return (bool)this["IsGenerateCodeButtonEnabled"]; }
            set { this["IsGenerateCodeButtonEnabled"] = value; }
        }

        /// <summary>
        /// Starts True. Like every bool here, the value read back after Save is the last one set,
        /// not this default.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsGenerateCodeExamples
        {
            get { return (bool)this["IsGenerateCodeExamples"]; }
            set { this["IsGenerateCodeExamples"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool IsLoadTablesEnabled
        {
            get { return (bool)this["IsLoadTablesEnabled"]; }
            set { this["IsLoadTablesEnabled"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool IsLoadViewsEnabled
        {
            get { return (bool)this["IsLoadViewsEnabled"]; }
            set { this["IsLoadViewsEnabled"] = value; }
        }

        /// <summary>
        /// Every IsOverwrite flag from here through IsOverwritProjectJsonBusLayer starts True.
        /// Several come in pairs with a WebApi twin: AppConfig, AppSettings, LaunchSettingsJson,
        /// ProgramClass, ProjectJson and StartUpClass. Each member of a pair is saved as its own
        /// entry.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsOverwriteAppConfig
        {
            get { return (bool)this["IsOverwriteAppConfig"]; }
            set { this["IsOverwriteAppConfig"] = value; }
        }

        /// <summary>
        /// The WebApi twin of IsOverwriteAppConfig. It has its own key, so setting one does not
        /// change the other.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsOverwriteAppConfigWebApi
        {
            get { return (bool)this["IsOverwriteAppConfigWebApi"]; }
            set { this["IsOverwriteAppConfigWebApi"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsOverwriteAppSettingsJson
        {
            get { return (bool)this["IsOverwriteAppSettingsJson"]; }
            set { this["IsOverwriteAppSettingsJson"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsOverwriteAppSettingsWebApi
        {
            get { return (bool)this["IsOverwriteAppSettingsWebApi"]; }
            set { this["IsOverwriteAppSettingsWebApi"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsOverwriteAssemblyInfo
        {
            get { return (bool)this["IsOverwriteAssemblyInfo"]; }
            set { this["IsOverwriteAssemblyInfo"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsOverwriteBowerJson
        {
            get { return (bool)this["IsOverwriteBowerJson"]; }
            set { this["IsOverwriteBowerJson"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsOverwriteBundleConfigJson
        {
            get { return (bool)this["IsOverwriteBundleConfigJson"]; }
            set { this["IsOverwriteBundleConfigJson"] = value; }
        }

        /// <summary>
        /// Another IsOverwrite flag defaulting to True. The attribute text is converted to bool on
        /// first read, exactly as for the flags above.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsOverwriteFunctionsFile
        {
            get { return (bool)this["IsOverwriteFunctionsFile"]; }
            set { this["IsOverwriteFunctionsFile"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsOverwriteLaunchSettingsJson
        {
            get { return (bool)this["IsOverwriteLaunchSettingsJson"]; }
            set { this["IsOverwriteLaunchSettingsJson"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsOverwriteLaunchSettingsJsonWebApi
        {
            get { return (bool)this["IsOverwriteLaunchSettingsJsonWebApi"]; }
            set { this["IsOverwriteLaunchSettingsJsonWebApi"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsOverwriteLayoutPage
        {
            get { return (bool)this["IsOverwriteLayoutPage"]; }
            set { this["IsOverwriteLayoutPage"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsOverwriteProgramClassFile
        {
            get { return (bool)this["IsOverwriteProgramClassFile"]; }
            set { this["IsOverwriteProgramClassFile"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsOverwriteProgramClassWebApi
        {
            get { return (bool)this["IsOverwriteProgramClassWebApi"]; }
            set { this["IsOverwriteProgramClassWebApi"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsOverwriteProjectJson
        {
            get { return (bool)this["IsOverwriteProjectJson"]; }
            set { this["IsOverwriteProjectJson"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsOverwriteProjectJsonWebApi
        {
            get { return (bool)this["IsOverwriteProjectJsonWebApi"]; }
            set { this["IsOverwriteProjectJsonWebApi"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsOverwriteSiteCss
        {
            get { return (bool)this["IsOverwriteSiteCss"]; }
            set { this["IsOverwriteSiteCss"] = value; }
        }

        /// <summary>
        /// Stored apart from IsOverwriteStartUpClassWebApi just below; each one is read and written
        /// through its own key.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsOverwriteStartUpClassFile
        {
            get { return (bool)this["IsOverwriteStartUpClassFile"]; }
            set { this["IsOverwriteStartUpClassFile"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsOverwriteStartUpClassWebApi
        {
            get { return (bool)this["IsOverwriteStartUpClassWebApi"]; }
            set { this["IsOverwriteStartUpClassWebApi"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsOverwriteValidationScriptsPartialView
        {
            get { return (bool)this["IsOverwriteValidationScriptsPartialView"]; }
            set { this["IsOverwriteValidationScriptsPartialView"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsOverwriteViewImportsView
        {
            get { return (bool)this["IsOverwriteViewImportsView"]; }
            set { this["IsOverwriteViewImportsView"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsOverwriteViewStartPage
        {
            get { return (bool)this["IsOverwriteViewStartPage"]; }
            set { this["IsOverwriteViewStartPage"] = value; }
        }

        /// <summary>
        /// The key string is spelled exactly like the property name, IsOverwritProjectJsonBusLayer,
        /// which the indexer lookup requires. Changing the spelling in only one of the three places
        /// would break the lookup. Changing the key would also leave values saved under the old key
        /// unread.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsOverwritProjectJsonBusLayer
        {
            get { return (bool)this["IsOverwritProjectJsonBusLayer"]; }
            set { this["IsOverwritProjectJsonBusLayer"] = value; }
        }

        /// <summary>
        /// Starts False, while the IsOverwrite flags ending in WebApi start True. All of these are
        /// stored independently, so setting one does not change another.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool IsUseWebApi
        {
            get { return (bool)this["IsUseWebApi"]; }
            set { this["IsUseWebApi"] = value; }
        }

        /// <summary>
        /// An int whose default on a first start is 13. The class only stores and returns the
        /// number, with no range check.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("13")]
        public int JQueryUITheme
        {
            get { return (int)this["JQueryUITheme"]; }
            set { this["JQueryUITheme"] = value; }
        }

        /// <summary>
        /// Stored as an int, not as the Language enum that SolutionFile takes. This class does no
        /// conversion between the two.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int Language
        {
            get { return (int)this["Language"]; }
            set { this["Language"] = value; }
        }

        /// <summary>
        /// Text that anyone can edit, starting as Add. The setter stores whatever string it is
        /// given; this default comes back after Reset or when nothing was saved.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Add")]
        public string NameForCheckedViewAddRecord
        {
            get { return (string)this["NameForCheckedViewAddRecord"]; }
            set { this["NameForCheckedViewAddRecord"] = value; }
        }

        /// <summary>
        /// Like each NameForCheckedView entry, its default text equals the suffix it shares with
        /// the matching IsCheckedView flag, here ListCrud.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("ListCrud")]
        public string NameForCheckedViewListCrud
        {
            get { return (string)this["NameForCheckedViewListCrud"]; }
            set { this["NameForCheckedViewListCrud"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("ListCrudRedirect")]
        public string NameForCheckedViewListCrudRedirect
        {
            get { return (string)this["NameForCheckedViewListCrudRedirect"]; }
            set { this["NameForCheckedViewListCrudRedirect"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("ListForeach")]
        public string NameForCheckedViewListForeach
        {
            get { return (string)this["NameForCheckedViewListForeach"]; }
            set { this["NameForCheckedViewListForeach"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("ListGroupedBy")]
        public string NameForCheckedViewListGroupedBy
        {
            get { return (string)this["NameForCheckedViewListGroupedBy"]; }
            set { this["NameForCheckedViewListGroupedBy"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("ListInline")]
        public string NameForCheckedViewListInline
        {
            get { return (string)this["NameForCheckedViewListInline"]; }
            set { this["NameForCheckedViewListInline"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("ListMasterDetailGridBy")]
        public string NameForCheckedViewListMasterDetailGrid
        {
            get { return (string)this["NameForCheckedViewListMasterDetailGrid"]; }
            set { this["NameForCheckedViewListMasterDetailGrid"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("ListMasterDetailSubGridBy")]
        public string NameForCheckedViewListMasterDetailSubGrid
        {
            get { return (string)this["NameForCheckedViewListMasterDetailSubGrid"]; }
            set { this["NameForCheckedViewListMasterDetailSubGrid"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("ListReadOnly")]
        public string NameForCheckedViewListReadOnly
        {
            get { return (string)this["NameForCheckedViewListReadOnly"]; }
            set { this["NameForCheckedViewListReadOnly"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("ListScrollLoad")]
        public string NameForCheckedViewListScrollLoad
        {
            get { return (string)this["NameForCheckedViewListScrollLoad"]; }
            set { this["NameForCheckedViewListScrollLoad"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("ListSearch")]
        public string NameForCheckedViewListSearch
        {
            get { return (string)this["NameForCheckedViewListSearch"]; }
            set { this["NameForCheckedViewListSearch"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("ListTotals")]
        public string NameForCheckedViewListTotals
        {
            get { return (string)this["NameForCheckedViewListTotals"]; }
            set { this["NameForCheckedViewListTotals"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("ListTotalsGroupedBy")]
        public string NameForCheckedViewListTotalsGroupedBy
        {
            get { return (string)this["NameForCheckedViewListTotalsGroupedBy"]; }
            set { this["NameForCheckedViewListTotalsGroupedBy"] = value; }
        }

        /// <summary>
        /// The default text Details differs from the property suffix RecordDetails. The text is
        /// returned as stored, with no link to the property name.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Details")]
        public string NameForCheckedViewRecordDetails
        {
            get { return (string)this["NameForCheckedViewRecordDetails"]; }
            set { this["NameForCheckedViewRecordDetails"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Unbound")]
        public string NameForCheckedViewUnbound
        {
            get { return (string)this["NameForCheckedViewUnbound"]; }
            set { this["NameForCheckedViewUnbound"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Update")]
        public string NameForCheckedViewUpdateRecord
        {
            get { return (string)this["NameForCheckedViewUpdateRecord"]; }
            set { this["NameForCheckedViewUpdateRecord"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Password
        {
            get { return (string)this["Password"]; }
            set { this["Password"] = value; }
        }

        /// <summary>
        /// Starts at 2 on a first start. The value read back is whatever int was last saved, and no
        /// range check is made here.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("2")]
        public int SelectedTabIndex
        {
            get { return (int)this["SelectedTabIndex"]; }
            set { this["SelectedTabIndex"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Server
        {
            get { return (string)this["Server"]; }
            set { this["Server"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool ShowPassword
        {
            get { return (bool)this["ShowPassword"]; }
            set { this["ShowPassword"] = value; }
        }

        /// <summary>
        /// The default text is sp_, while SpSuffix beside it defaults to _sp.
        /// StoredProcPrefixSuffixIndex, an int starting at 1, is saved separately from both
        /// strings.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("sp_")]
        public string SpPrefix
        {
            get { return (string)this["SpPrefix"]; }
            set { this["SpPrefix"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("_sp")]
        public string SpSuffix
        {
            get { return (string)this["SpSuffix"]; }
            set { this["SpSuffix"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int StoredProcPrefixSuffixIndex
        {
            get { return (int)this["StoredProcPrefixSuffixIndex"]; }
            set { this["StoredProcPrefixSuffixIndex"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Username
        {
            get { return (string)this["Username"]; }
            set { this["Username"] = value; }
        }

        /// <summary>
        /// Defaults to MyWebApp on a first start. As with every entry here, the value read back is
        /// the last one saved, or this default if nothing was saved or Reset was called.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("MyWebApp")]
        public string WebsiteName
        {
            get { return (string)this["WebsiteName"]; }
            set { this["WebsiteName"] = value; }
        }
    }
}
