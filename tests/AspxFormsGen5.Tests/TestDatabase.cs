using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace AspxFormsGen5.Tests
{
    /// <summary>
    /// The SQL Server stand-in that tests/run-tests.sh starts with stubs/SqlServerStandIn/sample.sql,
    /// and the main window set up against it.
    /// </summary>
    internal static class TestDatabase
    {
        internal static readonly string Server = "127.0.0.1," + (Environment.GetEnvironmentVariable("SQLSTANDIN_PORT") ?? "14333");
        internal const string Database = "SampleDb";
        internal const string User = "sa";
        internal const string Password = "Stand-in-1";

        internal static string ConnectionString
        {
            get { return "Data Source=" + Server + ";Initial Catalog=" + Database + ";User ID=" + User + ";Password=" + Password; }
        }

        /// <summary>
        /// The main window, shown, with the Database tab filled in for the stand-in.
        /// </summary>
        internal static Default OpenMainWindow()
        {
            var form = new Default();
            form.Show();
            Application.DoEvents();
            FormHelper.Get<TextBox>(form, "TxtServer").Text = Server;
            FormHelper.Get<TextBox>(form, "TxtDatabase").Text = Database;
            FormHelper.Get<TextBox>(form, "TxtUserName").Text = User;
            FormHelper.Get<TextBox>(form, "TxtPassword").Text = Password;
            return form;
        }

        /// <summary>
        /// Clicks Generate Code on a window from OpenMainWindow, with a new output folder and the
        /// shipped AppFiles folder, after configure has set the options; waits for the background
        /// worker and returns the output folder (the solution root) and the messages shown.
        /// </summary>
        internal static string Generate(Default form, Action<Default> configure, out List<string> messages)
        {
            string directory = Path.Combine(Path.GetTempPath(), "gen-" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(directory);
            FormHelper.Get<TextBox>(form, "TxtDirectory").Text = directory;
            FormHelper.Get<TextBox>(form, "TxtAppFilesDirectory").Text = AppFilesDirectory;
            configure?.Invoke(form);
            string webAppName = FormHelper.Get<TextBox>(form, "TxtWebAppName").Text.Trim();

            messages = FormHelper.CatchMessages(() =>
            {
                FormHelper.Click(form, "BtnGenerateCode_Click");
                Button close = FormHelper.Get<Button>(form, "BtnClose");
                DateTime until = DateTime.Now.AddMinutes(3);
                while (!close.Enabled && DateTime.Now < until)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
            });
            return directory + webAppName;
        }

        /// <summary>
        /// The AppFiles folder beside the program, as the App Settings tab names it.
        /// </summary>
        internal static string AppFilesDirectory
        {
            get { return Path.Combine(Path.GetDirectoryName(new Uri(typeof(Default).Assembly.CodeBase).LocalPath), "AppFiles") + "/"; }
        }
    }
}
