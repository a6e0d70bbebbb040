using System.Windows.Controls;

namespace Velroren.Production.Engineering.Simulation.Settings.Views
{
    /// <summary>A dialog body that asks for one text, opening on the current one.</summary>
    public partial class GetStringDialogView : UserControl
    {
        public GetStringDialogView()
        {
            InitializeComponent();
        }

        /// <summary>The text the box opens with.</summary>
        public string OldValue
        {
            get { return ValueTextBox.Tag as string; }
            set
            {
                ValueTextBox.Tag = value;
                ValueTextBox.Text = value;
            }
        }

        /// <summary>The text the user entered.</summary>
        public string StringValue => ValueTextBox.Text;
    }
}
