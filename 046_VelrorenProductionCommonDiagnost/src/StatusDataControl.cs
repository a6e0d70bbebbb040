/*
 * A WinForms ListView that shows one status entry as property and value rows in a two-column
 * details view. LoadStatus clears the list and adds fixed rows for the entry's core fields. It
 * then adds one highlighted row per additional property and sizes the value column to fit. Every
 * row goes through MakeListViewItem, which keeps the full text in the item's tooltip and a
 * shortened copy in the visible cell. A MouseMove handler, hooked up in InitializeComponent, shows
 * that full text in a separate ToolTip when the pointer moves over a row.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Velroren.Production.Common.Diagnostics.Ui.WinForms
{
    [Serializable]
    public class StatusDataControl : ListView
    {
        private ColumnHeader _nameHeader;
        private ColumnHeader _valueHeader;
        private IContainer components;
        private ToolTip mTooltip = new ToolTip();
        /// <summary>
        /// Starts at (-1, -1) so that the first reported mouse position normally differs and gets
        /// handled.
        /// </summary>
        private System.Drawing.Point _lastPos = new System.Drawing.Point(-1, -1);

        public StatusDataControl()
        {
            this.ShowItemToolTips = true;
            // This hooks up the MouseMove handler; the columns are added only after it.
            this.InitializeComponent();
            this.View = View.Details;
            _nameHeader = Columns.Add("Property", 150, HorizontalAlignment.Left);
            // The 2000 width is only a starting value, because LoadStatus resizes this column to
            // its content.
            _valueHeader = Columns.Add("Value", 2000, HorizontalAlignment.Left);
        }

        /// <summary>
        /// Assigns an <see cref="IStatusEntry"/> object to the <see cref="StatusDataControl"/>. 
        /// </summary>
        /// <param name="entry">
        /// The entry to be loaded.
        /// </param>
        public void LoadStatus(IStatusEntry entry)
        {
            // Clearing comes first, so a null entry leaves the control empty.
            Items.Clear();

            if (entry == null)
            {
                return;
            }

            Items.Add(MakeListViewItem(ImageResources.StatusDataControl_LoadStatus_Kind, entry.Kind));

            // Rows for errors and warnings appear only when the entry also implements
            // IStatusFlags.
            var statusErrorWarning = entry as IStatusFlags;

            if (statusErrorWarning != null)
            {
                Items.Add(MakeListViewItem(ImageResources.StatusDataControl_LoadStatus_HasErrors, statusErrorWarning.HasErrors));
                Items.Add(MakeListViewItem(ImageResources.StatusDataControl_LoadStatus_HasWarnings, statusErrorWarning.HasWarnings));
            }

            Items.Add(MakeListViewItem(ImageResources.StatusDataControl_LoadStatus_Timestamp, entry.Timestamp.ToLocalTime()));
            Items.Add(MakeListViewItem(ImageResources.StatusDataControl_LoadStatus_Classification, entry.Classification));
            Items.Add(MakeListViewItem(ImageResources.StatusDataControl_LoadStatus_Message, entry.Message));
            Items.Add(MakeListViewItem(ImageResources.StatusDataControl_LoadStatus_Description, entry.Description));

            var props = entry.AdditionalProperties;

            if (props != null)
            {
                // Property keys are used as row names as they are, and the Info colours set these
                // rows apart from the fixed ones.
                foreach (var p in props)
                {
                    ListViewItem item = MakeListViewItem(p.Key, p.Value);
                    item.BackColor = System.Drawing.SystemColors.Info;
                    item.ForeColor = System.Drawing.SystemColors.InfoText;
                    Items.Add(item);
                }
            }

            // Column 1 is the value column, so it is sized to its widest cell, which is the
            // truncated text.
            AutoResizeColumn(1, ColumnHeaderAutoResizeStyle.ColumnContent);
        }

        private ListViewItem MakeListViewItem(string name, object value)
        {
            ListViewItem item = new ListViewItem(name);
            // A null value is shown as "(null)" rather than left blank.
            string serializedValue = (value != null) ? value.ToString() : "(null)";
            item.ToolTipText = serializedValue;
            item.SubItems.Add(TruncateString(serializedValue));

            return item;
        }

        private static string TruncateString(string originalString)
        {
            if (string.IsNullOrEmpty(originalString))
            {
                return originalString;
            }

            // A string of 258 characters passes unchanged, while a 300-character string goes
            // through Truncate(256) and gets "..." appended.
            if (originalString.Length < 259)
            {
                return originalString;
            }

            //Truncate the string
            string result = string.Copy(originalString);
            result = result.Truncate(256);

            return result + "...";
        }

        private void StatusDataControl_MouseMove(object sender, MouseEventArgs e)
        {
            var item = this.HitTest(e.X, e.Y);

            // Repeated MouseMove events at the same point are skipped, so Show is not called again
            // while the pointer rests.
            if (_lastPos != e.Location)
            {
                if (item.Item != null && item.SubItem != null)
                {
                    mTooltip.ToolTipTitle = item.Item.Text;
                    // The title is the row name and the text is the full, untruncated value, shown
                    // at the pointer for 20000 ms.
                    mTooltip.Show(item.Item.ToolTipText, item.Item.ListView, e.X, e.Y, 20000);
                }
                else
                {
                    mTooltip.SetToolTip(this, string.Empty);
                }
            }

            // The position is recorded whether or not a tooltip was shown.
            _lastPos = e.Location;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The base ListView is disposed whether or not components was set.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            // 
            // StatusDataControl 
            // 
            this.MouseMove += new MouseEventHandler(this.StatusDataControl_MouseMove);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
