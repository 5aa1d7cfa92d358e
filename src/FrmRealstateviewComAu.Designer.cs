namespace Obsalin
{
    partial class FrmRealstateviewComAu
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.PnlButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.BtnProses = new Sunny.UI.UISymbolButton();
            this.BtnSetting = new Sunny.UI.UISymbolButton();
            this.BtnActions = new Sunny.UI.UISymbolButton();
            this.BtnContinue = new Sunny.UI.UISymbolButton();
            this.gridHandle = new System.Windows.Forms.ListBox();
            this.GridLog = new System.Windows.Forms.DataGridView();
            this.GridResult = new System.Windows.Forms.DataGridView();
            this.LblStatus = new Sunny.UI.UILabel();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.timerSaveSetting = new System.Windows.Forms.Timer(this.components);
            // 
            // PnlButtons
            // 
            this.PnlButtons.Controls.AddRange(new System.Windows.Forms.Control[] { this.BtnProses, this.BtnSetting, this.BtnActions, this.BtnContinue });
            this.PnlButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.PnlButtons.Height = 36;
            // 
            // BtnProses
            // 
            this.BtnProses.Text = "Process";
            this.BtnProses.Click += new System.EventHandler(this.BtnProses_Click1);
            // 
            // BtnSetting
            // 
            this.BtnSetting.Text = "Settings";
            this.BtnSetting.Click += new System.EventHandler(this.BtnSetting_Click1);
            // 
            // BtnActions
            // 
            this.BtnActions.Enabled = false;
            this.BtnActions.Text = "Start/Stop";
            this.BtnActions.Click += new System.EventHandler(this.BtnActions_Click);
            // 
            // BtnContinue
            // 
            this.BtnContinue.Text = "Continue";
            this.BtnContinue.Visible = false;
            this.BtnContinue.Click += new System.EventHandler(this.BtnActions_Click);
            // 
            // gridHandle
            // 
            this.gridHandle.Dock = System.Windows.Forms.DockStyle.Left;
            this.gridHandle.Width = 320;
            // 
            // GridLog
            // 
            this.GridLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridLog.ReadOnly = true;
            // 
            // GridResult
            // 
            this.GridResult.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.GridResult.Height = 120;
            this.GridResult.ReadOnly = true;
            // 
            // LblStatus
            // 
            this.LblStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // timerSaveSetting
            // 
            this.timerSaveSetting.Interval = 5000;
            this.timerSaveSetting.Tick += new System.EventHandler(this.timerSaveSetting_Tick);
            // 
            // FrmRealstateviewComAu
            // 
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.GridLog);
            this.Controls.Add(this.gridHandle);
            this.Controls.Add(this.GridResult);
            this.Controls.Add(this.LblStatus);
            this.Controls.Add(this.PnlButtons);
            this.Text = "realestate.com.au";
        }

        private System.Windows.Forms.FlowLayoutPanel PnlButtons;
        private Sunny.UI.UISymbolButton BtnProses;
        private Sunny.UI.UISymbolButton BtnSetting;
        private Sunny.UI.UISymbolButton BtnActions;
        private Sunny.UI.UISymbolButton BtnContinue;
        private System.Windows.Forms.ListBox gridHandle;
        private System.Windows.Forms.DataGridView GridLog;
        private System.Windows.Forms.DataGridView GridResult;
        private Sunny.UI.UILabel LblStatus;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Timer timerSaveSetting;
    }
}
