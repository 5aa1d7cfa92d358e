/*
 * Settings dialog that shows the application's configuration for one session and pushes several
 * edits straight back into it. The constructor builds the controls and applies translated
 * captions. The Load handler fills the controls from Session.Cfg through SetCfg and only then sets
 * SdhInit. Because SdhInit stays false while the controls are first filled, the change handlers do
 * not rebuild the phone-prefix preview until loading is finished. The phone-format box, the
 * save-only-with-phone check box and the prefix text box write their values into Session.Cfg as
 * they change.
 */
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Obsalin
{
    public partial class FrmRealstateviewComAuSetting : UIEditForm
    {
        private AppSession Session;
        /// <summary>
        /// Stays false until the first SetCfg in Load has run, so the preview is built once with
        /// the loaded values rather than after each control is filled.
        /// </summary>
        private bool SdhInit;
        private System.ComponentModel.IContainer components;
        private UITabControl Tab1;
        private System.Windows.Forms.TabPage TabOptions;
        private System.Windows.Forms.TabPage TabFilters;
        private UITextBox FilterUrls;
        private UILabel LblFilterUrls;
        private UILabel LblSecond1;
        private UITextBox IntervalListMin;
        private UILabel LblIntervalList;
        private UILabel uiLabel11;
        private UITextBox IntervalListMax;
        private UILabel uiLabel7;
        private UITextBox IntervalNextPageMax;
        private UILabel LblSecond2;
        private UITextBox IntervalNextPageMin;
        private UILabel LblIntervalNextPage;
        private UILabel uiLabel1;
        private UITextBox IntervalDetailMax;
        private UILabel LblSecond3;
        private UITextBox IntervalDetailMin;
        private UILabel LblIntervalDetail;
        private UISymbolButton BtnReset;
        private UITextBox Password;
        private UILabel LblPassword;
        private UITextBox Username;
        private UILabel LblUsername;
        private UILabel LblLogin;
        private UILabel LblInterval;
        private UILabel LblOptions;
        private UICheckBox IsSaveOnlyHasPhone;
        private UILabel FilterPhoneInitialInfo;
        private UITextBox FilterPhoneInitial;
        private UILabel LblPhoneFormat;
        private UILabel LblFilterPhoneInitial;
        private UIComboBox PhoneFormat;

        public FrmRealstateviewComAuSetting(AppSession session)
        {
            SdhInit = false;
            components = null;

            InitializeComponent();
            Session = session;
            // The tab pages are given the form's background colour so they match the surrounding
            // dialog.
            TabOptions.BackColor = BackColor;
            TabFilters.BackColor = BackColor;

            // The form adds itself to App.TranslateForms and translates its captions straight
            // away.
            App.TranslateForms.Add(this);
            TranslateForm();
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The configuration is updated even before loading ends, so filling the box in SetCfg
            // also writes the format back into Session.Cfg.
            Session.Cfg.PhoneFormat = PhoneFormat.Text;
            if (SdhInit)
                SetFilterPhoneInitial();
        }

        private void FrmRealstateviewComAuSetting_Load(object sender, EventArgs e)
        {
            SetCfg(Session.Cfg);
            SdhInit = true;
            SetFilterPhoneInitial();
        }

        private void BtnReset_Click(object sender, EventArgs e)
        {
            // A new AppSettings supplies the defaults. Filling the controls from it fires the
            // change handlers above, so those defaults also reach Session.Cfg.
            AppSettings cfg = new AppSettings();
            SetCfg(cfg);
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (SdhInit) SetFilterPhoneInitial();
        }

        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            // The password box is cleared first, so an empty stored password leaves it blank
            // instead of keeping the previous text.
            Password.Text = "";
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            // An unmatched format gives FindStringExact a result of -1, which is assigned directly
            // as the selected index.
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);
            if (!string.IsNullOrEmpty(cfg.Password))
                Password.Text = cfg.Password.DecryptRSA("secret_password_key");
            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;
            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();
            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();
            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();
            FilterUrls.Text = cfg.FilterUrls;
        }

        public void TranslateForm()
        {
            var trans = Sunny.UI.BaseConfig<TranslationText>.Current;

            Text = trans.Options;
            TabOptions.Text = trans.Options;
            TabFilters.Text = trans.Filters;

            LblLogin.Text = trans.Login;
            LblUsername.Text = trans.Username;
            LblPassword.Text = trans.Password;

            LblOptions.Text = trans.Options;
            IsSaveOnlyHasPhone.Text = trans.IsSaveOnlyHasPhone;

            LblInterval.Text = trans.Interval;
            LblIntervalList.Text = trans.GetList;
            LblIntervalNextPage.Text = trans.NextPage;
            LblIntervalDetail.Text = trans.GetDetail;
            LblSecond1.Text = trans.Seconds;
            LblSecond2.Text = trans.Seconds;
            LblSecond3.Text = trans.Seconds;

            LblFilterUrls.Text = trans.FilterBlockedUrls;
            BtnReset.Text = trans.ResetDefault;
        }

        /// <summary>
        /// Rebuilds the prefix preview label from the prefix text and the selected phone format. It
        /// also saves the cleaned prefix text into Session.Cfg.
        /// </summary>
        public void SetFilterPhoneInitial()
        {
            var info = "";

            try
            {
                // Assigning Text here raises TextChanged again. That handler calls this method
                // once more, and by then there is nothing left to remove.
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace("桰", "");
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
                
                if (!string.IsNullOrEmpty(PhoneFormat.Text) && !string.IsNullOrEmpty(FilterPhoneInitial.Text))
                {
                    // The part of the format text between the two markers becomes the prefix for
                    // every preview entry.
                    var pattern = StringHelper.GetBetween(PhoneFormat.Text, "Ⴞ", "뺚");

                    if (!string.IsNullOrEmpty(FilterPhoneInitial.Text))
                    {
                        // Each separated piece becomes one entry made of the pattern, the piece
                        // and a fixed suffix. For example, two pieces give two entries, joined
                        // with the two-character separator.
                        var filters = FilterPhoneInitial.Text.Split("洭", StringSplitOptions.None);
                        var list = new List<string>();

                        foreach (string phone in filters)
                            list.Add(pattern + phone + "옘옘");

                        info = string.Join("\uE81C\uE810", list);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is logged and leaves info empty, so the label still shows the
                // translated hint text.
                App.Debug("ྃྵྤྖྐྵྼྤྵྡྷྀྸ྿྾ྵྙ྾ྐྵྤྐྵྱྼ\u0FEA\u0FF0" + ex.Message, "憏憸憸憥憸");
            }

            FilterPhoneInitialInfo.Text = info + "䵉䵇" + Sunny.UI.BaseConfig<TranslationText>.Current.PhoneInitial;

        }

        /// <summary>
        /// Disposes the designer container when it exists, then lets the base form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
