namespace AcombaWindowsService
{
    partial class ProjectInstaller
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.AcombaServiceProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            this.AcombaServiceInstaller = new System.ServiceProcess.ServiceInstaller();
            // 
            // AcombaServiceProcessInstaller
            // 
            this.AcombaServiceProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.AcombaServiceProcessInstaller.Password = null;
            this.AcombaServiceProcessInstaller.Username = null;
            // 
            // AcombaServiceInstaller
            // 
            this.AcombaServiceInstaller.DelayedAutoStart = true;
            this.AcombaServiceInstaller.Description = "AlviLix - Acomba Agent";
            this.AcombaServiceInstaller.DisplayName = "AlviLix - Acomba Agent";
            this.AcombaServiceInstaller.ServiceName = "AlviLix - Acomba Agent";
            this.AcombaServiceInstaller.ServicesDependedOn = new string[] {
        ""};
            this.AcombaServiceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            // 
            // ProjectInstaller
            // 
            this.AfterInstall += new System.Configuration.Install.InstallEventHandler(this.ProjectInstaller_AfterInstall);
            this.BeforeInstall += new System.Configuration.Install.InstallEventHandler(this.ProjectInstaller_BeforeInstall);
            this.BeforeUninstall += new System.Configuration.Install.InstallEventHandler(this.ProjectInstaller_BeforeUninstall);
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.AcombaServiceProcessInstaller,
            this.AcombaServiceInstaller});

        }

        private System.ServiceProcess.ServiceProcessInstaller AcombaServiceProcessInstaller;
        private System.ServiceProcess.ServiceInstaller AcombaServiceInstaller;

        #endregion
    }
}
