/*
 * Main window of the Configurator. Its buttons pass service start, stop and restart to the
 * ConfiguratorContext it was given, and its texts come from Program.i18n. A MainController
 * refreshes the service status label whenever the window is activated, and a restore message from
 * a second copy of the program brings the window back to the front.
 */
using System;
using System.Windows.Forms;

namespace Configurator.Forms
{
    public partial class Main : Form
    {
        private readonly ConfiguratorContext context;

        public MainController Controller { get; }

        public Main(ConfiguratorContext context)
        {
            this.context = context;
            InitializeComponent();
            // Runs after InitializeComponent, since it sets the text of the controls that call
            // creates; the title set next replaces any form title it gave.
            Program.i18n(this, Controls);
            Text = Program.i18n("mainWindowTitle");

            // The status is read again each time the window opens or comes back.
            Controller = new MainController(this);
            Activated += Controller.Refresh;
        }

        private void btnStartService_Click(object sender, EventArgs e)
        {
            context.StartService();
        }

        private void btnStopService_Click(object sender, EventArgs e)
        {
            context.StopService();
        }

        private void btnRestartService_Click(object sender, EventArgs e)
        {
            context.RestartService();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void WndProc(ref Message m)
        {
            // Sent by a second instance of the program: the window is shown again in front.
            if (m.Msg == Program.RF_RESTORE_FORM)
            {
                Show();
                if (WindowState == FormWindowState.Minimized) WindowState = FormWindowState.Normal;
                Activate();
            }
            // Every message, the restore one included, still goes on to the default handling.
            base.WndProc(ref m);
        }
    }
}
