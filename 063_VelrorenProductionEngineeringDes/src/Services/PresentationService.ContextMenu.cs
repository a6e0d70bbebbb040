/*
 * Builds the ordered list of context-menu entries (menu items and separators) that the
 * presentation service shows for a model item. It also works out the fluid label that goes on the
 * fluid-catalog entry. BuildContextMenu classifies the item with GetType and branches on that.
 * With no type it offers general commands. Otherwise it offers item-specific commands, filtered by
 * the PresentationCommandSpecification flags. Registered commands from commandDescriptors are
 * merged in through AddMenuItems. For fluid-carrying equipment, GetFluidDisplayName supplies the
 * fluid name shown in that entry's header.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Desktop.Commands;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Desktop.Services
{
    internal partial class PresentationService : IPresentationService
    {
        /// <summary>
        /// Entries are returned in the order they are added, which is the order the menu shows
        /// them. The item is classified once into type, and that value picks the branch.
        /// displayName is used only to fill tooltip format strings.
        /// </summary>
        private IEnumerable<object> BuildContextMenu(ModelItem item, string displayName, PresentationCommandSpecification specification)
        {
            List<object> list = new List<object>();
            ModelItemType type = GetType(item);
            // With no specific item type, only application-wide Find, Select All, Paste and Print
            // are offered. Of the specification flags, only ExcludeFind is consulted in this
            // branch.
            if (type == ModelItemType._UNDEFINED)
            {
                // Find is the only entry in this branch that the specification can suppress.
                if (!specification.ExcludeFind)
                {
                    list.Add(new MenuItem
                    {
                        Name = "mCmdFind",
                        ToolTip = CoreStrings.Find,
                        Header = CoreStrings.FindDlgMenuItem,
                        InputGestureText = "Ctrl+F",
                        Icon = new Image
                        {
                            Source = ImageKey.Search.ToImageSource(ImageSizes.Size16)
                        },
                        Command = ApplicationCommands.Find
                    });
                }
                list.Add(new MenuItem
                {
                    Name = "mCmdSelectAll",
                    ToolTip = CoreStrings.SelectAll,
                    Header = CoreStrings.SelectAll,
                    InputGestureText = "Ctrl+A",
                    Icon = new Image
                    {
                        Source = ImageKey.SelectAll.ToImageSource(ImageSizes.Size16)
                    },
                    Command = ApplicationCommands.SelectAll
                });
                // The Paste tooltip is formatted with displayName, unlike the other general
                // entries.
                list.Add(new MenuItem
                {
                    Name = "mCmdPaste",
                    ToolTip = string.Format(CoreStrings.Paste_Tooltip, displayName),
                    Header = CoreStrings.Paste,
                    InputGestureText = "Ctrl+V",
                    Icon = new Image
                    {
                        Source = ImageKey.Paste.ToImageSource(ImageSizes.Size16)
                    },
                    Command = ApplicationCommands.Paste
                });
                list.Add(new MenuItem
                {
                    Name = "mCmdPrint",
                    ToolTip = CoreStrings.Print_Tooltip,
                    Header = CoreStrings.PrintDlgMenuItem,
                    InputGestureText = "Ctrl+P",
                    Icon = new Image
                    {
                        Source = ImageKey.Print.ToImageSource(ImageSizes.Size16)
                    },
                    Command = ApplicationCommands.Print
                });
            }
            else
            {
                // Edit, fluid-catalog and registered descriptor entries all depend on AllowEdit.
                // When editing is not allowed, the menu starts with the clipboard group or with
                // Delete.
                if (specification.AllowEdit)
                {
                    // Segments get no Edit entry, but the descriptor commands below can still add
                    // items for them.
                    if (type != ModelItemType.Segment)
                    {
                        list.Add(new MenuItem
                        {
                            Name = "mCmdEditItem",
                            ToolTip = string.Format(CoreStrings.MenuItem_Edit_Tooltip, displayName),
                            Header = CoreStrings.Edit,
                            Icon = new Image
                            {
                                Source = ImageKey.EditOptions.ToImageSource(ImageSizes.Size16)
                            },
                            Command = Velroren.Production.Engineering.UI.Commands.Edit,
                            CommandParameter = item
                        });
                    }
                    // The fluid catalog is offered for reservoirs, pipes and physical processes.
                    // It is offered for junctions only when TreatAsSource is set, which is the
                    // same condition under which GetFluidDisplayName finds a source for a
                    // junction.
                    if (type == ModelItemType.Reservoir || type == ModelItemType.Pipe || (type == ModelItemType.Junction && (item as Junction).TreatAsSource) || type == ModelItemType.PhysicalProcess)
                    {
                        // The header joins the fluid-model label and the fluid label with " - ".
                        // When GetFluidDisplayName returns an empty string, the header ends with
                        // the dash and nothing after it.
                        list.Add(new MenuItem
                        {
                            Name = "mCmdFluidCatalog",
                            ToolTip = string.Format(CoreStrings.FluidCatalog_Tooltip, displayName),
                            Header = string.Format("{0} - {1}", CoreStrings.FluidModelWithEllipses, this.GetFluidDisplayName(item as Equipment)),
                            Icon = new Image
                            {
                                Source = this.GetFluidImageSource()
                            },
                            Command = Velroren.Production.Engineering.Views.Fluid.Commands.LaunchFluidManagerCommand,
                            CommandParameter = item
                        });
                    }
                    // Picks the registered descriptors whose SupportedType matches the item's type
                    // and whose Section is 0. ToArray takes a fixed snapshot for AddMenuItems.
                    IList<PresentationCommand> items = (from info in this.commandDescriptors
                    where info.SupportedType == GetType(item) && info.Section == 0
                    select info).ToArray<PresentationCommand>();
                    // The descriptor commands are appended after the Edit and fluid-catalog
                    // entries.
                    AddMenuItems(item, list, items, false, specification);
                }
                // The separator is added only when something precedes it, so the menu never opens
                // with a separator. The clipboard and Delete group follows it.
                if (list.Count > 0)
                {
                    list.Add(new Separator());
                }
                // Tubing and System items skip the cut, copy and clone entries entirely, but still
                // reach the Delete entry below.
                switch (type)
                {
                    case ModelItemType.Tubing:
                    case ModelItemType.System:
                        break;
                    default:
                        {
                            bool allowClipboard = specification.AllowClipboardOptions;
                            // A well head loses its clipboard entries while
                            // IsAdvanceWellOnSingleBranch is true, even when the specification
                            // allows them.
                            if (item is WellHead)
                            {
                                allowClipboard = (specification.AllowClipboardOptions && !this.IsAdvanceWellOnSingleBranch);
                            }
                            if (allowClipboard)
                            {
                                // With a paste container, Cut and Copy are offered. Without one, a
                                // single Clone entry is offered instead.
                                if (specification.HasPasteContainer)
                                {
                                    // Cut, Copy, Clone and Delete all carry the Tag
                                    // "mCmdEditSelection". That lets this group of entries be
                                    // found by tag as well as by Name.
                                    list.Add(new MenuItem
                                    {
                                        Name = "mCmdCutSelected",
                                        Tag = "mCmdEditSelection",
                                        ToolTip = string.Format(CoreStrings.Cut_Tooltip, displayName),
                                        Header = CoreStrings.Cut,
                                        InputGestureText = "Ctrl+X",
                                        Icon = new Image
                                        {
                                            Source = ImageKey.Cut.ToImageSource(ImageSizes.Size16)
                                        },
                                        Command = ApplicationCommands.Cut
                                    });
                                    list.Add(new MenuItem
                                    {
                                        Name = "mCmdCopySelected",
                                        Tag = "mCmdEditSelection",
                                        ToolTip = CoreStrings.CopyToClipboard_Tooltip,
                                        Header = CoreStrings.Copy,
                                        InputGestureText = "Ctrl+C",
                                        Icon = new Image
                                        {
                                            Source = ImageKey.Copy.ToImageSource(ImageSizes.Size16)
                                        },
                                        Command = ApplicationCommands.Copy
                                    });
                                }
                                else
                                {
                                    list.Add(new MenuItem
                                    {
                                        Name = "mCmdCloneSelected",
                                        Tag = "mCmdEditSelection",
                                        Header = CoreStrings.Clone,
                                        Icon = new Image
                                        {
                                            Source = ImageKey.Clone.ToImageSource(ImageSizes.Size16)
                                        },
                                        Command = Velroren.Production.Engineering.UI.Commands.CloneSelected
                                    });
                                }
                            }
                            break;
                        }
                }
                // Delete is added for every typed item, whatever the specification flags are, so
                // this branch always yields at least one entry.
                list.Add(new MenuItem
                {
                    Name = "mCmdDeleteSelected",
                    Tag = "mCmdEditSelection",
                    ToolTip = CoreStrings.DeleteSelected,
                    Header = CoreStrings.Delete,
                    Icon = new Image
                    {
                        Source = ImageKey.Delete.ToImageSource(ImageSizes.Size16)
                    },
                    Command = ApplicationCommands.Delete
                });
            }
            return list;
        }

        /// <summary>
        /// Returns "(name)" for a single associated fluid, or CoreStrings.DotDotDot in parentheses
        /// when a well head has several fluids. Returns an empty string when the equipment is null,
        /// no fluid source is found, the equipment has no network model, or no fluid is associated.
        /// </summary>
        private string GetFluidDisplayName(Equipment equipment)
        {
            string result;
            if (equipment == null)
            {
                result = string.Empty;
            }
            else
            {
                // Equipment that is itself an IFluidSource is used directly. The fallbacks below
                // run only when it is not.
                IFluidSource ifluidSource = equipment as IFluidSource;
                bool hasMultipleFluids = false;
                // The model is reached through the equipment's Network. Without a network it is
                // null, and the result is then empty even if a source exists.
                Velroren.Production.Engineering.Model.StandardDomain.Model model = equipment.Network?.Model;
                if (ifluidSource == null)
                {
                    // For a well head, the first inflow of its default borehole serves as the
                    // fluid source.
                    if (equipment is WellHead)
                    {
                        WellHead wellHead = equipment as WellHead;
                        // hasMultipleFluids is set only in this well-head path. For all other
                        // equipment the real fluid name is shown.
                        hasMultipleFluids = wellHead.HasMultipleFluids();
                        // A missing DefaultBorehole, or a borehole with no inflows, leaves the
                        // source null through the null-conditional and FirstOrDefault, which
                        // yields an empty label.
                        ifluidSource = wellHead.DefaultBorehole?.GetInflows().FirstOrDefault<FluidLink>();
                    }
                    else
                    {
                        if (equipment is Junction)
                        {
                            Junction junction = equipment as Junction;
                            // A junction supplies its SimpleSource only when TreatAsSource is set.
                            // Otherwise the source stays null and the label is empty.
                            if (junction.TreatAsSource)
                            {
                                ifluidSource = junction.SimpleSource;
                            }
                        }
                    }
                }
                if (ifluidSource != null && model != null)
                {
                    Fluid associatedFluid = ifluidSource.GetAssociatedFluid(model);
                    if (associatedFluid != null)
                    {
                        // Example: a well head with several fluids gives "(" +
                        // CoreStrings.DotDotDot + ")" whatever the first inflow's fluid is.
                        // Equipment whose associated fluid is named X gives "(X)".
                        result = string.Format("({0})", hasMultipleFluids ? CoreStrings.DotDotDot : associatedFluid.Name);
                    }
                    else
                    {
                        result = string.Empty;
                    }
                }
                else
                {
                    result = string.Empty;
                }
            }
            return result;
        }
    }
}
