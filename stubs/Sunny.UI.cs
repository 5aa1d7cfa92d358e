// Stand-in for the SunnyUI package, which is not served: the form bases, the style and the
// controls that this program calls, as the plain Windows Forms controls. Called members only.
using System.Windows.Forms;

namespace Sunny.UI
{
    public enum UIStyle
    {
        Orange
    }

    public class UIForm : Form
    {
        /// <summary>Asks a Yes/No question; true for Yes.</summary>
        public virtual bool ShowAskDialog(string title, string message, UIStyle style, bool showMask)
        {
            return MessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public void ShowWarningDialog(string message, bool showMask)
        {
            MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>Draws the form again in its style.</summary>
        public void Render()
        {
            Refresh();
        }
    }

    /// <summary>A dialog with OK and Cancel buttons; IsOK is true after OK.</summary>
    public class UIEditForm : UIForm
    {
        public bool IsOK { get; private set; }

        public UIEditForm()
        {
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var btnOK = new Button { Text = "OK" };
            btnOK.Click += (sender, e) =>
            {
                IsOK = CheckData();
                if (IsOK)
                    DialogResult = DialogResult.OK;
            };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });
            Controls.Add(buttons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>Called on OK; the dialog closes when it answers true.</summary>
        protected virtual bool CheckData()
        {
            return true;
        }
    }

    /// <summary>A configuration with one shared instance.</summary>
    public class BaseConfig<T> where T : BaseConfig<T>, new()
    {
        public static T Current { get; } = new T();
    }

    public class UITabControl : TabControl { }

    public class UITextBox : TextBox { }

    public class UILabel : Label { }

    public class UISymbolButton : Button { }

    public class UICheckBox : CheckBox { }

    public class UIComboBox : ComboBox { }
}
