using System;
using Configurator.Forms;

namespace Configurator
{
    public class MainController
    {
        private readonly Main main;

        public MainController(Main main)
        {
            this.main = main;
        }

        /// <summary>
        /// Shows the agent service's status, or nothing when it can't be read.
        /// </summary>
        public void Refresh(object sender, EventArgs e)
        {
            main.lblServiceStatusValue.Text = Utilities.Service.GetServiceStatus(AcombaService.Service.TALRAVIK_SYNC_SERVICE_NAME)?.ToString();
        }
    }
}
