/*
 * Code-behind for a WPF user control whose only work is loading its XAML layout in the
 * constructor, excluded from code coverage.
 */
using System.Windows;
using System.Windows.Controls;
using Velroren.Production.Engineering.UI.Primitives;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views
{
    /// <summary>
    /// Interaction logic for PQCurveView.xaml
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public partial class PQCurveView : UserControl
    {
        #region Public Methods

        public PQCurveView()
        {
            // Builds the elements declared in the XAML; without this call the control stays empty.
            InitializeComponent();
        }

        #endregion Public Methods
    }
}
