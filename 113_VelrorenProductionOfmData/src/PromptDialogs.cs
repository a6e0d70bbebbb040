// Written for this build: the first commit shows these two dialogs but holds no code for them.
// Their layout is built here in its plainest form: a label, one input and OK/Cancel.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Velroren.Production.Ofm.Data
{
    /// <summary>
    /// A small modal dialog asking for one value.
    /// </summary>
    internal abstract class PromptDialog : Form
    {
        protected PromptDialog(string title, string prompt, Control input)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 100);

            Label label = new Label { Text = prompt, Location = new Point(12, 12), Size = new Size(296, 20) };
            input.Location = new Point(12, 36);
            input.Size = new Size(296, 20);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(152, 66), Size = new Size(75, 23) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(233, 66), Size = new Size(75, 23) };
            Controls.AddRange(new Control[] { label, input, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }

    /// <summary>
    /// Asks for the password of a connection.
    /// </summary>
    internal sealed class PasswordDialog : PromptDialog
    {
        private readonly TextBox passwordText;

        public PasswordDialog(string connectionDescription)
            : this(connectionDescription, new TextBox { UseSystemPasswordChar = true })
        {
        }

        private PasswordDialog(string connectionDescription, TextBox passwordText)
            : base("Password", string.Format("Password for {0}:", connectionDescription), passwordText)
        {
            this.passwordText = passwordText;
        }

        public string Password => passwordText.Text;
    }

    /// <summary>
    /// Asks which Oracle user owns the project tables; the suggested owner is chosen first when it
    /// is in the list.
    /// </summary>
    internal sealed class OracleOwnerDlg : PromptDialog
    {
        private readonly ComboBox ownerCombo;

        public OracleOwnerDlg(List<string> owners, string suggestedOwner)
            : this(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList })
        {
            ownerCombo.Items.AddRange(owners.ToArray());
            int index = owners.IndexOf(suggestedOwner);
            ownerCombo.SelectedIndex = index >= 0 ? index : 0;
        }

        private OracleOwnerDlg(ComboBox ownerCombo)
            : base("Oracle Owner", "Owner of the project tables:", ownerCombo)
        {
            this.ownerCombo = ownerCombo;
        }

        public string OracleOwner => ownerCombo.Text;
    }
}
