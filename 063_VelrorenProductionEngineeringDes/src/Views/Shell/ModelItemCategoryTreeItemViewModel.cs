/*
 * Groups the model's presentations under one navigator category node, with one child node per
 * presentation whose type belongs to that category. The category string decides, once at
 * construction, which item types are accepted, which group icon is shown and which "New…" menu
 * entry is offered. For fluids, the current workspace model's fluid mode picks the single accepted
 * fluid type and its icon. The constructor and OnPresentationChanged both send presentations
 * through RegisterPresentation and UnregisterPresentation, which keep the children dictionary and
 * the base class's registered content in step. The node refreshes only when its membership changed
 * or a changed child needs sorting.
 */
namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Events;
    using Velroren.Production.Engineering.Common.Primitives;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;
    using Velroren.Production.Engineering.UI;
    using Velroren.Production.Engineering.UI.Tree;
    using Velroren.Production.Engineering.Views.Fluid;
    using Velroren.Production.Engineering.Views.Well;

    using FluidCommands = Velroren.Production.Engineering.Views.Fluid.Commands;

    public sealed class ModelItemCategoryTreeItemViewModel : TreeItemViewModel
    {
        #region Fields

        /// <summary>
        /// The category text passed to the constructor; it is compared with CoreStrings values by
        /// exact, case-sensitive string equality to choose item types, icon and menu.
        /// </summary>
        private readonly string category;

        /// <summary>
        /// One child node per registered presentation, keyed by the presentation itself so that a
        /// repeated registration is detected and ignored.
        /// </summary>
        private readonly Dictionary<IPresentation, ModelItemTreeItemViewModel> children;

        /// <summary>
        /// Built once in the constructor and returned as the same list instance every time the menu
        /// elements are requested.
        /// </summary>
        private readonly IList<object> childMenus;

        /// <summary>
        /// Item types accepted by this category; a presentation whose Type is not in this set is
        /// never added as a child.
        /// </summary>
        private readonly HashSet<ModelItemType> itemTypes;

        /// <summary>
        /// Group icon chosen once from the category; null when the category is blank or not
        /// recognized.
        /// </summary>
        private readonly ImageSource imageSource;

        #endregion

        #region Constructor and Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelItemCategoryTreeItemViewModel"/> class for specified parameters.
        /// </summary>
        /// <param name="category">
        /// Specifies the category.
        /// </param>
        /// <param name="parent">
        /// Specifies the parent INavigatorNode.
        /// </param>
        /// <param name="items">
        /// Specifies the children items.
        /// </param>
        public ModelItemCategoryTreeItemViewModel(string category, INavigatorNode parent, IEnumerable<IPresentation> items)
            : base(parent, category, true)
        {
            this.category = category;
            this.children = new Dictionary<IPresentation, ModelItemTreeItemViewModel>();
            this.childMenus = CreateDefaultMenuItems(this.category);
            // The accepted types must be set before the registration step below, because
            // RegisterPresentation checks against them.
            this.itemTypes = GetItemsByCategory(this.category);
            this.imageSource = GetImageSource(this.category);
            // Starts with the parent's loading state; OnPresentationChanged copies it again after
            // every change.
            this.IsLoading = parent.IsLoading;

            this.DisplayName = category;

            // ToArray forces every item through RegisterPresentation before Any is evaluated;
            // without it Any would stop at the first accepted item and later items would never be
            // registered. Refresh runs only if at least one child was added.
            if (items.Select(i => this.RegisterPresentation(i)).ToArray().Any(i => i))
            {
                this.Refresh();
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the Image.
        /// </summary>
        public override ImageSource Image
        {
            get
            {
                return this.imageSource;
            }
        }

        /// <summary>
        /// Gets the children production engineering items.
        /// </summary>
        public Dictionary<IPresentation, ModelItemTreeItemViewModel> Children
        {
            get
            {
                return this.children;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Handles a change of the presentations.
        /// </summary>
        /// <param name="sender">
        /// Specifies the sender of the event.
        /// </param>
        /// <param name="args">
        /// Specifies the arguments of the event.
        /// </param>
        public void OnPresentationChanged(object sender, PresentationEventArgs args)
        {
            // Collects whether membership or sort order changed, so the node refreshes at most
            // once per event, however many items it carries.
            var requiresRefresh = false;

            if (null != args.NewItems)
            {
                // Added items pass the same filter as in the constructor, and ToArray again makes
                // sure all of them are registered, not only those up to the first success.
                requiresRefresh |= args.NewItems.Select(e => this.RegisterPresentation(e.Presentation)).ToArray().Any(i => i);
            }

            if (null != args.OldItems)
            {
                // A removal counts only for a presentation that was actually a child; unknown
                // presentations return false and do not force a refresh.
                requiresRefresh |= args.OldItems.Select(t => this.UnregisterPresentation(t.Presentation)).ToArray().Any(i => i);
            }

            if (null != args.ChangedItems)
            {
                foreach (PresentationItemEventInfo presentationItem in args.ChangedItems)
                {
                    // Changed presentations that are not children of this category are ignored.
                    if (this.children.TryGetValue(presentationItem.Presentation, out ModelItemTreeItemViewModel child))
                    {
                        child.Refresh();

                        // ModelItemTreeItemViewModel.Refresh sets RequiresSort to true before
                        // calling the base refresh, so a child still reporting it here makes this
                        // category refresh; once the flag is set, the check is skipped for the
                        // remaining children.
                        if (!requiresRefresh && child.RequiresSort)
                        {
                            requiresRefresh = true;
                        }
                    }
                }
            }

            if (requiresRefresh)
            {
                this.Refresh();
            }

            // Runs even when nothing was refreshed, keeping this node's loading state in step with
            // the parent.
            this.IsLoading = this.Parent.IsLoading;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the child nodes internal.
        /// </summary>
        /// <returns>
        /// The <see cref="IEnumerable"/>.
        /// </returns>
        protected override IEnumerable GetChildNodesInternal()
        {
            // Children are handed out in the dictionary's enumeration order.
            return this.children.Values;
        }

        /// <summary>
        /// The get menu elements internal.
        /// </summary>
        /// <returns>
        /// The menu elements.
        /// </returns>
        protected override ICollection<object> GetMenuElementsInternal()
        {
            return this.childMenus;
        }

        #endregion

        #region Others Methods

        /// <summary>
        /// Only the Fluids and Wells categories get a "New" entry; any other category yields an
        /// empty list and so no menu items.
        /// </summary>
        private static List<object> CreateDefaultMenuItems(string category)
        {
            var result = new List<object>();

            if (category == CoreStrings.Fluids)
            {
                // Fluid creation goes through NewFluidCommand without a command parameter.
                var menuItem = new MenuItem
                {
                    ToolTip = string.Format(CoreStrings.NewType_Tooltip, CoreStrings.Fluid.ToLower()),
                    Header = CoreStrings.NewWithEllipses,
                    IsEnabled = true,
                    Icon = new Image { Source = ImageKey.New.ToImageSource(ImageSizes.Size16) },
                    Command = FluidCommands.NewFluidCommand
                };

                result.Add(menuItem);
            }
            else if (category == CoreStrings.Wells)
            {
                // Unlike the fluid entry, the well entry passes ModelItemType.Well as the
                // parameter of the template-and-launch command.
                var menuItem = new MenuItem
                {
                    ToolTip = string.Format(CoreStrings.NewType_Tooltip, CoreStrings.Well.ToLower()),
                    Header = CoreStrings.NewWithEllipses,
                    IsEnabled = true,
                    Icon = new Image { Source = ImageKey.New.ToImageSource(ImageSizes.Size16) },
                    Command = WellCommands.CreateNewWithTemplateAndLaunch,
                    CommandParameter = ModelItemType.Well
                };

                result.Add(menuItem);
            }

            return result;
        }

        private static ImageSource GetImageSource(string category)
        {
            ImageSource result = null;
            // Blank or whitespace categories get no icon, and a category matching none of the
            // branches also falls through with null.
            if (!string.IsNullOrWhiteSpace(category))
            {
                if (category == CoreStrings.Wells)
                {
                    result = ImageKey.WellGroup.ToImageSource(ImageSizes.Size16);
                }
                else if (category == CoreStrings.Sources)
                {
                    result = ImageKey.SourceGroup.ToImageSource(ImageSizes.Size16);
                }
                else if (category == CoreStrings.Sinks)
                {
                    result = ImageKey.SinkGroup.ToImageSource(ImageSizes.Size16);
                }
                else if (category == CoreStrings.Junctions)
                {
                    result = ImageKey.JunctionGroup.ToImageSource(ImageSizes.Size16);
                }
                else if (category == CoreStrings.Links)
                {
                    result = ImageKey.ConnectionsGroup.ToImageSource(ImageSizes.Size16);
                }
                else if (category == CoreStrings.Equipment)
                {
                    result = ImageKey.EquipmentGroup.ToImageSource(ImageSizes.Size16);
                }
                else if (category == CoreStrings.Other)
                {
                    result = ImageKey.Others.ToImageSource(ImageSizes.Size16);
                }
                else if (category == CoreStrings.Fluids)
                {
                    // The fluid icon follows the current workspace model's fluid mode, read once
                    // when the node is built; a mode not listed in the switch leaves the result
                    // null.
                    var model = DataHelper.GetCurrentWorkspaceModel();
                    switch (model.FluidType)
                    {
                        case FluidMode.fluidBlackOil:
                            result = ImageKey.FluidBlackOil.ToImageSource(ImageSizes.Size16);
                            break;
                        case FluidMode.fluidCompositional:
                            result = ImageKey.FluidCompositional.ToImageSource(ImageSizes.Size16);
                            break;
                        case FluidMode.File:
                            result = ImageKey.FluidFile.ToImageSource(ImageSizes.Size16);
                            break;
                        case FluidMode.fluidMFL:
                            result = ImageKey.FluidMFL.ToImageSource(ImageSizes.Size16);
                            break;
                    }
                }
            }

            return result;
        }

        private static HashSet<ModelItemType> GetItemsByCategory(string category)
        {
            // Starts empty, so an unrecognized category accepts no types and the node never gets
            // children.
            var result = new HashSet<ModelItemType>();
            if (category == CoreStrings.Wells)
            {
                result = new HashSet<ModelItemType>(new[] { ModelItemType.Well });
            }
            else if (category == CoreStrings.Sources)
            {
                result = new HashSet<ModelItemType>(new[] { ModelItemType.Source });
            }
            else if (category == CoreStrings.Sinks)
            {
                result = new HashSet<ModelItemType>(new[] { ModelItemType.Sink });
            }
            else if (category == CoreStrings.Junctions)
            {
                result = new HashSet<ModelItemType>(new[] { ModelItemType.Junction });
            }
            else if (category == CoreStrings.Links)
            {
                // Links covers both connections and pipelines, so presentations of either type
                // land under this one node.
                result = new HashSet<ModelItemType>(new[] { ModelItemType.Connection, ModelItemType.Pipeline });
            }
            else if (category == CoreStrings.Equipment)
            {
                result = new HashSet<ModelItemType>(new[] { ModelItemType.Pump, ModelItemType.Boost, ModelItemType.Compressor, ModelItemType.Valve, ModelItemType.Controller, ModelItemType.Controller, ModelItemType.ChokeValve, ModelItemType.Heater, ModelItemType.Separator, ModelItemType.ProductionLine, ModelItemType.Boiler, ModelItemType.Recovery, ModelItemType.Condenser, ModelItemType.Experiment, ModelItemType.HeatExchanger, ModelItemType.Expander });
            }
            else if (category == CoreStrings.Fluids)
            {
                // Uses the same fluid-mode switch as the icon lookup, so the accepted fluid type
                // and the icon agree; for example, black-oil mode accepts only BlackOilFluid
                // presentations. A mode not listed leaves the set empty.
                var model = DataHelper.GetCurrentWorkspaceModel();
                switch (model.FluidType)
                {
                    case FluidMode.fluidBlackOil:
                        result = new HashSet<ModelItemType>(new[] { ModelItemType.BlackOilFluid });
                        break;
                    case FluidMode.fluidCompositional:
                        result = new HashSet<ModelItemType>(new[] { ModelItemType.CompositionalFluid });
                        break;
                    case FluidMode.File:
                        result = new HashSet<ModelItemType>(new[] { ModelItemType.FileFluid });
                        break;
                    case FluidMode.fluidMFL:
                        result = new HashSet<ModelItemType>(new[] { ModelItemType.MultistageSeparatorFluid });
                        break;
                }
            }
            else if (category == CoreStrings.Other)
            {
                // The Other category holds only the StandardDomainModel item.
                result = new HashSet<ModelItemType>(new[] { ModelItemType.StandardDomainModel });
            }

            return result;
        }

        private bool RegisterPresentation(IPresentation p)
        {
            var result = false;
            // Three conditions must all hold: the type belongs to the category, the presentation
            // is not already a child (a duplicate returns false), and it is not hidden.
            if (this.itemTypes.Contains(p.Type) && !this.children.ContainsKey(p) && !p.IsHidden)
            {
                // The child is wrapped through RegisterContent before it is stored;
                // UnregisterPresentation undoes both steps.
                var child = this.RegisterContent(new ModelItemTreeItemViewModel(p, this));
                this.children.Add(p, child);
                result = true;
            }

            return result;
        }

        private bool UnregisterPresentation(IPresentation presentation)
        {
            var result = false;
            // Returns false for presentations that were never added, such as hidden ones or ones
            // of another category, so they do not trigger a refresh.
            if (this.children.TryGetValue(presentation, out ModelItemTreeItemViewModel child))
            {
                this.UnregisterContent(child);
                this.children.Remove(presentation);
                result = true;
            }

            return result;
        }

        #endregion
    }
}
