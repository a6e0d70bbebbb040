// Written for this build: the message centre window that Module1.ShowStatusWindow opens over the
// application's status. The first commit uses it but does not hold it.
using System;
using System.Windows.Forms;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Diagnostics.Ui.WinForms;

namespace Velroren.Production.Ofm.Diagnostics
{
    /// <summary>
    /// Shows the entries of a status as a tree, follows the entries added to it, and asks for the
    /// status to be cleared with its Clear button. Closing it hides it, so it can be shown again.
    /// </summary>
    public class OfmStatusDialog : Form
    {
        private readonly StatusTreeControl tree = new StatusTreeControl { Dock = DockStyle.Fill };

        public OfmStatusDialog()
        {
            Text = "Message Center";
            Width = 600;
            Height = 400;
            var clear = new Button { Text = "Clear", Dock = DockStyle.Bottom };
            clear.Click += (sender, e) => StatusCleared?.Invoke(this, EventArgs.Empty);
            Controls.Add(tree);
            Controls.Add(clear);
        }

        /// <summary>
        /// Raised when the user asks for the status to be cleared.
        /// </summary>
        public event EventHandler StatusCleared;

        public void LoadStatus(IStatusReader reader)
        {
            var ofmReader = reader as OfmStatusReader;
            if (ofmReader != null)
                ofmReader.StatusUpdatedEvent += (sender, e) => Reload(reader);
            tree.LoadStatus(reader.Children);
        }

        // Entries may be recorded on any thread; the tree is filled on the window's thread.
        private void Reload(IStatusReader reader)
        {
            if (InvokeRequired)
                BeginInvoke(new Action(() => tree.LoadStatus(reader.Children)));
            else
                tree.LoadStatus(reader.Children);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
