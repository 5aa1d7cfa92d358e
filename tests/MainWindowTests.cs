/*
 * Checks the main window: that it opens with its buttons, queue list and log grid, and that
 * Process, on finding a saved session still marked as processing, asks whether to continue and
 * then either restores that session or starts over. AnsweringForm supplies the user's reply.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Sunny.UI;
using Xunit;
using static Obsalin.Tests.Ui;

namespace Obsalin.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// Overrides ShowAskDialog so no dialog blocks the UI thread; it records the message and
        /// returns the fixed answer.
        /// </summary>
        private class AnsweringForm : FrmRealstateviewComAu
        {
            private readonly bool Answer;
            public string Question;

            public AnsweringForm(bool answer)
            {
                Answer = answer;
            }

            public override bool ShowAskDialog(string title, string message, UIStyle style, bool showMask)
            {
                Question = message;
                return Answer;
            }
        }

        [Fact]
        public void StartOpensTheWindow()
        {
            Run(async () =>
            {
                var form = new FrmRealstateviewComAu();
                form.Show();
                // Yields to the message loop for 100 ms before the controls are read.
                await Task.Delay(100);
                foreach (var button in new[] { "BtnProses", "BtnSetting", "BtnActions" })
                    Assert.True(Get<Button>(form, button).Visible);
                Assert.True(Get<ListBox>(form, "gridHandle").Visible);
                Assert.Equal(new[] { "Time", "Type", "Message" }, Get<DataGridView>(form, "GridLog").Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
            });
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ProcessAsksToContinueTheUnfinishedSession(bool yes)
        {
            Run(async () =>
            {
                var saved = new AppSession("c", "n", new AppSettings()) { IsProcessing = true, Page = 4 };
                saved.Logs.Add(new Log { Type = "Info", Message = "earlier" });
                // The session is written to SessionFile as JSON with Page 4 and one log, where the
                // form is expected to find it.
                File.WriteAllText(FrmRealstateviewComAu.SessionFile, JsonConvert.SerializeObject(saved));
                var form = new AnsweringForm(yes);
                form.Show();

                form.BtnProses_Click1(form, EventArgs.Empty);
                await Task.Delay(200);

                Assert.Contains(FrmRealstateviewComAu.ToolName, form.Question);
                var rows = Get<DataGridView>(form, "GridLog").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Message"].Value).ToList();
                Assert.Equal(yes, Get<Button>(form, "BtnContinue").Visible);
                Assert.True(Get<Button>(form, "BtnActions").Enabled);
                // A yes keeps the saved log followed by the ready message, Page 4, and a zero
                // under the empty key of AccountListings; a no clears the logs and goes back to
                // page 1. BtnContinue shows only for yes, while BtnActions is enabled either way.
                if (yes)
                {
                    Assert.Equal(new object[] { "earlier", TranslationText.Current.ReadyToStart }, rows);
                    Assert.Equal("0", FrmMenu.AccountListings[""]);
                    Assert.Equal(4, form.Session.Page);
                }
                else
                {
                    Assert.Empty(rows);
                    Assert.Empty(form.Session.Logs);
                    Assert.Equal(1, form.Session.Page);
                }
            });
        }
    }
}
