/*
 * Observable list type for a group's children. AnnotationItem uses its change events to attach and
 * detach them.
 */
using System.Collections.ObjectModel;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    public class AnnotationItemCollection : ObservableCollection<AnnotationItem>
    {

    }
}
