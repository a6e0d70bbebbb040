// Written for this build: the first commit's MultiViewPortControl and MultiViewMessenger use these
// types of the view port but no part holds them. Only the members that their callers use.
namespace Velroren.Production.Ofm.Charts.ViewPort.Interface
{
    /// <summary>
    /// A dock control that holds a view port of its own, nested in the outer one.
    /// </summary>
    public interface IDockParent
    {
        MultiViewPortControl MultiViewPortView { get; }
    }

    /// <summary>
    /// A dock control that never becomes the active or selected view.
    /// </summary>
    public interface INotActivatable
    {
    }

    /// <summary>
    /// A dock control that is itself a chart; chart messages run on it once it has a chart.
    /// </summary>
    public interface IPmiCharting
    {
        object GetNevronChart();
    }
}
