// Written for this build: the first commit's scatter chart (107) registers this view model of the
// chart common library for OfmPoint but no part holds it. Only the members that its callers use.
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// One X/Y point of a fit curve over its OfmPoint.
    /// </summary>
    public class PointViewModel : OfmViewModelBase
    {
        private readonly OfmPoint model;

        public PointViewModel(OfmViewModelFactory factory, OfmPoint model) : base(model)
        {
            this.model = model;
        }

        public double X => model.X;

        public double Y => model.Y;
    }
}
