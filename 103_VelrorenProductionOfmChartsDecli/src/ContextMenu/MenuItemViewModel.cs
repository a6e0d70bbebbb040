/*
 * Base view model for chart context-menu entries. It holds the owning chart, a child list for
 * submenus, a command and a free Tag, and it starts visible.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.ContextMenu
{
    public class MenuItemViewModel
    {
        public MenuItemViewModel(MultiChartViewModel chartViewModel)
        {
            ChartViewModel = chartViewModel;
            ChildMenuItems = new List<MenuItemViewModel>();
            Visibility = Visibility.Visible;
        }

        /// <summary>
        /// A title passed here shows only when a subclass does not override Title.
        /// </summary>
        public MenuItemViewModel(MultiChartViewModel chartViewModel, string title)
        {
            Title = title;
            ChartViewModel = chartViewModel;
            ChildMenuItems = new List<MenuItemViewModel>();
            Visibility = Visibility.Visible;
        }
        
        public virtual string Title { get; }

        public MultiChartViewModel ChartViewModel { get; }

        public List<MenuItemViewModel> ChildMenuItems { get; set; }

        /// <summary>
        /// Virtual, so subclasses can compute visibility. A base instance stays Visible, as both
        /// constructors set it.
        /// </summary>
        public virtual Visibility Visibility { get; }

        public ICommand Command { get; set; }

        public object Tag { get; set; }
    }
}
