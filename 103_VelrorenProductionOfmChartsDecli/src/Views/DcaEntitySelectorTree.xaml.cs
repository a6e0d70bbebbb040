/*
 * Hosts a selector tree whose markup draws on two dependency properties: ItemSource, a sequence of
 * nodes wrapping selectable items, and Title, a string that flows back to its bound source.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Infragistics.Controls.Menus;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Views
{
    public partial class DcaEntitySelectorTree : UserControl
    {
        public static readonly DependencyProperty ItemSourceProperty = DependencyProperty.Register(
            nameof(ItemSource), typeof(System.Collections.IEnumerable), typeof(DcaEntitySelectorTree), new PropertyMetadata(
                null, new PropertyChangedCallback((s, e) =>
                {                    
                })));

        public System.Collections.Generic.IEnumerable<Node<ISelectableItem>> ItemSource
        {             
            // ItemSource accepts any IEnumerable, but this getter casts to the node sequence, so
            // reading it requires the stored value to be such a sequence; null reads back as null.
            get => (System.Collections.Generic.IEnumerable<Node<ISelectableItem>>)GetValue(ItemSourceProperty);
            set => SetValue(ItemSourceProperty, value);
        }

        /// <summary>
        /// Title binds two-way without the binding saying so, and pushes each change to the source
        /// as it happens.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
            nameof(Title), typeof(string), typeof(DcaEntitySelectorTree), new FrameworkPropertyMetadata
            {
                DefaultValue = null,
                BindsTwoWayByDefault = true,
                DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            });

        /// <summary>
        /// Gets or sets Title
        /// </summary>
        public string Title
        {
            get => (string)this.GetValue(TitleProperty);
            set => this.SetValue(TitleProperty, value);
        }

        public DcaEntitySelectorTree()
        {
            // Loads the control's markup; named elements from it exist only after this runs.
            InitializeComponent();
        }
    }
}
