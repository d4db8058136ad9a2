/*
 * Drives the main window directly in each test: fills its controls, closes it or calls its
 * handlers through FormHelper, then checks the controls, the saved settings and the message texts
 * collected. Each test starts from the default settings, so a value saved by one test cannot leak
 * into the next. The validation tests fill every other required field first, so the single message
 * they collect names only the rule under test.
 */
using System.Windows.Forms;
using AspxFormsGen5.Properties;
using Xunit;

namespace AspxFormsGen5.Tests
{
    /// <summary>
    /// The main window's own settings: saved at close and restored, restored to their
    /// defaults, the code settings that enable what each choice needs and the view names that
    /// are refused.
    /// </summary>
    public class SettingsTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this reset runs before each one,
        /// including the tests that save settings when the window closes.
        /// </summary>
        public SettingsTests()
        {
            Settings.Default.Reset();
        }

        [Fact]
        public void SettingsSavedAtCloseAreRestoredAtTheNextStart()
        {
            // Values set on this window are expected back after the restart; CbxListTotals is left
            // untouched, so it must still show its default, checked.
            var form = new Default();
            form.Show();
            FormHelper.Get<TextBox>(form, "TxtServer").Text = "127.0.0.1,1433";
            FormHelper.Get<TextBox>(form, "TxtWebAppName").Text = "Shop";
            FormHelper.Get<CheckBox>(form, "CbxListSearch").Checked = false;
            FormHelper.Get<TextBox>(form, "TxtPassword").Text = "secret";
            // The password comes back at the next start only because this box is checked before
            // closing.
            FormHelper.Get<CheckBox>(form, "CbxRememberPassword").Checked = true;
            FormHelper.CloseMainWindow(form);

            var next = new Default();
            next.Show();
            Assert.Equal("127.0.0.1,1433", FormHelper.Get<TextBox>(next, "TxtServer").Text);
            Assert.Equal("Shop", FormHelper.Get<TextBox>(next, "TxtWebAppName").Text);
            Assert.False(FormHelper.Get<CheckBox>(next, "CbxListSearch").Checked);
            Assert.True(FormHelper.Get<CheckBox>(next, "CbxListTotals").Checked);
            Assert.Equal("secret", FormHelper.Get<TextBox>(next, "TxtPassword").Text);

            // A password no longer to be remembered is not kept in the saved settings.
            FormHelper.Get<CheckBox>(next, "CbxRememberPassword").Checked = false;
            FormHelper.CloseMainWindow(next);
            Assert.Equal(string.Empty, Settings.Default.Password);
        }

        [Fact]
        public void RestoreAllSettingsBringsTheDefaultsBackOnlyWhenConfirmed()
        {
            using (var form = new Default())
            {
                form.Show();
                var name = FormHelper.Get<TextBox>(form, "TxtWebAppName");
                name.Text = "Shop";
                // The edited name is stored into the settings before the restore, so the restore
                // has a saved non-default value to replace, not only the text in the box.
                FormHelper.Call(form, "RememberSettings");

                // Answering No must leave every setting as it was; answering Yes restores the
                // default web app name and clears the password.
                FormHelper.CatchMessages(() => FormHelper.Click(form, "BtnRestoreAllSettings_Click"), DialogResult.No);
                Assert.Equal("Shop", name.Text);

                var messages = FormHelper.CatchMessages(() => FormHelper.Click(form, "BtnRestoreAllSettings_Click"), DialogResult.Yes);
                Assert.Contains("restore all settings", messages[0]);
                Assert.Equal("MyWebApp", name.Text);
                Assert.Equal(string.Empty, FormHelper.Get<TextBox>(form, "TxtPassword").Text);
                form.Hide();
            }
        }

