using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// The base of the well editor's tab views (tubulars, heat transfer, gas lift injection): once
    /// loaded, a view registers with the well editor that holds it, which asks it to validate its
    /// controls when its tab is shown; its grid's rules are validated again when its data change.
    /// </summary>
    public class WellEditorValidationUpdate : UserControl, IWellEditorValidationUpdate
    {
        /// <summary>The view's grid, whose binding group holds its validation rules.</summary>
        protected DataGrid _grid;

        /// <summary>The header of the well editor's tab that shows this view.</summary>
        public virtual string HeaderLabel => string.Empty;

        /// <summary>Validates the grid's rules against its current rows.</summary>
        public virtual void ValidateControls()
        {
            _grid?.BindingGroup?.ValidateWithoutUpdate();
        }

        protected void BoreholeTubingView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsLoaded)
                ValidateControls();
        }

        protected void OnLoaded(object sender, RoutedEventArgs e)
        {
            FindWellHeadView()?.SubscribeToValidationUpdate(this, true);
            ValidateControls();
        }

        protected void OnUnloaded(object sender, RoutedEventArgs e)
        {
            FindWellHeadView()?.SubscribeToValidationUpdate(this, false);
        }

        private WellHeadView FindWellHeadView()
        {
            DependencyObject element = this;
            while (element != null && !(element is WellHeadView))
                element = VisualTreeHelper.GetParent(element) ?? LogicalTreeHelper.GetParent(element);
            return element as WellHeadView;
        }
    }
}
