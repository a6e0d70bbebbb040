namespace Velroren.Production.Common.ActiveServices
{
    /// <summary>
    /// An object that can hand out the active system it belongs to.
    /// </summary>
    public interface IActiveSystemSource : Radix.IObjectSource<IActiveSystem>
    {
    }
}
