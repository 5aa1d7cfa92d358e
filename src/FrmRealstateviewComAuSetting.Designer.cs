using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    partial class FrmRealstateviewComAuSetting
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Tab1 = new UITabControl();
            this.TabOptions = new TabPage();
            this.TabFilters = new TabPage();
            this.LblLogin = new UILabel();
            this.LblUsername = new UILabel();
            this.Username = new UITextBox();
            this.LblPassword = new UILabel();
            this.Password = new UITextBox();
            this.LblOptions = new UILabel();
            this.IsSaveOnlyHasPhone = new UICheckBox();
            this.LblPhoneFormat = new UILabel();
            this.PhoneFormat = new UIComboBox();
            this.LblFilterPhoneInitial = new UILabel();
            this.FilterPhoneInitial = new UITextBox();
            this.FilterPhoneInitialInfo = new UILabel();
            this.LblInterval = new UILabel();
            this.LblIntervalList = new UILabel();
            this.IntervalListMin = new UITextBox();
            this.uiLabel11 = new UILabel();
            this.IntervalListMax = new UITextBox();
            this.LblSecond1 = new UILabel();
            this.LblIntervalNextPage = new UILabel();
            this.IntervalNextPageMin = new UITextBox();
            this.uiLabel7 = new UILabel();
            this.IntervalNextPageMax = new UITextBox();
            this.LblSecond2 = new UILabel();
            this.LblIntervalDetail = new UILabel();
            this.IntervalDetailMin = new UITextBox();
            this.uiLabel1 = new UILabel();
            this.IntervalDetailMax = new UITextBox();
            this.LblSecond3 = new UILabel();
            this.BtnReset = new UISymbolButton();
            this.LblFilterUrls = new UILabel();
            this.FilterUrls = new UITextBox();
            // 
            // Tab1
            // 
            this.Tab1.Controls.Add(this.TabOptions);
            this.Tab1.Controls.Add(this.TabFilters);
            this.Tab1.Dock = DockStyle.Fill;
            // 
            // TabOptions
            // 
            Place(this.TabOptions, this.LblLogin, 10, 10, 400);
            Place(this.TabOptions, this.LblUsername, 20, 40, 120);
            Place(this.TabOptions, this.Username, 150, 40, 200);
            Place(this.TabOptions, this.LblPassword, 20, 70, 120);
            Place(this.TabOptions, this.Password, 150, 70, 200);
            this.Password.UseSystemPasswordChar = true;
            Place(this.TabOptions, this.LblOptions, 10, 110, 400);
            Place(this.TabOptions, this.IsSaveOnlyHasPhone, 20, 140, 330);
            this.IsSaveOnlyHasPhone.CheckedChanged += new System.EventHandler(this.IsSaveOnlyHasPhone_CheckedChanged);
            Place(this.TabOptions, this.LblPhoneFormat, 20, 170, 120);
            this.LblPhoneFormat.Text = "Phone format";
            Place(this.TabOptions, this.PhoneFormat, 150, 170, 200);
            this.PhoneFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.PhoneFormat.Items.Add(new AppSettings().PhoneFormat);
            this.PhoneFormat.SelectedIndexChanged += new System.EventHandler(this.PhoneFormat_SelectedIndexChanged);
            Place(this.TabOptions, this.LblFilterPhoneInitial, 20, 200, 120);
            this.LblFilterPhoneInitial.Text = "Phone initial";
            Place(this.TabOptions, this.FilterPhoneInitial, 150, 200, 200);
            this.FilterPhoneInitial.TextChanged += new System.EventHandler(this.FilterPhoneInitial_TextChanged);
            Place(this.TabOptions, this.FilterPhoneInitialInfo, 150, 225, 400);
            Place(this.TabOptions, this.LblInterval, 10, 260, 400);
            Place(this.TabOptions, this.LblIntervalList, 20, 290, 120);
            Place(this.TabOptions, this.IntervalListMin, 150, 290, 50);
            Place(this.TabOptions, this.uiLabel11, 205, 290, 15);
            Place(this.TabOptions, this.IntervalListMax, 225, 290, 50);
            Place(this.TabOptions, this.LblSecond1, 280, 290, 80);
            Place(this.TabOptions, this.LblIntervalNextPage, 20, 320, 120);
            Place(this.TabOptions, this.IntervalNextPageMin, 150, 320, 50);
            Place(this.TabOptions, this.uiLabel7, 205, 320, 15);
            Place(this.TabOptions, this.IntervalNextPageMax, 225, 320, 50);
            Place(this.TabOptions, this.LblSecond2, 280, 320, 80);
            Place(this.TabOptions, this.LblIntervalDetail, 20, 350, 120);
            Place(this.TabOptions, this.IntervalDetailMin, 150, 350, 50);
            Place(this.TabOptions, this.uiLabel1, 205, 350, 15);
            Place(this.TabOptions, this.IntervalDetailMax, 225, 350, 50);
            Place(this.TabOptions, this.LblSecond3, 280, 350, 80);
            this.uiLabel11.Text = this.uiLabel7.Text = this.uiLabel1.Text = "-";
            Place(this.TabOptions, this.BtnReset, 20, 390, 150);
            this.BtnReset.Click += new System.EventHandler(this.BtnReset_Click);
            // 
            // TabFilters
            // 
            Place(this.TabFilters, this.LblFilterUrls, 10, 10, 400);
            Place(this.TabFilters, this.FilterUrls, 10, 40, 540);
            this.FilterUrls.Multiline = true;
            this.FilterUrls.AcceptsReturn = true;
            this.FilterUrls.ScrollBars = ScrollBars.Both;
            this.FilterUrls.Height = 360;
            // 
            // FrmRealstateviewComAuSetting
            // 
            this.ClientSize = new System.Drawing.Size(580, 500);
            this.Controls.Add(this.Tab1);
            this.Tab1.BringToFront();
            this.Load += new System.EventHandler(this.FrmRealstateviewComAuSetting_Load);
        }

        private static void Place(Control parent, Control control, int x, int y, int width)
        {
            control.Location = new System.Drawing.Point(x, y);
            control.Width = width;
            parent.Controls.Add(control);
        }

        /// <summary>OK writes the fields that have no handler of their own into Session.Cfg.</summary>
        protected override bool CheckData()
        {
            var cfg = Session.Cfg;
            cfg.Username = Username.Text;
            cfg.Password = Password.Text == "" ? "" : Password.Text.EncryptRSA("secret_password_key");
            cfg.IntervalListMin = Number(IntervalListMin, cfg.IntervalListMin);
            cfg.IntervalListMax = Number(IntervalListMax, cfg.IntervalListMax);
            cfg.IntervalNextPageMin = Number(IntervalNextPageMin, cfg.IntervalNextPageMin);
            cfg.IntervalNextPageMax = Number(IntervalNextPageMax, cfg.IntervalNextPageMax);
            cfg.IntervalDetailMin = Number(IntervalDetailMin, cfg.IntervalDetailMin);
            cfg.IntervalDetailMax = Number(IntervalDetailMax, cfg.IntervalDetailMax);
            cfg.FilterUrls = FilterUrls.Text;
            return true;
        }

        /// <summary>The number in box, else the old value.</summary>
        private static int Number(UITextBox box, int old)
        {
            return int.TryParse(box.Text, out var value) ? value : old;
        }
    }
}
