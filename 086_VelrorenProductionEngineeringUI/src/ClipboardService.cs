/*
 * Tracks which DurableId items are marked as cut on the system clipboard, and wraps clipboard
 * reads and writes so that COM, out-of-memory and argument failures are logged instead of thrown.
 * A hidden message-only window registers for clipboard update messages, and each message restarts
 * a timer whose callback raises ClipboardChanged. OnClipboardChanged reads the current
 * ClipboardDroidList and diffs it against the list read last time. The diff updates the _cutItems
 * set that IsCut and GetCutItems expose, and it is published through ClipboardCutChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.UI
{
    public class ClipboardService : IClipboardService, IDisposable
    {
        #region Private classes

        private class ClipboardMonitor : System.Windows.Forms.Form
        {
            public event EventHandler ClipboardChanged;

            private readonly Utility.SlidingIntervalTimer _clipboardChangedTimer;

            public ClipboardMonitor()
            {
                // Clipboard updates only restart this timer, so listeners hear about updates
                // through the timer's callback rather than directly from WndProc.
                _clipboardChangedTimer = new Utility.SlidingIntervalTimer(500, RaiseClipboardChanged);

                // Reading Handle creates the window, and parenting it to HWND_MESSAGE makes it a
                // message-only window that receives messages without appearing on screen.
                NativeMethods.SetParent(Handle, NativeMethods.HWND_MESSAGE);
                // Registration needs the handle created just above; from here on, clipboard
                // changes arrive in WndProc as WM_CLIPBOARDUPDATE.
                NativeMethods.AddClipboardFormatListener(Handle);
            }

            protected override void WndProc(ref System.Windows.Forms.Message m)
            {
                if (m.Msg == NativeMethods.WM_CLIPBOARDUPDATE)
                {
                    _clipboardChangedTimer.Restart();
                }

                // Every message, clipboard updates included, still goes to the base handler for
                // default processing.
                base.WndProc(ref m);
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    _clipboardChangedTimer.Dispose();
                    // Undoes the AddClipboardFormatListener call made in the constructor.
                    NativeMethods.RemoveClipboardFormatListener(Handle);
                }

                base.Dispose(disposing);
            }

            private void RaiseClipboardChanged()
            {
                ClipboardChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private static class NativeMethods
        {
            public const int WM_CLIPBOARDUPDATE = 0x31D;

            [DllImport("user32.dll", SetLastError = true)]
            public static extern bool AddClipboardFormatListener(IntPtr hwnd);

            [DllImport("user32.dll", SetLastError = true)]
            public static extern bool RemoveClipboardFormatListener(IntPtr hwnd);

            [DllImport("user32.dll", SetLastError = true)]
            public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

            public static readonly IntPtr HWND_MESSAGE = new IntPtr(-3);
        }

        #endregion

        private readonly ClipboardMonitor _monitor;

        /// <summary>
        /// Holds the clipboard list read at the previous notification and is null until the first
        /// one, so on the first notification every item of a cut list counts as newly cut.
        /// </summary>
        private ClipboardDroidList _previousItems;

        /// <summary>
        /// Items currently considered cut; only OnClipboardChanged changes this set.
        /// </summary>
        private readonly HashSet<DurableId> _cutItems;

        public ClipboardService()
        {
            _monitor = new ClipboardMonitor();
            _cutItems = new HashSet<DurableId>();

            _monitor.ClipboardChanged += OnClipboardChanged;
        }

        /// <summary>
        /// The payload maps each item whose cut state changed to true if it became cut and to false
        /// if it stopped being cut.
        /// </summary>
        public event EventHandler<EventArgs<Dictionary<DurableId, bool>>> ClipboardCutChanged;

        public void Dispose()
        {
            // Unsubscribing before closing keeps a late timer callback from running
            // OnClipboardChanged after disposal.
            _monitor.ClipboardChanged -= OnClipboardChanged;
            _monitor.Close();
        }

        public void SetData(ClipboardDroidList data)
        {
            TryClipboardOperation(() => Clipboard.SetDataObject(data));
        }

        public ClipboardDroidList GetData()
        {
            ClipboardDroidList clipboardDroidList = null;

            // After a caught clipboard failure callers get an empty, non-cut list instead of null;
            // on success GetDataInternal already substitutes an empty list when nothing usable is
            // found.
            return TryClipboardOperation(() => clipboardDroidList = GetDataInternal())
                ? clipboardDroidList
                : new ClipboardDroidList(new List<DurableId>(), false);
        }

        public IDataObject GetDataObject()
        {
            IDataObject dataObject = null;

            // Returns null both when the read fails and when the clipboard yields no data object.
            return TryClipboardOperation(() => dataObject = Clipboard.GetDataObject())
                ? dataObject
                : null;
        }

        public bool IsCut(DurableId droid)
        {
            return _cutItems.Contains(droid);
        }

        public IEnumerable<DurableId> GetCutItems()
        {
            // Returns the set itself rather than a copy, so callers see later updates made by
            // OnClipboardChanged.
            return _cutItems;
        }

        public void Clear()
        {
            TryClipboardOperation(ClearInternal);
        }

        #region Private methods

        /// <summary>
        /// Runs a clipboard call and returns true if it completed; COMException,
        /// OutOfMemoryException and ArgumentException are logged and give false, and any other
        /// exception reaches the caller.
        /// </summary>
        private static bool TryClipboardOperation(Action operation)
        {
            try
            {
                operation();
                return true;
            }
            catch (COMException e)
            {
                NuLogger.Error("Clipboard error", e);
            }
            catch (OutOfMemoryException e)
            {
                NuLogger.Error("Clipboard error", e);
            }
            catch (ArgumentException e)
            {
                NuLogger.Error("Clipboard error", e);
            }

            return false;
        }

        private static ClipboardDroidList GetDataInternal()
        {
            ClipboardDroidList droids = null;
            IDataObject iDataObject = Clipboard.GetDataObject();

            if (iDataObject != null && iDataObject.GetDataPresent(typeof(ClipboardDroidList)))
            {
                droids = iDataObject.GetData(typeof(ClipboardDroidList)) as ClipboardDroidList;
            }

            // Missing data, a different format or a failed cast all produce an empty non-cut list,
            // so this method never returns null.
            return droids ?? new ClipboardDroidList(new List<DurableId>(), false);
        }

        /// <summary>
        /// Reads the clipboard directly rather than _cutItems, and is true only when the clipboard
        /// holds a non-empty cut list containing droid under the == comparison.
        /// </summary>
        private static bool IsCutInternal(DurableId droid)
        {
            var isCut = false;
            IDataObject iDataObject = Clipboard.GetDataObject();

            if (iDataObject == null || !iDataObject.GetDataPresent(typeof(ClipboardDroidList)))
                return isCut;

            var droids = iDataObject.GetData(typeof(ClipboardDroidList)) as ClipboardDroidList;

            if (droids == null || droids.Count <= 0 || !droids.IsCutOperation)
                return isCut;

            var clipboardDroid = droids.Find(gismo => gismo == droid);

            if (clipboardDroid != null)
                isCut = true;

            return isCut;
        }

        private static void ClearInternal()
        {
            IDataObject iDataObject = Clipboard.GetDataObject();

            // Leaves the clipboard untouched unless it holds a ClipboardDroidList, so content from
            // other sources is kept.
            if (iDataObject == null || !iDataObject.GetDataPresent(typeof(ClipboardDroidList)))
                return;

            // The clipboard is replaced rather than emptied, leaving a list with no items and
            // IsCutOperation false; the resulting update lets OnClipboardChanged report every
            // previously cut item as no longer cut.
            iDataObject = new DataObject(typeof(ClipboardDroidList), new ClipboardDroidList(new List<DurableId>(), false));

            Clipboard.SetDataObject(iDataObject);
        }

        private void OnClipboardChanged(object sender, EventArgs e)
        {
            // Despite its name, this is the clipboard's current list, compared below against
            // _previousItems from the last notification.
            var previousData = GetData();
            var changedCutItems = new Dictionary<DurableId, bool>();

            // Example: previous cut list [A, B], current cut list [B, C]: this loop reports A as
            // false, the next reports C as true, and B, cut in both, is left out of the event.
            if (_previousItems != null && _previousItems.IsCutOperation)
            {
                // Check what's left in previous "cut" operation
                // e.g. what didn't "paste" or was "copy"

                foreach (var cutItem in _previousItems)
                {
                    if (previousData == null || !previousData.IsCutOperation || !previousData.Contains(cutItem))
                    {
                        // Skips repeated ids in the list, since Dictionary.Add would throw on a
                        // duplicate key.
                        if (changedCutItems.ContainsKey(cutItem))
                            continue;

                        changedCutItems.Add(cutItem, false);
                        _cutItems.Remove(cutItem);
                    }
                }
            }

            // When the current list comes from a copy rather than a cut, nothing is added here, so
            // only the first loop's removals take effect.
            if (previousData != null && previousData.IsCutOperation)
            {
                // Check what was cut due last clipboard update

                foreach (var item in previousData)
                {
                    if (_previousItems == null || !_previousItems.IsCutOperation || !_previousItems.Contains(item))
                    {
                        if (changedCutItems.ContainsKey(item))
                            continue;

                        changedCutItems.Add(item, true);
                        _cutItems.Add(item);
                    }
                }
            }

            // No event is raised when the cut set is unchanged, e.g. when a cut list is replaced
            // by one with the same items.
            if (changedCutItems.Any())
            {
                RaiseClipboardCutChangedEvent(this, new EventArgs<Dictionary<DurableId, bool>>(changedCutItems));
            }

            // Stored even when it is not a cut, so the next notification diffs against it.
            _previousItems = previousData;
        }

        private void RaiseClipboardCutChangedEvent(object sender, EventArgs<Dictionary<DurableId, bool>> e)
        {
            ClipboardCutChanged?.Invoke(sender, e);
        }

        #endregion
    }
}
