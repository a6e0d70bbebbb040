// Written for this build: the first commit uses this class of the Ofm common inspector but no part
// holds it. Only the members that its callers use.
using System.Collections.Generic;
using System.Windows.Media;

namespace Velroren.Production.Ofm.Common.Inspection
{
    /// <summary>
    /// What the user picked in a chart for the property inspector: the picked object, the names and
    /// image shown in the inspector's title, and further objects by name (such as the "Analysis"
    /// the pick belongs to).
    /// </summary>
    public class PickInfo
    {
        public PickInfo(object pickedObject)
        {
            PickedObject = pickedObject;
        }

        public object PickedObject { get; }

        public string ObjectName { get; set; }

        public string ChartName { get; set; }

        public ImageSource ImageSource { get; set; }

        public Dictionary<string, object> ExtraDataItems { get; } = new Dictionary<string, object>();

        /// <summary>
        /// The extra object of that name, default when there is none or it is of another type.
        /// </summary>
        public T GetExtraDataItem<T>(string name)
        {
            object item;
            return ExtraDataItems.TryGetValue(name, out item) && item is T ? (T)item : default(T);
        }
    }
}
