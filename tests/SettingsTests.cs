/*
 * Checks the settings dialog: OK saves the values so that a new main window reads them back and
 * refills its queue from the URL list, while Reset shows the defaults in the dialog and Cancel
 * leaves the session's settings as they were.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Sunny.UI;
using Xunit;
using static Obsalin.Tests.Ui;

namespace Obsalin.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void OkSavesTheSettingsAndRefillsTheQueue()
        {
            Run(async () =>
            {
                var form = new FrmRealstateviewComAu();
                form.Show();
                // The timer ticks on the UI thread's message loop, so it can fill the dialog while
                // BtnSetting_Click1 is still showing it; it stops on the first tick that finds the
                // dialog, so the values are typed once.
                var fill = new Timer { Interval = 100 };
                fill.Tick += (sender, e) =>
                {
                    var dialog = Application.OpenForms.OfType<FrmRealstateviewComAuSetting>().SingleOrDefault();
                    if (dialog == null)
                        return;
                    fill.Stop();
                    Assert.Equal(TranslationText.Current.GetList, Get<UILabel>(dialog, "LblIntervalList").Text);
                    Get<UITextBox>(dialog, "IntervalListMin").Text = "3";
                    Get<UITextBox>(dialog, "Password").Text = "secret";
                    // CRLF breaks, a blank line, a leading space and a trailing break: the queue
                    // must hold only the two trimmed addresses.
                    Get<UITextBox>(dialog, "FilterUrls").Text = "http://127.0.0.1:1/a\r\n\r\n http://127.0.0.1:1/b\r\n";
                    dialog.AcceptButton.PerformClick();
                };
                fill.Start();

                form.BtnSetting_Click1(form, EventArgs.Empty);
                await Task.Delay(100);

                var queue = new[] { "http://127.0.0.1:1/a", "http://127.0.0.1:1/b" };
                Assert.Equal(queue, Get<ListBox>(form, "gridHandle").Items.Cast<string>());
                // The stored password must differ from what was typed, yet a dialog opened on a
                // restarted form's session shows the typed text again.
                Assert.NotEqual("secret", form.Session.Cfg.Password);
                var restarted = new FrmRealstateviewComAu();
                Assert.Equal(3, restarted.Session.Cfg.IntervalListMin);
                Assert.Equal(queue, Get<ListBox>(restarted, "gridHandle").Items.Cast<string>());
                var again = new FrmRealstateviewComAuSetting(restarted.Session);
                again.Show();
                Assert.Equal("secret", Get<UITextBox>(again, "Password").Text);
            });
        }

        [Fact]
        public void ResetShowsTheDefaultsAndCancelKeepsTheSettings()
        {
            Run(async () =>
            {
                var session = new AppSession("c", "n", new AppSettings { IntervalListMin = 7, FilterUrls = "http://127.0.0.1:1/a" });
                var dialog = new FrmRealstateviewComAuSetting(session);
                dialog.Show();
                var info = Get<UILabel>(dialog, "FilterPhoneInitialInfo");
                Get<UITextBox>(dialog, "FilterPhoneInitial").Text = "0412";
                // The info label follows what is typed into FilterPhoneInitial.
                Assert.Contains("0412", info.Text);
                Assert.Equal("7", Get<UITextBox>(dialog, "IntervalListMin").Text);

                Get<Button>(dialog, "BtnReset").PerformClick();

                Assert.Equal("1", Get<UITextBox>(dialog, "IntervalListMin").Text);
                Assert.Equal("", Get<UITextBox>(dialog, "FilterUrls").Text);
                Assert.DoesNotContain("0412", info.Text);
                Assert.EndsWith(TranslationText.Current.PhoneInitial, info.Text);
                // Reset changed only the dialog's fields, so after Cancel, IsOK is false and the
                // session still holds 7 and its URL.
                dialog.CancelButton.PerformClick();
                await Task.Delay(100);
                Assert.False(dialog.IsOK);
                Assert.Equal(7, session.Cfg.IntervalListMin);
                Assert.Equal("http://127.0.0.1:1/a", session.Cfg.FilterUrls);
            });
        }
    }
}