        [Fact]
        public void CodeSettingsEnableWhatEachChoiceNeeds()
        {
            using (var form = new Default())
            {
                form.Show();
                // Under LINQ to Entities, the default, the stored procedure group is off and
                // selected views cannot be chosen.
                Assert.True(FormHelper.Get<RadioButton>(form, "RbtnUseLinqToEntities").Checked);
                Assert.False(FormHelper.Get<GroupBox>(form, "GbxStoredProcedure").Enabled);
                Assert.False(FormHelper.Get<RadioButton>(form, "RbtnGenerateFromSelectedViews").Enabled);

                // Switching to stored procedures turns on both the stored procedure and SQL script
                // groups and makes the views choice available.
                FormHelper.Get<RadioButton>(form, "RbtnUseStoredProc").Checked = true;
                Assert.True(FormHelper.Get<GroupBox>(form, "GbxStoredProcedure").Enabled);
                Assert.True(FormHelper.Get<GroupBox>(form, "GbxGeneratedSqlScript").Enabled);

                // Choosing selected views swaps Load Tables for Load Views, keeps Generate Code
                // disabled and renames it for views.
                FormHelper.Get<RadioButton>(form, "RbtnGenerateFromSelectedViews").Checked = true;
                Assert.True(FormHelper.Get<Button>(form, "BtnLoadViews").Enabled);
                Assert.False(FormHelper.Get<Button>(form, "BtnLoadTables").Enabled);
                Assert.False(FormHelper.Get<Button>(form, "BtnGenerateCode").Enabled);
                Assert.Equal("Generate Code for Selected Views Only", FormHelper.Get<Button>(form, "BtnGenerateCode").Text);

                // Ad hoc SQL still needs the SQL script group but not the stored procedure group.
                FormHelper.Get<RadioButton>(form, "RbtnUseAdHocSql").Checked = true;
                Assert.False(FormHelper.Get<GroupBox>(form, "GbxStoredProcedure").Enabled);
                Assert.True(FormHelper.Get<GroupBox>(form, "GbxGeneratedSqlScript").Enabled);
                form.Hide();
            }
        }

        /// <summary>
        /// Each case breaks one rule for the list-with-search view name: empty, the same as another
        /// view's name, or containing a space.
        /// </summary>
        [Theory]
        [InlineData("", "- Name for List with Search is required. (UI Settings)")]
        [InlineData("listtotals", "- View names must be unique. (UI Settings)")]
        [InlineData("List Search", "- Invalid name for List with Search.")]
        public void BlankDuplicateAndMalformedViewNamesAreRefused(string search, string expected)
        {
            using (var form = new Default())
            {
                form.Show();
                FormHelper.Get<TextBox>(form, "TxtServer").Text = "127.0.0.1,1433";
                FormHelper.Get<TextBox>(form, "TxtDatabase").Text = "Db";
                FormHelper.Get<TextBox>(form, "TxtUserName").Text = "sa";
                FormHelper.Get<TextBox>(form, "TxtPassword").Text = "x";
                FormHelper.Get<TextBox>(form, "TxtDirectory").Text = "/tmp/";
                FormHelper.Get<TextBox>(form, "TxtAppFilesDirectory").Text = "/tmp/";
                FormHelper.Get<TextBox>(form, "TxtListSearch").Text = search;

                var messages = FormHelper.CatchMessages(() => FormHelper.Click(form, "BtnGenerateCode_Click"));
                Assert.Single(messages);
                Assert.Contains(expected, messages[0]);
                // TestDatabase.Generate waits for Close to become enabled again after a run, so an
                // enabled Close here shows the refused input left the window usable.
                Assert.True(FormHelper.Get<Button>(form, "BtnClose").Enabled);
                form.Hide();
            }
        }

        [Fact]
        public void ABlankDevServerPortIsNamedWhenGeneratingFromViewsWithTheWebApi()
        {
            using (var form = new Default())
            {
                form.Show();
                FormHelper.Get<TextBox>(form, "TxtServer").Text = "127.0.0.1,1433";
                FormHelper.Get<TextBox>(form, "TxtDatabase").Text = "Db";
                FormHelper.Get<TextBox>(form, "TxtUserName").Text = "sa";
                FormHelper.Get<TextBox>(form, "TxtPassword").Text = "x";
                FormHelper.Get<TextBox>(form, "TxtDirectory").Text = "/tmp/";
                FormHelper.Get<TextBox>(form, "TxtAppFilesDirectory").Text = "/tmp/";
                // Ad hoc SQL is chosen first because under LINQ to Entities the selected-views
                // option is disabled.
                FormHelper.Get<RadioButton>(form, "RbtnUseAdHocSql").Checked = true;
                FormHelper.Get<RadioButton>(form, "RbtnGenerateFromSelectedViews").Checked = true;
                FormHelper.Get<CheckBox>(form, "CbxUseWebApi").Checked = true;
                // A single space is expected to count as blank, so the port check must trim before
                // testing for empty.
                FormHelper.Get<TextBox>(form, "TxtDevServerPort").Text = " ";

                var messages = FormHelper.CatchMessages(() => FormHelper.Click(form, "BtnGenerateCode_Click"));
                Assert.Single(messages);
                Assert.Contains("- Dev Server Port is required. (Code Settings)", messages[0]);
                form.Hide();
            }
        }
    }
}
