using System.Windows.Forms;

namespace Configurator.Forms
{
    public static class MyMessageBox
    {
        /// <summary>
        /// Shows a message box owned by owner, so that it stays in front of it.
        /// </summary>
        public static DialogResult ShowDialog(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
