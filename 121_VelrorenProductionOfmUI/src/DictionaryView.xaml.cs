using System.Windows.Controls;

namespace Velroren.Production.Ofm.UI
{
    /// <summary>
    /// Maps catalog parameters to workspace variables; shown by CalcVarsGridWindow in dictionary
    /// mode.
    /// </summary>
    public partial class DictionaryView : UserControl
    {
        private ParameterVariableCollection _parameterVariables;

        public DictionaryView()
        {
            InitializeComponent();
        }

        public ParameterVariableCollection ParameterVariables
        {
            get { return _parameterVariables; }
            set
            {
                _parameterVariables = value;
                _grid.ItemsSource = value;
                _fieldColumn.ItemsSource = value == null ? null : value.AllOfmVariables;
            }
        }
    }
}
