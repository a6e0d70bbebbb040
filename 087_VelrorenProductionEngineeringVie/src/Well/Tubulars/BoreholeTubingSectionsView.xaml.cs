/*
 * Code-behind for the tubing sections grid view, which exposes its rows and its selection as
 * bindable dependency properties. Each time a new items collection is bound, the change callback
 * works out whether it holds primary or secondary tubing. It then swaps in the matching validation
 * rule on the grid's binding group. The constructor wires the grid field and lifecycle handlers as
 * the tail-pipe view does, sending data-context changes through a local forwarding method.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI.Grid;

namespace Velroren.Production.Engineering.Views.Well.Tubulars
{
    [ExcludeFromCodeCoverage]
    public partial class BoreholeTubingSectionsView
    {
        /// <summary>
        /// This is registered with OnItemsSourceChanged, so each newly bound collection reselects
        /// the grid's validation rule. The default is null, which the callback ignores.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceBindingProperty =
            DependencyProperty.Register("ItemsSourceBinding", typeof(GridItemCollection<ViewModelGridItem<TubingSection>>),
                typeof(BoreholeTubingSectionsView),
                new PropertyMetadata(null, OnItemsSourceChanged));

        /// <summary>
        /// This has no change callback. It only carries the selection between the view and whatever
        /// binds to it.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsBindingProperty =
            DependencyProperty.Register("SelectedItemsBinding", typeof(ObservableCollection<ViewModelGridItem<TubingSection>>),
                typeof(BoreholeTubingSectionsView), new PropertyMetadata(null));

        public BoreholeTubingSectionsView()
        {
            InitializeComponent();

            _grid = DetailedViewTubingGrid;

            DataContextChanged += OnDataContextChanged;
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        /// <summary>
        /// Forwards to the same data-context handler the tail-pipe view subscribes to directly.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            BoreholeTubingView_DataContextChanged(sender, e);
        }

        public override string HeaderLabel
        {
            get { return CoreStrings.Tubulars; }
        }

        private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = d as BoreholeTubingSectionsView;
            if (view == null)
            {
                return;
            }

            // A null value or a value of another type leaves the current validation rules in
            // place.
            var newGridItemCollection = e.NewValue as GridItemCollection<ViewModelGridItem<TubingSection>>;

            if (newGridItemCollection != null)
            {
                var tubingSectionsType = TubingSectionsType.Tubing;
                if (newGridItemCollection.Any())
                {
                    // The first row's owning well string sets the type for the whole collection.
                    var tubingSection = newGridItemCollection.First().Data;
                    tubingSectionsType = tubingSection.WellString.TubingSectionsType;
                }
                else
                {
                    // An empty collection has no row to inspect, so the type comes from its Name.
                    // For example, an empty grid named SecondaryTubingSections yields
                    // SecondTubing, while any other name, or a collection of another type, yields
                    // Tubing.
                    var simpleViewModelGridItemCollection = newGridItemCollection as BoreholeTubingViewModel.TubingSectionsGridView;
                    tubingSectionsType = simpleViewModelGridItemCollection?.Name == "SecondaryTubingSections" ? TubingSectionsType.SecondTubing : TubingSectionsType.Tubing;
                }

                switch (tubingSectionsType)
                {
                    case TubingSectionsType.Tubing:
                        {
                            // Clearing before adding keeps exactly one tubing rule, so repeated
                            // rebinding does not stack validators. Any enum value other than these
                            // two leaves the rules untouched.
                            view.DataGridBindingGroup.ValidationRules.Clear();
                            view.DataGridBindingGroup.ValidationRules.Add(new TubingDetailedViewValidation());
                            break;
                        }
                    case TubingSectionsType.SecondTubing:
                        {
                            view.DataGridBindingGroup.ValidationRules.Clear();
                            view.DataGridBindingGroup.ValidationRules.Add(new SecondaryTubingDetailedViewValidation());
                            break;
                        }
                }
            }
        }

        public GridItemCollection<ViewModelGridItem<TubingSection>> ItemsSourceBinding
        {
            get { return (GridItemCollection<ViewModelGridItem<TubingSection>>)GetValue(ItemsSourceBindingProperty); }
            set { SetValue(ItemsSourceBindingProperty, value); }
        }

        public ObservableCollection<ViewModelGridItem<TubingSection>> SelectedItemsBinding
        {
            get { return (ObservableCollection<ViewModelGridItem<TubingSection>>)GetValue(SelectedItemsBindingProperty); }
            set { SetValue(SelectedItemsBindingProperty, value); }
        }
    }
}
