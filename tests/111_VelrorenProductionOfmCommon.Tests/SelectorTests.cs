using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Common.Controls;
using Velroren.Production.Ofm.Common.Controls.ViewModels;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;
using Xunit;

namespace Velroren.Production.Ofm.Common.Tests
{
    /// <summary>
    /// The entity selector tree, its nodes and the filterable combo box's items.
    /// </summary>
    public class SelectorTests
    {
        [Fact]
        public void Entity_selector_selects_and_clears_the_current_category()
        {
            var selector = new EntitySelectorViewModel();
            var current = Tuple.Create("Current", CategoryType.Current);

            Assert.Equal("Current", selector.RootsNodes.Single().DisplayName);
            selector.SelectedCategories = new[] { current };

            Assert.Equal(new[] { current }, selector.SelectedCategories);
            Assert.True(selector.RootsNodes.Single().IsSelected);

            selector.ClearSelection();
            Assert.Empty(selector.SelectedCategories);
            Assert.False(selector.RootsNodes.Single().IsSelected);
        }

        [Fact]
        public void Node_shows_the_children_its_filter_lets_through_and_runs_its_command_on_selection()
        {
            var filter = "";
            var children = new[] { "PROD_1", "PROD_2", "INJ_1" }
                .Select(n => new SelectableItemViewModel<OfmEntityIdentifier>(new OfmEntityIdentifier(n, n, "Completion", "Completion", true), n, false, null))
                .ToList<ISelectableItem>();
            var picked = new List<object>();
            var allowed = true;
            var node = new Node<ISelectableItem>("Completion", children, new RelayCommand(picked.Add, x => allowed), null,
                c => c.DisplayName.Contains(filter));

            filter = "PROD";
            node.Refresh();
            Assert.Equal(new[] { "PROD_1", "PROD_2" }, node.Children.Select(c => c.DisplayName));

            node.IsSelected = true;
            allowed = false;
            node.IsSelected = false;
            Assert.Equal(new object[] { node }, picked);
        }

        [Fact]
        public void Entity_identifiers_are_equal_by_entity_and_category()
        {
            var a = new OfmEntityIdentifier("W1", "Well 1", "Completion", "Completion", true);

            Assert.Equal(a, new OfmEntityIdentifier("W1", "Other name", "Completion", "Completion", true));
            Assert.NotEqual(a, new OfmEntityIdentifier("W1", "Well 1", "Category", "Area", true));
            Assert.False(a.IsCurrentEntity);
            Assert.True(new OfmEntityIdentifier { CategoryValueName = "Current" }.IsCurrentEntity);
        }

        [Fact]
        public void Filterable_items_filter_on_their_display_member_and_select_by_value()
        {
            var items = new[] { Tuple.Create("Oil", "1"), Tuple.Create("Gas", "2"), Tuple.Create("Water", "3") };
            var selector = new FilterableSelectorViewModel<Tuple<string, string>>(items, "Item1", "Item2", null);

            selector.FilterText = "a";
            Assert.Equal(new[] { "Gas", "Water" }, selector.ItemsSource.Select(i => i.Item1));

            selector.SelectedValue = "1";
            Assert.Equal("Oil", selector.SelectedItem.Item1);
            selector.SelectedItem = items[2];
            Assert.Equal("3", selector.SelectedValue);
        }
    }
}
