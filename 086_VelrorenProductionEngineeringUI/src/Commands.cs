/*
 * Provides the application-wide WPF commands that act on the model selection: edit, quick edit in
 * a modal dialog, find, clipboard copy/cut/paste, clone and delete. GetSelectedItems is the shared
 * source of the selection; it prefers the advanced well copy service's items while that service is
 * active and otherwise uses the state service's input context. Copy and cut store ids in a
 * ClipboardDroidList carrying cut and advanced flags. Paste reads that list, hands it to the
 * presentation service, selects the result and then re-copies the new selection to the clipboard.
 * Several steps check NuSystem.State is Running before touching services.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.CommonInterfaces.Enums;

namespace Velroren.Production.Engineering.UI
{
    using Model = Velroren.Production.Engineering.Model.StandardDomain.Model;
    public static class Commands
    {
        /// <summary>
        /// Runs once on first access to any member, so every command exists before a binding can
        /// read it. Edit and QuickEdit are enabled for any non-null parameter, the selection
        /// commands use HasSelectedItems, and Find has no predicate, so it is always enabled. The
        /// three RoutedUICommand instances get no handlers here, so executing them depends on WPF
        /// command routing.
        /// </summary>
        static Commands()
        {
            Edit = new RelayCommand(OnEdit, param => param != null);
            EditSelected = new RelayCommand(OnEditSelected, HasSelectedItems);

            QuickEdit = new RelayCommand(OnQuickEdit, param => param != null);

            Find = new RelayCommand(OnFind);

            // The parameter is discarded because copy and cut always read the current selection,
            // not the command argument.
            CopySelectedToClipboard = new RelayCommand(param => OnCopySelectedToClipboard(), HasSelectedItems);
            CutSelectedToClipboard = new RelayCommand(param => OnCutSelectedToClipboard(), HasSelectedItems);
            PasteSelectedFromClipboard = new RelayCommand(OnPasteSelectedFromClipboard, OnCanPasteSelectedFromClipboard);
            CloneSelected = new RelayCommand(OnCloneSelected, HasSelectedItems);
            DeleteSelected = new RelayCommand(OnDeleteSelected, HasSelectedItems);
            General = new RoutedUICommand();
            Rename = new RoutedUICommand();
            Launch = new RoutedUICommand();
        }

        public static ICommand CloneSelected { get; private set; }
        public static ICommand CopySelectedToClipboard { get; private set; }
        public static ICommand CutSelectedToClipboard { get; private set; }
        public static ICommand DeleteSelected { get; private set; }
        public static ICommand Edit { get; private set; }
        public static ICommand EditSelected { get; private set; }
        public static ICommand Find { get; private set; }
        public static RoutedUICommand General { get; private set; }
        public static RoutedUICommand Launch { get; private set; }
        public static ICommand PasteSelectedFromClipboard { get; private set; }
        public static ICommand QuickEdit { get; private set; }
        public static RoutedUICommand Rename { get; private set; }

        private static void OnEditSelected(object parameter)
        {
            bool isAdvanced;
            // A DurableId[] argument is used as given; anything else falls back to the current
            // selection, and the advanced flag is ignored. Only the first id is edited, and an
            // empty selection gives null, which OnEdit ignores.
            var selectedItems = parameter is DurableId[] ? parameter as DurableId[] : GetSelectedItems(out isAdvanced);
            OnEdit(selectedItems.FirstOrDefault());
        }

        private static void OnEdit(object item)
        {
            if (item != null)
            {
                // A DurableId is resolved to its ModelItem, while any other object is passed to
                // the view service unchanged.
                object resolvedItem = item is DurableId ? FacadeAccessor.Resolve<ModelItem>(item as DurableId) : item;
                if (NuSystem.State == NuSystemState.Running)
                {
                    var viewService = ServiceDirectory.GetService<IViewService>();

                    viewService.ShowActiveContextView(resolvedItem, null);
                }//end of IF
            } // end of IF null
        }

        private static void OnFind(object item)
        {
            var viewService = ServiceDirectory.GetService<IViewService>();

            // The command runs only when the parameter itself implements IFindService; any other
            // argument does nothing.
            if (viewService != null && item is IFindService)
            {
                viewService.Find((IFindService)item);
            } // end of IF
        } // end of OnFind

        /// <summary>
        /// A ModelItem argument enables the command even when the system is not running. A Type
        /// argument is true only when the active context resolves to exactly that runtime type, so
        /// an instance of a derived type gives false. Any other argument is true when at least one
        /// input context id resolves to a ModelItem.
        /// </summary>
        private static bool HasSelectedItems(object parameter)
        {
            bool sel = false;

            if (parameter is ModelItem)
            {
                sel = true;
            }
            else if (NuSystem.State == NuSystemState.Running)
            {
                var stateService = ServiceDirectory.GetService<IStateService>();

                if (stateService != null && stateService.InputContext != null)
                {
                    if (parameter is Type)
                    {
                        // If the active context does not resolve, the null-conditional yields
                        // null, which never equals a Type, so the result is false.
                        sel = stateService.ActiveContext != null && (stateService.ActiveContext.TryResolveAs<ModelItem>()?.GetType()) == (parameter as Type);
                    }
                    else
                    {
                        sel = stateService.InputContext.Any(item => item.TryResolveAs<ModelItem>() != null);
                    }//end of IF
                }// end of IF
            }//end of IF

            return sel;
        }// end of HasSelectedItems

        private static void OnCopySelectedToClipboard()
        {
            bool isAdvanced;
            // An empty selection returns before UpdateClipboard, so the clipboard keeps whatever
            // it already held.
            var droids = GetSelectedItems(out isAdvanced).ToList();

            if (droids.Any())
            {
                UpdateClipboard(droids, false, isAdvanced);
            }//end of IF
        }// end of OnCopySelectedToClipboard

        private static void OnCutSelectedToClipboard()
        {
            bool isAdvanced;
            var droids = GetSelectedItems(out isAdvanced).ToList();

            if (droids.Any())
            {
                UpdateClipboard(droids, true, isAdvanced);
            }//end of IF
        }// end of OnCutSelectedToClipboard

        private static bool OnCanPasteSelectedFromClipboard(object parameter)
        {
            var clipboardService = ServiceDirectory.GetService<IClipboardService>();
            // Pasting is enabled when at least one clipboard id resolves to a ModelItem whose
            // IsGood is true. Every id is resolved on each can-execute query, until Any finds a
            // match.
            return clipboardService.GetData().Select(droid => FacadeAccessor.Resolve<ModelItem>(droid)).Any(modelItem => modelItem != null && modelItem.IsGood);
        }

        private static void OnPasteSelectedFromClipboard(object parameter)
        {
            var clipboardService = ServiceDirectory.GetService<IClipboardService>();
            var droidList = clipboardService.GetData();
            // Without a usable parameter the paste target is ViewType.Unknown at a NaN point. The
            // parameter is read as an object array holding the view type at index 0 and the drop
            // location at index 1.
            var viewType = ViewType.Unknown;

            if (droidList.Any())
            {
                var location = new Point(double.NaN, double.NaN);

                var parameters = parameter as Object[];

                if (parameters != null && parameters.Any())
                {
                    if (parameters[0] is ViewType)
                    {
                        viewType = (ViewType)parameters[0];
                    }//end of IF

                    if (parameters.Length > 1 && parameters[1] is Point)
                    {
                        location = (Point)parameters[1];
                    }//end of IF
                }

                var pasteService = ServiceDirectory.GetService<IPresentationService>();

                // A cut paste moves the original items, so the same ids are selected afterwards.
                // Clearing the clipboard before re-copying means the re-copy stores the pasted
                // items as a plain copy, not another cut.
                if (droidList.IsCutOperation)
                {
                    var pasteArgs = new PasteArgs(viewType, droidList.ToArray(), location);
                    pasteService.CutAndPaste(pasteArgs);

                    //clear the clipboard
                    ClearClipboard();

                    // Select newly pasted items 
                    SelectItems(droidList.ToArray(), droidList.IsAdvancedWellCopy, viewType);

                    //need to re-copy tho (to clipboard), since using both in same session need to reset original ids to new
                    ReCopySelectedToClipBoard(droidList, droidList.ToArray());

                }
                else
                {
                    // A copy paste returns the ids of the new items; the clipboard is refreshed
                    // only when at least one item was created.
                    var newItems = pasteService.CopyAndPaste(new PasteArgs(viewType, droidList.ToArray(), location));

                    // Select newly pasted item
                    SelectItems(newItems, droidList.IsAdvancedWellCopy, viewType);

                    if (newItems.Any())
                    {
                        ReCopySelectedToClipBoard(droidList, newItems);
                    }//end of IF
                }
            }//end of IF
        }// end of OnPasteSelectedFromClipboard

        /// <summary>Re-copies the selected to clip board.</summary>
        /// <param name="droidList">The droid list.</param>
        /// <param name="newItems">The new items.</param>
        private static void ReCopySelectedToClipBoard(ClipboardDroidList droidList, DurableId[] newItems)
        {
            // The advanced service is reset before the re-copy, and gets the new ids again only
            // for an advanced well copy. OnCopySelectedToClipboard then reads whatever is selected
            // now and always stores it as a non-cut copy. For example, pasting three copied ids
            // yields three new ids, SelectItems makes them the selection, and the clipboard then
            // holds those three new ids, so the next paste copies the copies.
            var advCopySvc = ServiceDirectory.GetService<IAdvancedWellCopyPasteService>();

            if (advCopySvc != null)
            {
                advCopySvc.Reset();
            }

            if (droidList.IsAdvancedWellCopy && advCopySvc != null)
            {
                advCopySvc.SetSelectedItems(newItems);
            }

            OnCopySelectedToClipboard();
        }// end of ReCopySelectedToClipBoard

        private static void OnCloneSelected(object parameter)
        {
            bool isAdvanced;
            var droids = GetSelectedItems(out isAdvanced);
            var pasteService = ServiceDirectory.GetService<IPresentationService>();

            if (pasteService != null && droids != null && droids.Any())
            {
                // Cloning requires a current workspace model. It bypasses the clipboard and pastes
                // at Unknown view type and a NaN point, then selects the clones through the input
                // context.
                Model model = DataHelper.GetCurrentWorkspaceModel();

                if (model != null)
                {
                    DurableId[] newItems =
                        pasteService.CopyAndPaste(new PasteArgs(ViewType.Unknown, droids.ToArray(), new Point(double.NaN, double.NaN)));

                    SelectItems(newItems, false);
                }// end of IF
            }// end of IF
        }// end of OnCloneSelected

        private static void OnDeleteSelected(object parameter)
        {
            bool isAdvanced;
            // An id array passed as the parameter bypasses the selection, so callers can delete
            // specific items.
            var droids = parameter is DurableId[] ? parameter as DurableId[] : GetSelectedItems(out isAdvanced);

            if (droids != null && droids.Any())
            {
                // The caption defaults to a count, so three ids format DeleteItemsCount with 3. A
                // single id that resolves to a NamedItem with a non-blank name uses the name
                // instead.
                var caption = string.Format(CoreStrings.DeleteItemsCount, droids.Length);

                if (droids.Length == 1)
                {
                    var namedItem = FacadeAccessor.Resolve<ModelItem>(droids[0]) as NamedItem;

                    if (namedItem != null && !string.IsNullOrWhiteSpace(namedItem.Name))
                    {
                        caption = string.Format(CoreStrings.DeleteItemName, namedItem.Name);
                    }//end of IF
                }

                var viewService = ServiceDirectory.GetService<IViewService>();

                // Nothing is deleted unless the user accepts the warning; the ids then go to the
                // presentation service with true as the second argument.
                if (viewService.Warn(CoreStrings.Delete, caption))
                {
                    var pasteService = ServiceDirectory.GetService<IPresentationService>();
                    pasteService.Delete(droids, true);
                }// end of IF
            }//end of IF
        }// end of OnDeleteSelected

        private static void OnQuickEdit(object item)
        {
            if (item != null)
            {
                var viewService = ServiceDirectory.GetService<IViewService>();

                if (viewService == null)
                {
                    // Unlike the other handlers, which quietly skip a missing service, quick edit
                    // throws when no view service is registered.
                    throw new ApplicationException("viewService");
                }

                object resolvedItem = item is DurableId ? FacadeAccessor.Resolve<ModelItem>(item as DurableId) : item;

                if (NuSystem.State == NuSystemState.Running)
                {
                    bool go = true;
                    var fluid = resolvedItem as Fluid;

                    // Only a Fluid that is neither a template nor a built-in template asks for
                    // confirmation; declining leaves go false and no dialog opens.
                    if (fluid != null && !fluid.IsBuiltinTemplate && !fluid.IsTemplate)
                    {
                        go = viewService.Warn(CoreStrings.EditFluidWarningCaption, CoreStrings.EditFluidWarningMessage);
                    }//end of IF

                    if (go)
                    {
                        var validationService = ServiceDirectory.GetService<IValidationService>();

                        // When no validation service exists the using receives null, which C#
                        // allows and disposes nothing. Otherwise the returned scope is disposed
                        // after ShowDialog returns.
                        using (validationService?.QueueInActiveRootItemList(resolvedItem as ModelItem))
                        {
                            // Host in modal view.
                            var vm = viewService.CreateViewModel(resolvedItem, ViewTarget.EditDialog);
                            // The view model and view are both created for the EditDialog target,
                            // then joined through DataContext before showing.
                            var view = viewService.CreateView(resolvedItem, ViewTarget.EditDialog);
                            view.DataContext = vm;

                            viewService.ShowDialog(view, null, DialogMode.Modal, SizeToContent.WidthAndHeight);
                        }
                    }//end of IF
                }// end of IF
            } // end of IF null
        }// end of OnQuickEdit

        /// <summary>
        /// The result is never null: an empty array is returned when the system is not running or
        /// no source exists. isAdvanced is set true only when the active advanced service supplies
        /// the ids, and that source wins over the input context.
        /// </summary>
        private static DurableId[] GetSelectedItems(out bool isAdvanced)
        {
            isAdvanced = false;

            var droids = new List<DurableId>();

            if (NuSystem.State != NuSystemState.Running)
            {
                return droids.ToArray();
            }

            var advancedWellSvc = ServiceDirectory.GetService<IAdvancedWellCopyPasteService>();

            if (advancedWellSvc != null && advancedWellSvc.IsActive)
            {
                isAdvanced = true;
                return advancedWellSvc.SelectedItems.ToArray();
            }

            var stateService = ServiceDirectory.GetService<IStateService>();

            if (stateService != null && stateService.InputContext != null)
            {
                return stateService.InputContext.ToArray();
            }

            return droids.ToArray();
        }//end of GetSelectedItems


        /// <summary>
        /// Updates the clipboard
        /// </summary>
        /// <param name="items">Items.</param>
        /// <param name="isCut">Is cut.</param>
        /// <param name="isAdvancedWell">if set to <c>true</c> [is advanced well].</param>
        private static void UpdateClipboard(IEnumerable<DurableId> items, bool isCut, bool isAdvancedWell)
        {
            var clipboardService = ServiceDirectory.GetService<IClipboardService>();

            // A null sequence becomes an empty list flagged neither cut nor advanced, so the
            // clipboard service always receives a list.
            clipboardService.SetData(items == null
                ? new ClipboardDroidList(new DurableId[0], false, false)
                : new ClipboardDroidList(items, isCut, isAdvancedWell));
        }

        private static void ClearClipboard()
        {
            var clipboardService = ServiceDirectory.GetService<IClipboardService>();
            // Clearing after a cut paste stops the stale cut list from being pasted again before
            // the re-copy.
            clipboardService.Clear();
        }

        /// <summary>
        /// For advanced well items the new ids are published on a topic event instead of changing
        /// the input context. Otherwise they become the input context with sender attached; paste
        /// passes its view type here and clone passes nothing.
        /// </summary>
        private static void SelectItems(DurableId[] newItems, bool isAdvancedWell, object sender = null)
        {
            if (NuSystem.State == NuSystemState.Running)
            {
                var stateService = ServiceDirectory.GetService<IStateService>();

                if (stateService != null && newItems != null && newItems.Any())
                {
                    if (isAdvancedWell)
                    {
                        stateService.FireStateChangedEvent(new ActionEventArgs<string, object, object>("topic://WellItemsDuplicated", newItems, null));
                    }
                    else
                    {
                        stateService.SetInputContext(newItems, sender);
                    }

                    // The progress message reports the number of ids handled, so four pasted ids
                    // format PastedMultipleItems with 4.
                    stateService.SynchronousProgress.Message = string.Format(CoreStrings.PastedMultipleItems, newItems.Count());
                }
            }//end of IF
        }
    }
}
