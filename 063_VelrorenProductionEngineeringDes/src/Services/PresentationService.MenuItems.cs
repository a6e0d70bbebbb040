/*
 * Builds the context-menu entries for a model item and holds small helpers for deleting
 * connections, mapping connection indices to ports and classifying equipment. BuildMenuItems
 * resolves the item's type once and then appends entries in a fixed order: rename,
 * activate/deactivate, type-specific entries, the wellstream entry and the nodal analysis point
 * entry. Well heads get their own block from AddWellHeadMenuItems and the per-type helpers.
 * Commands that change the model here (the junction toggle and DeleteConnections) open an
 * NuDataManager transaction, lock the affected items, make the change and commit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Desktop.Commands;
using Velroren.Production.Engineering.Desktop.Services.Presentation;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.Views.Well;
using MenuItem = System.Windows.Controls.MenuItem;

namespace Velroren.Production.Engineering.Desktop.Services
{
    internal partial class PresentationService : IPresentationService
    {
        /// <summary>
        /// Returns entries in display order, or an empty list when the item's type is Invalid. When
        /// isShowActivateDeactive is false, both Activate and Deactivate are added for eligible
        /// types. When it is true, only the entry that flips the current IsActive state is added.
        /// The list is typed object because the check-valve entries come from GetMenuItems and are
        /// cast rather than built here.
        /// </summary>
        private List<object> BuildMenuItems(ModelItem dialog, string itemPath,
                                PresentationCommandSpecification directive, bool isShowActivateDeactive = false)
        {
            var rv = new List<object>();

            // ne is null when the item is not a NamedItem; with isShowActivateDeactive true, such
            // an item then gets neither activation entry.
            NamedItem ne = dialog as NamedItem;

            var itemType = GetType(dialog);

            if (itemType == ModelItemType.Invalid)
            {
                return rv;
            }
            // Rename is offered for every valid type except Project and SubProject, and only when
            // the directive allows it.
            if (directive.AllowRename &&
                itemType != ModelItemType.Project &&
                itemType != ModelItemType.SubProject)
            {
                rv.Add(new MenuItem
                {
                    Name = "Rename",
                    ToolTip = string.Format(CoreStrings.MenuItem_Rename_Tooltip, itemPath),
                    Header = CoreStrings.Rename,
                    IsEnabled = true,
                    Icon = new Image
                    {
                        Source = ImageKey.Rename.ToImageSource(),
                    },
                    Command = UI.Commands.Rename,
                    CommandParameter = dialog
                });
            }

            // Activation entries are offered only for types outside this exclusion list. For
            // example, an active WellHead with isShowActivateDeactive true gets Deactivate only.
            if (itemType != ModelItemType.Project && itemType != ModelItemType.Junction &&
                itemType != ModelItemType.Model && itemType != ModelItemType.Study &&
                itemType != ModelItemType.WellStock && itemType != ModelItemType.SubProject &&
                itemType != ModelItemType.Group && itemType != ModelItemType.FlowLine &&
                itemType != ModelItemType.Licence && itemType != ModelItemType.StandardCatalog)
            {
                // && binds tighter than ||, so this reads as !isShowActivateDeactive || (ne !=
                // null && ne.IsActive).
                if (!isShowActivateDeactive || ne != null && ne.IsActive)
                {
                    // The activation command receives the item as WellHead, which is null for
                    // every other item type; the item itself goes in CommandParameter.
                    rv.Add(new MenuItem
                    {
                        Name = "Deactivate",
                        Tag = "IsActivate",

                        ToolTip =
                            string.Format(CoreStrings.MenuItem_Deactivate_Tooltip, itemPath),
                        Header = CoreStrings.MenuItem_Deactivate_Header,
                        Icon = new Image
                        {
                            Source = ImageKey.Deactivate.ToImageSource()
                        },
                        Command = ItemActivationCommand.CreateCommand(false,
                            ne as WellHead),
                        CommandParameter = dialog
                    });
                }

                if (!isShowActivateDeactive || ne != null && !ne.IsActive)
                {
                    rv.Add(new MenuItem
                    {
                        Name = "Activate",
                        Tag = "IsActivate",

                        ToolTip = string.Format(CoreStrings.MenuItem_Activate_Tooltip, itemPath),
                        Header = CoreStrings.MenuItem_Activate_Header,
                        Icon = new Image
                        {
                            Source = ImageKey.Activate.ToImageSource()
                        },
                        Command = ItemActivationCommand.CreateCommand(true, ne as WellHead),
                        CommandParameter = dialog
                    });
                }
            }

            // Adds at most one type-specific group; types without a case add nothing here.
            switch ((itemType))
            {
                case ModelItemType.CheckValve:
                    // CheckValveSettingCommand.Instance is one shared object, so Valve must be set
                    // before GetMenuItems to aim the entries at this valve; each later check-valve
                    // menu overwrites it.
                    CheckValveSettingCommand.Instance.Valve = dialog as CheckValve;
                    rv.AddRange(CheckValveSettingCommand.Instance.GetMenuItems().Cast<object>());
                    break;
                case ModelItemType.Junction:
                    {
                        var junction = (Junction)dialog;

                        // Only one toggle is offered, pointing away from the current state. A
                        // junction not treated as a source gets "Source", and one already treated
                        // as a source gets "Junction".
                        if (!junction.TreatAsSource)
                        {
                            rv.Add(new MenuItem
                            {
                                Name = "Source",
                                ToolTip = string.Format(CoreStrings.MenuItem_Source_Tooltip, itemPath),
                                Header = CoreStrings.MenuItem_Source_Header,
                                Icon = new Image
                                {
                                    Source = ImageKey.TreatAsSource.ToImageSource()
                                },
                                Command = new RelayCommand(param =>
                                {
                                    // Runs when the entry is chosen, not when the menu is built;
                                    // the lambda captures junction. The lock comes before the
                                    // change, and Commit is the last step inside the using block.
                                    using (var tran = NuDataManager.NewTransaction())
                                    {
                                        tran.Lock(junction);
                                        junction.SetTreatAsSourceWithConfiguration(true);
                                        tran.Commit();
                                    }
                                })
                            });
                        }
                        else
                        {
                            rv.Add(new MenuItem
                            {
                                Name = "Junction",
                                ToolTip = string.Format(CoreStrings.MenuItem_Junction_Tooltip, itemPath),
                                Header = CoreStrings.MenuItem_Junction_Header,
                                Icon = new Image
                                {
                                    Source = ImageKey.TreatAsJunction.ToImageSource()
                                },
                                Command = new RelayCommand(param =>
                                {
                                    using (var tran = NuDataManager.NewTransaction())
                                    {
                                        tran.Lock(junction);
                                        junction.SetTreatAsSourceWithConfiguration(false);
                                        tran.Commit();
                                    }
                                })
                            });
                        }

                        break;
                    }
                case ModelItemType.WellHead:
                    // Well heads get type conversion, check-valve, export and import entries from
                    // the helper below.
                    AddWellHeadMenuItems(dialog, itemPath, rv);
                    break;
                case ModelItemType.FlowLine:
                    // A new FlipGeometryCommand is created for each menu build; the flow line is
                    // passed as CommandParameter.
                    rv.Add(new MenuItem
                    {
                        Name = "FlipGeometry",
                        Header = CoreStrings.FlipGeometry,
                        Icon = new Image
                        {
                            Source = ImageKey.FlipGeometry.ToImageSource()
                        },
                        ToolTip = CoreStrings.FlipGeometry_Tooltip,
                        CommandParameter = dialog,
                        Command = new FlipGeometryCommand()
                    });
                    break;
            }

            // The exclusion list differs from the activation one: FlowLine and Licence get the
            // wellstream entry, Outlet does not.
            if (itemType != ModelItemType.Project && itemType != ModelItemType.Outlet &&
                itemType != ModelItemType.Junction &&
                itemType != ModelItemType.Model &&
                itemType != ModelItemType.Study &&
                itemType != ModelItemType.WellStock &&
                itemType != ModelItemType.SubProject &&
                itemType != ModelItemType.Group &&
                itemType != ModelItemType.StandardCatalog)
            {
                // The header defaults to outlet. An advanced well head itself gets the
                // inlet/outlet wording. Other equipment gets the inlet wording when the well head
                // found for it is advanced and the found well string flows DownStream, or when
                // that well head is an injection well. Items that are not Equipment keep the
                // default.
                string wellstreamText = CoreStrings.SetAsWellstreamOutlet;

                if (dialog is Equipment equipment)
                {
                    if (equipment is WellHead wellHead && wellHead.IsAdvancedType())
                    {
                        wellstreamText = CoreStrings.SetAsWellstreamInletOutlet;
                    }
                    else
                    {
                        // Only when FindWellHead reports success and returns a non-null well head
                        // is the text changed. A null foundWellstring keeps an advanced well on
                        // the outlet wording unless its WellType is Injection.
                        if (WellStreamHelper.FindWellHead(equipment, out WellHead foundWellhead, out WellString foundWellstring))
                        {
                            if (foundWellhead != null)
                            {
                                if (foundWellhead.IsAdvancedType() &&
                                    foundWellstring != null &&
                                    foundWellstring.FlowDirectionType == FlowDirectionType.DownStream)
                                {
                                    wellstreamText = CoreStrings.SetAsWellstreamInlet;
                                }
                                else
                                {
                                    if (foundWellhead.WellType == WellType.Injection)
                                    {
                                        wellstreamText = CoreStrings.SetAsWellstreamInlet;
                                    }
                                }
                            }
                        }
                    }
                }

                rv.Add(new MenuItem
                {
                    Name = "SetWellstacmoutletMenu",
                    Header = wellstreamText,
                    Icon = new Image
                    {
                        Source = ImageKey.WellStreamOutlet.ToImageSource()
                    },
                    Command = WellCommands.SetEquipmentAsWellStreamOutlet,
                    CommandParameter = dialog
                });
            }

            // Advanced well heads stop here, so they never get the nodal analysis point entry.
            if (dialog is WellHead rootNode1 && rootNode1.IsAdvancedType())
            {
                return rv;
            }

            // When IsAdvanceWellOnSingleBranch is true, no nodal entry is added for any type;
            // otherwise all types outside this list get one.
            if (!IsAdvanceWellOnSingleBranch && itemType != ModelItemType.Project &&
                itemType != ModelItemType.FlowLine && itemType != ModelItemType.Licence &&
                itemType != ModelItemType.Model && itemType != ModelItemType.Study &&
                itemType != ModelItemType.WellStock && itemType != ModelItemType.SubProject &&
                itemType != ModelItemType.Group && itemType != ModelItemType.StandardCatalog)
            {
                string text = CoreStrings.NodalAnalysisPointAdd;

                // Well heads and outlets get specific wording; every other eligible type uses the
                // generic add text.
                if (itemType == ModelItemType.WellHead)
                {
                    text = CoreStrings.NodalAnalysisPointAddToWellhead;
                }
                else
                {
                    if (itemType == ModelItemType.Outlet)
                    {
                        text = CoreStrings.NodalAnalysisPointAddToOutlet;
                    }
                }

                rv.Add(new MenuItem
                {
                    Name = "AddNapMenu",
                    Header = text,
                    Icon = new Image
                    {
                        Source = ImageKey.NodalAnalysisPoint.ToImageSource()
                    },
                    Command = Views.Commands.GetNodalPointCommand(dialog),
                    CommandParameter = dialog
                });
            }

            return rv;
        }

        /// <summary>
        /// Offers conversion to the two well types the head is not already. Non-advanced heads then
        /// also get the check-valve options other than the current one, followed by export and
        /// import. Example: a Production head with CheckValveSetting BlockForward gets Injection,
        /// Advanced, BlockNone, BlockReverse, Export and Import, in that order. A WellType outside
        /// the three cases throws ArgumentOutOfRangeException.
        /// </summary>
        private static void AddWellHeadMenuItems(ModelItem dialog, string itemPath,
            List<object> rv)
        {
            var wellHead = (WellHead)dialog;

            switch (wellHead.WellType)
            {
                case WellType.Production:
                    AddInjectionWellTypeItem(dialog, itemPath, rv);
                    AddAdvancedWellTypeItem(dialog, itemPath, rv);
                    break;
                case WellType.Injection:
                    AddProductionWellTypeItem(dialog, itemPath, rv);
                    AddAdvancedWellTypeItem(dialog, itemPath, rv);
                    break;
                case WellType.Advanced:
                    AddProductionWellTypeItem(dialog, itemPath, rv);
                    AddInjectionWellTypeItem(dialog, itemPath, rv);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            #region CheckOption
            // Advanced well heads get only the type conversion entries, not the valve, export or
            // import entries.
            if (wellHead.IsAdvancedType())
            {
                return;
            }

            // All three valve entries share this one command instance. They differ only in
            // CommandParameter, so the chosen option reaches the command as the localized header
            // string.
            WellValveSettingCommand model = new WellValveSettingCommand();
            model.wellHead = wellHead;

            var checkValveSetting = wellHead.CheckValveSetting;
            // Each option equal to the current setting is skipped. With None, BlockForward or
            // BlockReverse set, two entries appear; any other value shows all three.
            if (checkValveSetting != CheckValveOptions.None)
            {
                rv.Add(new MenuItem
                {
                    Name = "checkValveBlockNone",
                    Header = CoreStrings.CheckValveOptions_BlockNone,
                    Icon = new Image
                    {
                        Source = ImageKey.CheckValveNone.ToImageSource()
                    },
                    Command = model,
                    CommandParameter = CoreStrings.CheckValveOptions_BlockNone,
                });
            }

            if (checkValveSetting != CheckValveOptions.BlockForward)
            {
                rv.Add(new MenuItem
                {
                    Name = "checkValveBlockForward",
                    Header = CoreStrings.CheckValveOptions_BlockForward,
                    Icon = new Image
                    {
                        Source = ImageKey.CheckValveForward.ToImageSource()
                    },
                    Command = model,
                    CommandParameter = CoreStrings.CheckValveOptions_BlockForward,
                });
            }
            if (checkValveSetting != CheckValveOptions.BlockReverse)
            {
                rv.Add(new MenuItem
                {
                    Name = "checkValveBlockReverse",
                    Header = CoreStrings.CheckValveOptions_BlockReverse,
                    Icon = new Image
                    {
                        Source = ImageKey.CheckValveReverse.ToImageSource()
                    },
                    Command = model,
                    CommandParameter = CoreStrings.CheckValveOptions_BlockReverse,
                });
            }
            #endregion
            #region  ExportWellMenu
            // Export and import are added for every non-advanced well head, whatever its type or
            // valve setting; both pass the well head as CommandParameter.
            rv.Add(new MenuItem
            {
                Name = "exportWellMenu",
                Header = "Export Well...",
                Icon = new Image
                {
                    Source = ImageKey.ExportWell.ToImageSource()
                },
                Command = WellCommands.ExportWellCommand,
                CommandParameter = dialog,
            });
            #endregion


            #region  ImportWellMenu
            rv.Add(new MenuItem
            {
                Name = "ImportWellMenu",
                Header = "Import Well...",
                Icon = new Image
                {
                    Source = ImageKey.ImportWell.ToImageSource()
                },
                Command = WellCommands.ImportWellCommand,
                CommandParameter = dialog,
            });
            #endregion
        }

        /// <summary>
        /// Each of the three type helpers adds one entry with a new WellTypeCommand for its target
        /// type and the shared well-type tooltip format filled with itemPath.
        /// </summary>
        private static void AddInjectionWellTypeItem(ModelItem dialog, string itemPath, List<object> rv)
        {
            rv.Add(new MenuItem
            {
                Name = "addToInjectionWell",
                ToolTip = string.Format(CoreStrings.MenuItem_Welltype_Tooltip, itemPath),
                Header = CoreStrings.MenuItem_Welltype_To_Injection_Header,
                Icon = new Image
                {
                    Source = ImageKey.InjectionWell.ToImageSource()
                },
                Command = new WellTypeCommand(WellType.Injection),
                CommandParameter = dialog,
            });
        }

        /// <summary>
        /// Target is Production; uses the plain Well icon.
        /// </summary>
        private static void AddProductionWellTypeItem(ModelItem dialog, string itemPath, List<object> rv)
        {
            rv.Add(new MenuItem
            {
                Name = "addToProductionWell",
                ToolTip = string.Format(CoreStrings.MenuItem_Welltype_Tooltip, itemPath),
                Header = CoreStrings.MenuItem_Welltype_To_Production_Header,
                Icon = new Image
                {
                    Source = ImageKey.Well.ToImageSource()
                },
                Command = new WellTypeCommand(WellType.Production),
                CommandParameter = dialog,
            });
        }

        /// <summary>
        /// Target is Advanced; AddWellHeadMenuItems offers it only to Production and Injection
        /// heads.
        /// </summary>
        private static void AddAdvancedWellTypeItem(ModelItem dialog, string itemPath, List<object> rv)
        {
            rv.Add(new MenuItem
            {
                Name = "addToAdvancedWell",
                ToolTip = string.Format(CoreStrings.MenuItem_Welltype_Tooltip, itemPath),
                Header = CoreStrings.MenuItem_Welltype_To_Advanced_Header,
                Icon = new Image
                {
                    Source = ImageKey.AdvancedWell.ToImageSource()
                },
                Command = new WellTypeCommand(WellType.Advanced),
                CommandParameter = dialog,
            });
        }

        /// <summary>
        /// Returns a new ModelItemPresentation on each call; instances are not reused across calls.
        /// </summary>
        private static IPresentation CreatePresentation(DurableId durableId)
        {
            return new ModelItemPresentation(durableId);
        }

        /// <summary>
        /// Every deletion runs in one transaction with one Commit after the loop. Each connection
        /// is locked together with both of its end equipment before it is deleted. An empty
        /// sequence commits a transaction with no changes.
        /// </summary>
        private void DeleteConnections(IEnumerable<Connection> connections)
        {
            using (var tran = NuDataManager.NewTransaction())
            {
                foreach (Connection connection in connections)
                {
                    tran.Lock(connection, connection.StartEquipment, connection.EndEquipment);
                    FacadeAccessor.Delete(connection);
                }

                tran.Commit();
            }
        }

        /// <summary>
        /// Maps a connection index on equipment to a port. Junctions and negative indices give
        /// NoPort. Index 0 is Inlet, or Outlet when the equipment accepts no incoming connections.
        /// Higher indices depend on the equipment type. Example: a TwoPhaseSeparator with idx 3
        /// falls past the idx == 1 check and returns Gas.
        /// </summary>
        private Common.Primitives.ModelItemPort ConvertConnectionIdxToPort(Equipment equipment, int idx)
        {
            if (equipment is Junction || idx < 0)
            {
                return ModelItemPort.NoPort;
            }

            if (idx == 0)
            {
                // Equipment with MaximumIncomingConnections of zero or less has no inlet, so its
                // first connection is taken as its outlet.
                if (equipment.MaximumIncomingConnections <= 0)
                {
                    return ModelItemPort.Outlet;
                }

                return ModelItemPort.Inlet;
            }

            // For a two-phase separator, index 1 is Product and every higher index is Gas.
            if (equipment is TwoPhaseSeparator)
            {
                if (idx == 1)
                {
                    return ModelItemPort.Product;
                }

                return ModelItemPort.Gas;
            }

            if (equipment is ThreePhaseSeparator)
            {
                // The index is cast straight to the enum, so three-phase separator indices must
                // match the ModelItemPort numbering. C# accepts an out-of-range value without
                // error, and it matches no named port.
                return (Common.Primitives.ModelItemPort)idx;
            }

            // Any other equipment treats every index of 1 or more as its single Outlet.
            return Common.Primitives.ModelItemPort.Outlet;
        }
        /// <summary>
        /// Product, Outlet and Gas count as secondary. Inlet, NoPort and any other value do not.
        /// </summary>
        private bool IsSecondaryPort(Common.Primitives.ModelItemPort port)
        {
            switch (port)
            {
                case ModelItemPort.Product:
                case ModelItemPort.Outlet:
                case ModelItemPort.Gas:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Equipment counts as boundary when its type passes IsNodePoint, or when it is a Source, a
        /// Sink or a non-template WellHead. A template well head counts only if IsNodePoint accepts
        /// its type.
        /// </summary>
        private static bool IsBoundaryEquipment(Equipment listener)
        {
            var type = GetType(listener);
            if (IsNodePoint(type))
            {
                return true;
            }

            return listener is Source ||
                   listener is Sink ||
                   listener is WellHead wellHead && !wellHead.IsTemplate;
        }
    }
}
