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
            this.AcombaServiceInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            this.AcombaServiceComponent = new System.ServiceProcess.ServiceInstaller();
            // 
            // AcombaServiceInstaller
            // 
            this.AcombaServiceInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.AcombaServiceInstaller.Password = null;
            this.AcombaServiceInstaller.Username = null;
            // 
            // AcombaServiceComponent
            // 
            this.AcombaServiceComponent.DelayedAutoStart = true;
            this.AcombaServiceComponent.Description = "AlviLix - Acomba Agent";
            this.AcombaServiceComponent.DisplayName = "AlviLix - Acomba Agent";
            this.AcombaServiceComponent.ServiceName = "AlviLix - Acomba Agent";
            this.AcombaServiceComponent.ServicesDependedOn = new string[] {
        ""};
            this.AcombaServiceComponent.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            // 
            // ProjectInstaller
            // 
            this.AfterInstall += new System.Configuration.Install.InstallEventHandler(this.ProjectInstaller_AfterInstall);
            this.BeforeInstall += new System.Configuration.Install.InstallEventHandler(this.ProjectInstaller_BeforeInstall);
            this.BeforeUninstall += new System.Configuration.Install.InstallEventHandler(this.ProjectInstaller_BeforeUninstall);
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.AcombaServiceInstaller,
            this.AcombaServiceComponent});

        }

        private System.ServiceProcess.ServiceProcessInstaller AcombaServiceInstaller;
        private System.ServiceProcess.ServiceInstaller AcombaServiceComponent;

        #endregion
    }
}
