/*
 * Turns a junction in the current workspace model into the equipment item returned by a
 * caller-supplied function, and builds context-menu command lists for a model item. ConvertTo
 * records the junction's neighbours, copies its location and schematic position onto the target,
 * deletes the junction, and reconnects the neighbours to the target's ports in a second
 * transaction. It then queues a state-service notification on the UI dispatcher. GetCommands
 * gathers context-menu entries, extra menu items, template-saving entries and descriptor-driven
 * commands into one list. It puts separators between groups, and AddMenuItems nests commands that
 * share a submenu name under one parent item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Threading;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Desktop.Commands;
using Velroren.Production.Engineering.Desktop.Services.Presentation.Rules;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.Views.Well;
using FluidCommands = Velroren.Production.Engineering.Views.Fluid.Commands;

namespace Velroren.Production.Engineering.Desktop.Services
{
    internal partial class PresentationService : IPresentationService
    {
        #region IPresentationService

        #region Command refactoring - call command pattern directly instead of command map

        // ConvertTo - (junction, modelItem)
        // This function allows user to convert the junction element to the Equipment element
        // specified in the param modelItem.
        // @param junction - The junction element to converted
        // @param modelItem - Function to get modelitem
        public void ConvertTo(Junction junction, Func<Network, ModelItem> modelItem)
        {
            // This transaction covers the lookups, the location copy and the junction deletion.
            // Each early return below leaves it without a commit, so nothing is deleted or
            // reconnected.
            using (var transaction = NuDataManager.NewTransaction())
            {
                var model = DataHelper.GetCurrentWorkspaceModel();
                if (model == null)
                    return;

                var parentNetwork = model.DefaultNetwork;
                if (parentNetwork == null)
                    return;

                // The caller's function picks or supplies the target from the default network. A
                // null result stops the conversion before any change is made.
                var target = modelItem(parentNetwork);
                if (target == null)
                    return;
                var targetDurableId = target.DurableId;
                if (targetDurableId == null)
                    return;

                // The target is resolved again by its durable id and must be an Equipment. If it
                // is not, the junction is left untouched.
                var targetModel = FacadeAccessor.Resolve<ModelItem>(targetDurableId) as Equipment;
                if (targetModel == null)
                    return;

                // This must run before the deletion, because it reads the junction's own location
                // and its node position in the diagram.
                CopySurfaceLocation(parentNetwork, junction, targetModel);
                var origConnections = new List<Tuple<DurableId, int>>();
                var destConnections = new List<Tuple<DurableId, int>>();
                // The connections are copied to a list up front, because the junction is deleted
                // right after this loop.
                var connections = junction.GetConnections().ToList();
                foreach (var connection in connections)
                {
                    // A connection whose start is another item counts as upstream. Only the else
                    // branch can record a downstream item, so each connection is recorded at most
                    // once. A link is stored by its own id with port -1, and a node by its id and
                    // port.
                    if (connection.StartEquipment != null && connection.StartEquipment != junction)
                    {
                        // Record the upstream nodes/links and ports connected to the junction
                        origConnections.Add(new Tuple<DurableId, int>(connection.IsLink ? connection.DurableId : connection.StartEquipment.DurableId, connection.IsLink ? -1 : connection.StartPort));
                    }
                    else if (connection.EndEquipment != null && connection.EndEquipment != junction)
                    {
                        // Record the downstream nodes/links and ports connected to the junction
                        destConnections.Add(new Tuple<DurableId, int>(connection.IsLink ? connection.DurableId : connection.EndEquipment.DurableId, connection.IsLink ? -1 : connection.EndPort));
                    }
                }
                // The deletion is committed in this transaction, and the reconnection then runs in
                // a separate one.
                transaction.Lock(junction);
                Delete(new[] { junction.DurableId }, false);
                transaction.Commit();
                // This rule type is passed as a restriction to every Connect call below.
                var restrictions = new List<Type>
                {
                    typeof (ElevationPointsAreUpToDateRule)
                };
                using (var transaction2 = NuDataManager.NewTransaction())
                {
                    // For each port, the upstream list is tried first, and only the first
                    // candidate that passes CanCompleteConnection is connected, with the neighbour
                    // as source. The downstream list is tried only when that Connect returns false
                    // or no upstream candidate passes. For example, if upstream neighbour A fits
                    // port 1 but not port 2, port 2 falls through to the first downstream
                    // neighbour that fits.
                    foreach (var port in targetModel.Ports.ToList())
                    {
                        var found = false;
                        // The connection port derived from the target and the current port is used
                        // in every check and connect for that port.
                        var p = Desktop.Services.Presentation.ModelItemPresentation.GetConnectionPort(targetModel, port);
                        // Reconnect both upstream and downstream connections to target equipment
                        foreach (var conn1 in origConnections)
                        {
                            if (!CanCompleteConnection(conn1.Item1, ModelItemPort.Unknown, targetModel.DurableId, p, true))
                                continue;
                            found = Connect(ModelItemType.Unknown, conn1.Item1, ModelItemPort.Unknown,
                                targetModel.DurableId, p, true, restrictions);
                            break;
                        }
                        if (found)
                            continue;
                        foreach (var conn1 in destConnections)
                        {
                            if (!CanCompleteConnection(conn1.Item1, ModelItemPort.Unknown, targetModel.DurableId, p, true))
                                continue;
                            Connect(ModelItemType.Unknown, targetModel.DurableId, p, conn1.Item1,
                                ModelItemPort.Unknown, true, restrictions);
                            break;
                        }
                    }
                    transaction2.Commit();
                }

                // DE40272 - the converted equipment can be selected only once its node
                // has shown up in the diagram. Hence we schedule it at DispatcherPriority.ApplicationIdle
                InvokeOnUiThread(MarkJunctionConverted, targetDurableId, DispatcherPriority.ApplicationIdle);
            }
        }

        /// <summary>
        /// Dispatches an action to the GUI thread, or executes it immediately if there is no dispatcher.
        /// </summary>
        /// <param name="dispatch">The action to invoke in the dispatching thread.</param>
        /// <param name="durableId">The argument passed to the action.</param>
        /// <param name="priority">The dispatcher priority.</param>
        private void InvokeOnUiThread(Action<DurableId> dispatch, DurableId durableId, DispatcherPriority priority)
        {
            // When a dispatcher exists, the action is queued at the given priority and this method
            // returns at once. Otherwise the action runs synchronously on the calling thread.
            var dispatcher = ViewModel.CurrentDispatcher;
            if (dispatcher != null)
            {
                dispatcher.BeginInvoke(dispatch, priority, durableId);
                return;
            }
            dispatch(durableId);
        }

        private void MarkJunctionConverted(DurableId targetDurableId)
        {
            // If no state service is registered, the conversion is not reported and no error is
            // raised.
            var service = ServiceDirectory.GetService<IStateService>();
            if (service != null)
                service.SetJunctionConvertedTo(targetDurableId, this);
        }

        /// <summary>
        /// Copy the location and label positions of the given junction model to the target model
        /// </summary>
        /// <param name="parentNetwork">the parent network that the junction and target models belongs to</param>
        /// <param name="junction">the junction model from which the label postion info is obtained</param>
        /// <param name="target">the model to which the label position info will be copied </param>
        private static void CopySurfaceLocation(Network parentNetwork, Equipment junction, Equipment target)
        {
            // A null junction or target returns before the coordinates and before the schematic
            // position are touched.
            if (junction == null || target == null)
                return;
            var junctionLoc = junction.Location as SurfaceLocation;
            
            if (junctionLoc != null)
            {
                // An existing SurfaceLocation on the target is reused. If the target has no
                // location, a new one is created in the target's data source. If it has a location
                // of another kind, the cast gives null and the coordinate copy is skipped.
                var targetLoc = target.Location != null
                                ? target.Location as SurfaceLocation
                                : FacadeAccessor.Create<SurfaceLocation>(target.DataSource);

                if (targetLoc != null)
                {
                    using (var transaction = NuDataManager.NewTransaction())
                    {
                        transaction.Lock(targetLoc);
                        targetLoc.PhysicalLatitude = junctionLoc.PhysicalLatitude;
                        targetLoc.PhysicalLongitude = junctionLoc.PhysicalLongitude;
                        targetLoc.SchematicLatitude = junctionLoc.SchematicLatitude;
                        targetLoc.SchematicLongitude = junctionLoc.SchematicLongitude;
                        targetLoc.Height = junctionLoc.Height;
                        transaction.Lock(target);
                        target.Location = targetLoc;
                        transaction.Commit();
                    }
                }
            }
            // The schematic node position is copied through the layout service of the network's
            // default view. This also happens when the junction's location is not a
            // SurfaceLocation.
            var service = ServiceDirectory.GetService<IPositionServiceFactory>().CreateNetworkLayoutService(parentNetwork.DefaultView);
            var position = service.GetNodeLocation(junction.DurableId, PositionType.Schematic, true);
            service.SetNodeLocation(target, position, false, false);
        }

        // GetCommands - (droid, toggleItems)
        // This function returns a list of presentation commands valid for the current selection
        // @param droid - DurableId of the Target ModelItem
        private IList GetCommands(DurableId droid, PresentationCommandSpecification commandSpecification, bool toggleItems)
        {
            // An id that does not resolve to a model item yields an empty list.
            var commands = new List<object>();
            var modelItem = FacadeAccessor.Resolve<ModelItem>(droid);
            if (modelItem == null)
                return commands;
            // Items that are not NamedItem get an empty name, which only feeds the template
            // tooltips below.
            var modelItemName = (modelItem is NamedItem) ? ((NamedItem) modelItem).Name : string.Empty;
            commands.AddRange(BuildContextMenu(modelItem, modelItemName, commandSpecification));
            var additionalCommands = BuildMenuItems(modelItem, modelItemName, commandSpecification, toggleItems);
            if (additionalCommands != null && additionalCommands.Any())
            {
                // A separator is added only after a non-empty list whose last entry is not already
                // a separator, so the list never starts with a separator or gets two in a row.
                if (commands.Count > 0 && !(commands.Last() is Separator))
                {
                    commands.Add(new Separator());
                }
                commands.AddRange(additionalCommands);
            }

            // Add option to save the model item as template
            if (IsAdvanceWellOnSingleBranch)
            {
                // In this mode the template entries and the descriptor-driven commands are left
                // out.
                return commands;
            }
            var toggleAdded = false;
            var wellHead = modelItem as WellHead;
            // Only non-advanced wellheads offer the well template. Setting toggleAdded makes
            // AddMenuItems skip its leading separator, so descriptor commands follow this entry
            // directly.
            if (wellHead != null && !wellHead.IsAdvancedType())
            {
                if (commands.Count > 0 && !(commands.Last() is Separator))
                {
                    commands.Add(new Separator());
                }
                Image image = new Image() 
                { Source = UI.ImageKey.SaveAsTemplateWell.ToImageSource(ImageSizes.Size16) };
                commands.Add(new MenuItem() 
                { Name = "AddTemplateMenu", ToolTip = string.Format(CoreStrings.MenuItem_Template_Tooltip, modelItemName), Header = CoreStrings.MenuItem_Template_Header, Icon = image, Command = WellCommands.SaveAsTemplate, CommandParameter = modelItem });
                toggleAdded = true;
            }
            // The fluid template entry gets no preceding separator and leaves toggleAdded false.
            if (modelItem is BlackOilFluid)
            {
                Image image = new Image()
                { Source = UI.ImageKey.SaveAsTemplateWell.ToImageSource(ImageSizes.Size16) };
                commands.Add(new MenuItem() 
                {   Name = "AddTemplateMenu",  
                    ToolTip = string.Format(CoreStrings.MenuItem_Template_Tooltip, modelItemName), Header = CoreStrings.MenuItem_Template_Header, Icon = image, Command = FluidCommands.SaveAsTemplate, CommandParameter = modelItem });
            }
            // Descriptors are picked by equality between their supported type and the type that
            // GetType returns for the item, and those with section None are dropped.
            var commandTypeName = commandDescriptors.Where(info => info.SupportedType == GetType(modelItem) && info.Section != PresentationCommand.CommandSection.None).ToArray();
            AddMenuItems(modelItem, commands, commandTypeName, !toggleAdded, commandSpecification);

            return commands;
        }

        /// <summary>
        /// Appends one MenuItem per accepted descriptor, with the model item as the command
        /// parameter. The toggleSimcri flag decides whether a leading separator may be added.
        /// </summary>
        private static void AddMenuItems(ModelItem modelItem, List<object> commands, IList<PresentationCommand> commandTypeName, bool toggleSimcri, PresentationCommandSpecification commandSpecification)
        {
            if (commandTypeName != null && commandTypeName.Any())
            {
                // Build commands list
                if ((commands.Count > 0 && !(commands.Last() is Separator)) && toggleSimcri)
                {
                    commands.Add(new Separator());
                }
                foreach (var info in commandTypeName)
                {
                    // Do not create two Simulation Criterias
                    var wellHead = modelItem as WellHead;
                    // Advanced wellheads skip any command that is itself, or sits under, the
                    // Results submenu.
                    if (wellHead != null && wellHead.IsAdvancedType() && IsResultsCommand(info))
                        continue;
                    if (commandSpecification.CanAcceptModelItemType(info.ModelItemType))
                    {
                        var item = new MenuItem() { Header = info.Name, Icon = new Image() { Source = info.Image }, Command = info.Command, CommandParameter = modelItem };

                        if (info.SubMenu != null)
                        {
                            // ReSharper disable once AccessToModifiedClosure
                            var menu = commands.OfType<MenuItem>().FirstOrDefault(sitem => (sitem.Header != null && sitem.Header.ToString() == info.SubMenu));
                            if (menu == null)
                            {
                                menu = new MenuItem { Header = info.SubMenu };
                                commands.Add(menu);
                            }

                            menu.Items.Add(item);
                        }
                        else
                        {
                            commands.Add(item);
                        }
                    }
                }
            }
        }

        private static bool IsResultsCommand(PresentationCommand info)
        {
            // A command counts as a Results command when either its name or its submenu name
            // equals the Results string.
            if (info.Name.Equals(CoreStrings.Results))
            {
                return true;
            }
            if (info.SubMenu != null && info.SubMenu.Equals(CoreStrings.Results))
            {
                return true;
            }

            return false;
        }
        #endregion
        #endregion
    }
}
