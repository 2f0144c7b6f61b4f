/*
 * Drives the Configurator's forms on the test thread, checking English texts and the
 * background-task callbacks. Each test expects its outcome by the time the call under test
 * returns.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Configurator;
using Configurator.Forms;
using Xunit;

namespace Tests
{
    public class ConfiguratorTests
    {
        private static string Text(Form form, string control) => form.Controls.Find(control, true)[0].Text;

        [Fact]
        public void ContextWithNoConfigShowsMainWithItsEnglishTexts()
        {
            // With a folder that holds no config, the context is expected to show Main as its main
            // form.
            using (var context = new ConfiguratorContext(AgentTests.NewFolder()))
            {
                var main = Assert.IsType<Main>(context.MainForm);
                Assert.True(main.Visible);
                Assert.Equal("Acomba Cloud", main.Text);
                Assert.Equal("Synchronization status", Text(main, "grpStatus"));
                Assert.Equal("Status:", Text(main, "lblServiceStatus"));
                Assert.Equal("Start", Text(main, "btnStartService"));
                Assert.Equal("Stop", Text(main, "btnStopService"));
                Assert.Equal("Restart", Text(main, "btnRestartService"));
                Assert.Equal("Close", Text(main, "btnClose"));
            }
        }

        [Fact]
        public void I18nTakesTheFormKeyFirstThenTheBareKey()
        {
            // Main is built with null, then extra controls are added so that i18n meets one nested
            // control and one without a text key.
            var main = new Main(null);
            var btnCancel = new Button { Name = "btnCancel", Text = "unchanged" };
            var btnOther = new Button { Name = "btnOther", Text = "unchanged" };
            var group = new GroupBox { Name = "grpOther" };
            group.Controls.Add(btnCancel);
            main.Controls.AddRange(new Control[] { group, btnOther });

            Program.i18n(main, main.Controls);

            Assert.Equal("Close", Text(main, "btnClose"));
            // btnCancel sits inside a group box, so this expects i18n to reach nested controls.
            Assert.Equal("Cancel", btnCancel.Text);
            Assert.Equal("unchanged", btnOther.Text);
            // Reading Instance builds the dialog on first use, and its constructor translates its
            // own texts.
            Assert.Equal("Operation in progress....", ProgressDialog.Instance.Text);
            Assert.Null(Program.i18n("noSuchKey"));
        }

        [Fact]
        public void BackgroundTaskHandsTheOutcomeToItsCallbacksWithTheDialogHidden()
        {
            // Gives the test thread a Windows Forms synchronization context before any task runs.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var failure = new InvalidOperationException("service failed");
            Exception received = null;
            bool succeeded = false;

            new BackgroundTask(() => throw failure, () => succeeded = true, e => received = e).ExecuteWithProgressDialog(true, "working");
            Assert.Same(failure, received);
            Assert.False(succeeded);
            Assert.False(ProgressDialog.Instance.Visible);

            received = null;
            // Success records whether the dialog was already hidden when the callback ran, and a
            // null message is passed.
            new BackgroundTask(() => { }, () => succeeded = !ProgressDialog.Instance.Visible, e => received = e).ExecuteWithProgressDialog(true, null);
            Assert.True(succeeded);
            Assert.Null(received);
        }
    }
}
