/*
 * Runs a single action on a worker thread while the shared progress dialog is shown, then hides
 * the dialog and calls either the success or the failure callback. ExecuteWithProgressDialog sets
 * the message, starts the worker and only then shows the dialog, because a modal dialog blocks
 * until the completion handler hides it.
 */
using Configurator.Forms;
using System;
using System.ComponentModel;
using System.Threading;

namespace Configurator
{
    public class BackgroundTask : BackgroundWorker
    {
        public Action Action { get; }
        public Action OnSuccess { get; }
        public Action<Exception> OnFailure { get; }

        public BackgroundTask(Action action, Action onSuccess, Action<Exception> onFailure)
        {
            OnFailure = onFailure;
            OnSuccess = onSuccess;
            Action = action;

            this.DoWork += doWork;
            this.RunWorkerCompleted += runWorkerCompleted;
        }

        private void doWork(object sender, DoWorkEventArgs e)
        {
            // give time to show dialog
            Thread.Sleep(500);
            // Any exception thrown here is captured by BackgroundWorker and handed to
            // runWorkerCompleted as Error.
            Action();
        }

        private void runWorkerCompleted(object sender, RunWorkerCompletedEventArgs runWorkerCompletedEvent)
        {
            ProgressDialog.Instance.Hide();

            // All three callbacks are invoked without a null check, so each must be supplied.
            if (runWorkerCompletedEvent.Error != null)
                OnFailure(runWorkerCompletedEvent.Error);
            else
                OnSuccess();
        }

        public void updateMessage(string message)
        {
            ProgressDialog.Instance.Message = message;
        }

        public BackgroundTask ExecuteWithProgressDialog(bool modal, string message)
        {
            if(message != null) ProgressDialog.Instance.Message = message;
            else ProgressDialog.Instance.Message = Program.i18n("msgProcessing");

            RunWorkerAsync();
            try
            {
                if(modal) ProgressDialog.Instance.ShowDialog();
                else ProgressDialog.Instance.Show();
            }
            catch
            {
                // linux mono patch
                ProgressDialog.Instance.Visible = true;
            }


            // Returns the same instance so the call can be chained after the constructor.
            return this;
        }
    }
}
