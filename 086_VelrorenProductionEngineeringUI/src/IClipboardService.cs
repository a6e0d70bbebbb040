/*
 * Describes a clipboard that stores ClipboardDroidList data, tracks which DurableId items are
 * marked as cut, and raises ClipboardCutChanged with a map from each item to its flag.
 */
using System.Collections.Generic;
using System.Windows;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.UI
{
    public interface IClipboardService
    {
        event System.EventHandler<EventArgs<Dictionary<DurableId, bool>>> ClipboardCutChanged;

        void SetData(ClipboardDroidList data);

        ClipboardDroidList GetData();

        IDataObject GetDataObject();

        /// <summary>
        /// Reports whether one item is currently marked as cut.
        /// </summary>
        bool IsCut(DurableId droid);

        IEnumerable<DurableId> GetCutItems();

        void Clear();
    }
}
