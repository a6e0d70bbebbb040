/*
 * Clicking a grouping toggle regroups a shared CollectionViewSource: existing groups are cleared,
 * and a checked toggle adds its column's group description and records that column's header label
 * as the current group name.
 */
using Velroren.Production.Ofm.UI.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.ComponentModel;

namespace Velroren.Production.Ofm.UI.Themes
{
    /// <summary>
    /// Interaction logic for GrouppingTemplate.xaml
    /// </summary>
    public partial class GrouppingTemplate : UserControl
    {
        /// <summary>
        /// Passes through to the inner toggle, so the column the template groups by is the one
        /// stored on toggleBtn.
        /// </summary>
        public eGridHeadersEnum ColumnType
        {
            get
            {
                return toggleBtn.ColumnType;
            }
            set
            {
                toggleBtn.ColumnType = value;
            }
        }

        /// <summary>
        /// GroupClick regroups this view, so it has to be assigned before the toggle is clicked.
        /// </summary>
        public CollectionViewSource ViewSource { get; set; }

        public GrouppingTemplate() 
        {
            InitializeComponent();
        }

        private void GroupClick(object sender, RoutedEventArgs e)
        {
            OfmToggleButton toggle = sender as OfmToggleButton;

            if (toggle != null)
            {
                try
                {
                    // Clearing first keeps at most one grouping applied, and an unchecked toggle
                    // leaves the view ungrouped.
                    ViewSource.GroupDescriptions.Clear();

                    if ((bool)toggle.IsChecked)
                    {
                        // Both lookups use the same column key, so the label and group description
                        // match.
                        CalculatedVariable.CurrentGroupName = VariablesGrid.HeadersLabels[toggle.ColumnType];
                        ViewSource.GroupDescriptions.Add((GroupDescription)CalculatedVariable.VariableGroupDescription[toggle.ColumnType]);
                    }
                }
                catch (Exception ex) 
                {
                    string msg = ex.Message;
                }
            }
        }
    }
}
