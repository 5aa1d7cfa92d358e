/*
 * Handles two buttons of the listing form. The process button either restores an unfinished
 * session's logs and results or resets the session to its first page with empty lists, and in both
 * cases turns on the save timer and starts the browser driver. The settings button opens a
 * settings dialog for the session and, when it is confirmed, saves the session and rebuilds the
 * browser only if the filter URLs changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Sunny.UI;

using static Module1;



namespace Obsalin
{
    public partial class FrmRealstateviewComAu
    {

        public async void BtnProses_Click1(object sender, EventArgs e)
        {
            BtnProses.Enabled = true;
            BtnActions.Enabled = true;

            AddLog(BaseConfig<TranslationText>.Current.ReadyToStart, SERT("᪩\u1A8E᪆\u1A8F", 679811808), true);

            // Everything below runs only for an unfinished session; otherwise the handler just
            // enables the buttons and logs that it is ready.
            if (IsLastSessionNotCompleted)
            {

                // Cleared before the question is asked, so a later click does not ask again,
                // whichever answer is given.
                IsLastSessionNotCompleted = false;


                if (ShowAskDialog(SERT("", 784653925), BaseConfig<TranslationText>.Current.SessionNotCompleted.Replace(SERT("₺ₕ₮₮₭\u208F₠€₤₼", 543826113), ToolName), UIStyle.Orange, true))
                {

                    BtnContinue.Visible = true;

                    Log.Datas = Session.Logs;

                    Log.AdaPerubahan = true;


                    Result.Datas = Session.Results;

                    Result.AdaPerubahan = true;


                    FrmMenu.SyncAccountAkunListing(Account, Result.Datas.Count.ToString());


                    timerSaveSetting.Enabled = true;

                    await Browser.InitDriver("");

                }
                else
                {
                    BtnContinue.Visible = false;

                    // Starting over: page and scroll position go back to 1, and the target, log
                    // and result lists are replaced with new empty lists, which Log and Result
                    // then share.
                    Session.Page = 1;
                    Session.ScrollKe = 1;
                    Session.IsProcessing = false;
                    Session.IsStopScroll = false;
                    Session.Targets = new List<LeadTarget>();
                    Session.Logs = new List<Log>();
                    Session.Results = new List<Lead>();

                    Log.Datas = Session.Logs;
                    Log.AdaPerubahan = true;


                    Result.Datas = Session.Results;

                    Result.AdaPerubahan = true;

                    Session.LastUpdate = DateTime.UtcNow;


                    timerSaveSetting.Enabled = true;


                    await Browser.InitDriver("");

                }
            }

        }



        public async void BtnSetting_Click1(object sender, EventArgs e)
        {
            // Read before the dialog opens so it can be compared with the value after the dialog
            // closes.
            var url = Session.Cfg.FilterUrls;

            var uiForm = new FrmRealstateviewComAuSetting(Session);

            uiForm.Render();

            uiForm.ShowDialog();
            if (uiForm.IsOK)
            {
                SaveSession(true);

                var urlAfter = Session.Cfg.FilterUrls;

                if (url != urlAfter)
                {

                    // Only a changed filter URL value tears down the current driver and browser
                    // and sets up a new one.
                    Driver?.DisposeAsync();

                    Browser?.DisposeBrowser();



                    SetupBrowser();

                    await Browser.InitBrowser();

                }
            }


            // Runs whether or not the dialog was confirmed.
            uiForm?.Dispose();

        }
    }

}
