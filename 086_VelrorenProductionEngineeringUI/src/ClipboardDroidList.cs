/*
 * Carries item ids through the clipboard, with flags that say whether they were cut and whether
 * this is an advanced well copy.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.UI
{
    [System.Serializable]
    public class ClipboardDroidList : List<DurableId>
    {        
        public ClipboardDroidList(IEnumerable<DurableId> list, bool isCut, bool isAdvancedWellCopy = false) : base(list)
        {
            IsCutOperation = isCut;
            IsAdvancedWellCopy = isAdvancedWellCopy;
        }

        public bool IsCutOperation { get; private set; }

        public bool IsAdvancedWellCopy { get; private set; }
    }
}
