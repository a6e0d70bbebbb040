using System.Collections.Generic;

using Velroren.Production.Ofm.Charts.TypeWell.ViewModel;

namespace Velroren.Production.Ofm.Charts.TypeWell.Model
{
    /// <summary>
    /// Data structure representing all "curves" (fields/wells) in a TypeWell.
    /// </summary>
    public class AllTypeWellCurvesViewModel
    {
        /// <summary>
        /// Stores the list reference as given; neither the list nor the title is copied or checked
        /// for null.
        /// </summary>
        public AllTypeWellCurvesViewModel(IList<TypeCurveViewModel> curves, string title)
        {
            Curves = curves;
            Title = title;
        }

        public IList<TypeCurveViewModel> Curves { get; }
        public string Title { get; }
    }
}
