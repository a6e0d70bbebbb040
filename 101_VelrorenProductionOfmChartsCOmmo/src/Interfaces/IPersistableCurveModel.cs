using System;
using System.ComponentModel;

using Newtonsoft.Json;
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    /// <summary>
    /// This interface is used in all persisted curves. It consists of LookupDataItem which store the Dataset ID. 
    /// LookupDataItem are going to be serialized similar to the way an analysis is serialized.
    /// </summary>
    public interface IPersistableCurveModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Id and Key are both settable strings. Key is the lookup value used by IPersistCurve.
        /// </summary>
        string Id { get; set; }
        string Key { get; set; }
        bool IsDefaultCurveStyle { get; set; }
        bool IsCurveVisible { get; set; }

        /// <summary>
        /// The C-prefixed compound values hold the style set that the curve view model's LineType,
        /// MarkerType and similar properties display.
        /// </summary>
        OfmCompoundValue<String> CLineType { get; set; }
        OfmCompoundValue<String> CMarkerType { get; set; }
        OfmCompoundValue<Double> CMarkerSize { get; set; }
        OfmCompoundValue<Double> CLineThickness { get; set; }
        OfmCompoundColor CLineColor { get; set; }
        OfmCompoundColor CMarkerColor { get; set; }
        OfmCompoundColor CMarkerBorderColor { get; set; }
    }
}
