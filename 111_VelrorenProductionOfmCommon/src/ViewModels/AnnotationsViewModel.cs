// Written for this build: the first commit uses this view model of the Ofm common assembly but no
// part holds it. Only the members that its callers use (the decline curve part also builds it from
// a chart's annotation settings, a type no part holds yet).
using Velroren.Production.Ofm.Common.Extensions;

namespace Velroren.Production.Ofm.Common.ViewModels
{
    /// <summary>
    /// The annotations of a chart, as the chart shows them.
    /// </summary>
    public class AnnotationsViewModel : ViewModelBase
    {
        private AnnotationDisplayState displayState;

        public AnnotationDisplayState DisplayState
        {
            get { return displayState; }
            set { Set(ref displayState, value); }
        }
    }
}
