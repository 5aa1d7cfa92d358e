using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Obsalin.Fobs.Managements.Core;
using Obsalin.Fobs.Managements.Core.Logging;
using Sunny.UI;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public partial class FrmRealstateviewComAu
    {
        public const string ToolName = "RealstateviewComAu";

        /// <summary>The session's JSON file, in the working folder.</summary>
        public const string SessionFile = ToolName + ".json";

        public AppSession Session;

        /// <summary>The saved session was still processing.</summary>
        public bool IsLastSessionNotCompleted;

        public GridData<Log> Log;

        public GridData<Lead> Result;

        public Browser Browser;

        public CrawdData m_CD = new CrawdData();

        /// <summary>The links found on the current page.</summary>
        public List<string> m_Store = new List<string>();

        /// <summary>The URL being crawled.</summary>
        public string url;

        public string Account => Session.Cfg.Username;

        public WebView2DevToolsContext Driver => Browser?.Driver;

        public FrmRealstateviewComAu()
        {
            InitializeComponent();
            MainForm.Form = this;
            Session = File.Exists(SessionFile)
                ? JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(SessionFile))
                : new AppSession(ToolName, ToolName, new AppSettings());
            IsLastSessionNotCompleted = Session.IsProcessing;
            Session.IsProcessing = false;
            Log = new GridData<Log>(GridLog, Session.Logs);
            Result = new GridData<Lead>(GridResult, Session.Results);
            Log.AdaPerubahan = true;
            SetupBrowser();
        }

        /// <summary>A page has loaded: it starts a new wait and, while processing, the session step.</summary>
        public override void CallBack()
        {
            CrawdGlobal.Reset();
            if (Session.IsProcessing)
                ScrollListAndNextPage();
        }

        public void AddLog(string message, string type, bool show)
        {
            Session.Logs.Add(new Log { Time = DateTime.Now, Type = type, Message = message });
            if (show)
                Log.AdaPerubahan = true;
        }

        /// <summary>Writes the session to its JSON file; touch marks it updated now.</summary>
        public void SaveSession(bool touch)
        {
            if (touch)
                Session.LastUpdate = DateTime.UtcNow;
            File.WriteAllText(SessionFile, JsonConvert.SerializeObject(Session, Formatting.Indented));
        }

        /// <summary>A new browser, and the URL queue from the lines of the FilterUrls setting.</summary>
        public void SetupBrowser()
        {
            Browser = new Browser(this);
            gridHandle.Items.Clear();
            gridHandle.Items.AddRange(Session.Cfg.FilterUrls.Split('\n').Select(line => line.Trim()).Where(line => line != "").ToArray());
        }

        public void ShowWaiting(int seconds)
        {
            ShowStatus(string.Format(BaseConfig<TranslationText>.Current.Waiting, seconds));
        }

        /// <summary>Shows the status.</summary>
        public void ShowStatus(string message)
        {
            LblStatus.Text = message;
        }

        public void StopScrape()
        {
            Session.IsProcessing = false;
            timer.Stop();
            timerSaveSetting.Stop();
            m_Cts.ForEach(cts => cts.Cancel());
            m_Cts.Clear();
            ShowStatus(BaseConfig<TranslationText>.Current.Stopped);
            SaveSession(true);
        }

        /// <summary>Start (or Continue) starts the crawl; Start stops it while it runs.</summary>
        private void BtnActions_Click(object sender, EventArgs e)
        {
            if (Session.IsProcessing && sender == BtnActions)
            {
                StopScrape();
                return;
            }
            Session.IsProcessing = true;
            timer.Start();
            timerSaveSetting.Start();
        }

        /// <summary>Opens the head of the URL queue; an empty queue ends the crawl.</summary>
        private async void timer_Tick(object sender, EventArgs e)
        {
            timer.Stop();
            if (gridHandle.Items.Count == 0)
            {
                StopScrape();
                return;
            }
            gridHandle.SelectedIndex = 0;
            url = gridHandle.SelectedItem.ToString();
            await Browser.InitDriver(url);
        }

        private void timerSaveSetting_Tick(object sender, EventArgs e)
        {
            SaveSession(false);
        }
    }
}
