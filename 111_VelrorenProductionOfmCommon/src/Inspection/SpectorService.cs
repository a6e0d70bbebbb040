// Written for this build: the first commit uses this service of the Ofm common inspector (the
// dashboard registers it, the host opens and closes it) but no part holds it. Only the members
// that its callers use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Interop;
using Velroren.Production.Ofm.Common.Inspection.Views;

namespace Velroren.Production.Ofm.Common.Inspection
{
    /// <summary>
    /// The property inspector ("spector"). The analyses register their panels (gadgets) with it;
    /// while its window is open, a pick shows every registered panel that applies to it, in the
    /// order they were registered. It also keeps, per group name, whether a group of the panels
    /// was left open.
    /// </summary>
    public class SpectorService : ISpectorService
    {
        private readonly List<GadgetManifest> manifests = new List<GadgetManifest>();

        private readonly List<IGadget> activeGadgets = new List<IGadget>();

        private readonly Dictionary<string, bool> openStatus = new Dictionary<string, bool>();

        private InspectorWindow window;

        private PickInfo currentPick;

        public bool IsActivated => window != null;

        /// <summary>
        /// Registers a panel; one registered before under the same id is replaced.
        /// </summary>
        public void RegisterGadget(GadgetManifest manifest)
        {
            manifests.RemoveAll(m => m.Id == manifest.Id);
            manifests.Add(manifest);
        }

        public void Pick(PickInfo pickInfo)
        {
            if (!IsActivated)
            {
                return;
            }

            ClearGadgets();
            currentPick = pickInfo;
            foreach (var manifest in manifests.Where(m => m.IsApplicable(pickInfo)))
            {
                var gadget = manifest.CreateGadget();
                gadget.Update(pickInfo);
                if (activeGadgets.Count == 0)
                {
                    window.UpdateView(manifest.CreateView(), gadget);
                }
                else
                {
                    window.AddView(manifest.CreateView(), gadget);
                }

                activeGadgets.Add(gadget);
            }
        }

        /// <summary>
        /// Clears the inspector when it shows this pick (the same picked object).
        /// </summary>
        public void Clear(PickInfo pickInfo)
        {
            if (currentPick != null && pickInfo != null && Equals(currentPick.PickedObject, pickInfo.PickedObject))
            {
                ClearGadgets();
                window?.ClearView();
            }
        }

        public void RefreshActiveGadget()
        {
            foreach (var gadget in activeGadgets)
            {
                gadget.Update(currentPick);
            }
        }

        /// <summary>
        /// Opens the inspector window, owned by the given host window (none for a zero handle).
        /// </summary>
        public void OpenInspector(IntPtr ownerHandle)
        {
            if (IsActivated)
            {
                return;
            }

            window = new InspectorWindow();
            new WindowInteropHelper(window).Owner = ownerHandle;
            window.Closed += (sender, e) => OnWindowClosed();
            window.Show();
        }

        public void CloseInspector()
        {
            window?.Close();
        }

        /// <summary>
        /// Whether the group of that name was left open; null when it never was opened or closed.
        /// </summary>
        public bool? GetOpenStatus(string uniqueName)
        {
            bool isOpen;
            return uniqueName != null && openStatus.TryGetValue(uniqueName, out isOpen) ? isOpen : (bool?)null;
        }

        public void SetOpenStatus(string uniqueName, bool isOpen)
        {
            if (uniqueName != null)
            {
                openStatus[uniqueName] = isOpen;
            }
        }

        private void OnWindowClosed()
        {
            window = null;
            ClearGadgets();
        }

        private void ClearGadgets()
        {
            foreach (var gadget in activeGadgets)
            {
                gadget.Dispose();
            }

            activeGadgets.Clear();
            currentPick = null;
        }
    }
}
