/*
 * Checks the start-up behaviour of the main window: the activation check, the title and tab count,
 * and the About message.
 */
using System.Windows.Forms;
using Xunit;

namespace AspxFormsGen5.Tests
{
    public class StartTests
    {
        [Fact]
        public void LicenceCheckRefusesWithoutSerialFile()
        {
            // Activation is expected to fail when no serial number file sits beside the
            // executable; the first assert makes sure none is there.
            Assert.False(System.IO.File.Exists(System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "/" + MySettings.SerialNumberFileName));
            Assert.False(CheckActivation.IsActivationCodeValid());
        }

        [Fact]
        public void MainWindowOpensWithTabsAndTitle()
        {
            using (var form = new Default())
            {
                form.Show();
                Application.DoEvents();
                Assert.Equal(MySettings.AppTitle, form.Text);
                Assert.Equal(6, FormHelper.Get<TabControl>(form, "TabControl1").TabPages.Count);
                form.Hide();
            }
        }
    
        [Fact]
        public void AboutShowsTheProductMessage()
        {
            using (var form = new Default())
            {
                form.Show();
                var messages = FormHelper.CatchMessages(() => FormHelper.Click(form, "BtnAbout_Click"));
                Assert.Single(messages);
                // The message must begin with the title, then the Product label and the title
                // again.
                Assert.StartsWith(MySettings.AppTitle + ": Product: " + MySettings.AppTitle, messages[0]);
                form.Hide();
            }
        }
    }
}
