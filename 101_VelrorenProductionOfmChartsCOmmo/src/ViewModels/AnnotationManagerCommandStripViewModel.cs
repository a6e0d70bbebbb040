// Written for this build: the first commit uses this view model of the chart common library but
// no part holds it. Only the members that its callers use.
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// The toolbar of an annotation list; the annotation manager plug-in adds its commands.
    /// </summary>
    public class AnnotationManagerCommandStripViewModel : CommandStrip
    {
        public AnnotationManagerCommandStripViewModel(AnnotationManagerViewModel annotationManagerViewModel)
        {
        }
    }
}
