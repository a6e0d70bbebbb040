using System.Windows.Data;

namespace Velroren.Production.Ofm.UI
{
    /// <summary>
    /// The variables grid's data context: the variables and the view the grid shows, filters and
    /// groups.
    /// </summary>
    public class CalcVarDataModel
    {
        private CalculatedVariableCollection _variables;

        public CollectionViewSource ViewSource { get; } = new CollectionViewSource();

        public CalculatedVariableCollection Variables
        {
            get { return _variables; }
            set
            {
                _variables = value;
                ViewSource.Source = value;
            }
        }
    }
}
