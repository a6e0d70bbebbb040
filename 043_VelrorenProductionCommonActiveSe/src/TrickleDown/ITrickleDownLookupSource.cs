namespace Velroren.Production.Common.ActiveServices.TrickleDown
{
    /// <summary>
    /// An object that can hand out the trickle-down lookup that its children inherit.
    /// </summary>
    public interface ITrickleDownLookupSource : Radix.IObjectSource<ITrickleDownLookup>
    {
    }
}
