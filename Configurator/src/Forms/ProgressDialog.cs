using System.Drawing;
using System.Windows.Forms;

namespace Configurator.Forms
{
    /// <summary>
    /// The dialog shown while a BackgroundTask runs. One instance is made and reused.
    /// </summary>
    public class ProgressDialog : Form
    {
        private static ProgressDialog instance;

        public static ProgressDialog Instance => instance ?? (instance = new ProgressDialog());

        private Label lblMessage;

        private ProgressDialog()
        {
            InitializeComponent();
            Program.i18n(this, Controls);
        }

        public string Message
        {
            get => lblMessage.Text;
            set => lblMessage.Text = value;
        }

        protected override void SetVisibleCore(bool value)
        {
            // BackgroundTask ends the modal dialog with Hide. Under Mono that leaves the other
            // windows disabled, while ending it through DialogResult enables them again.
            if (!value && Modal) DialogResult = DialogResult.OK;
            base.SetVisibleCore(value);
        }

        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Dock = DockStyle.Fill;
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // ProgressDialog
            // 
            this.ClientSize = new Size(320, 90);
            this.ControlBox = false;
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "ProgressDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
