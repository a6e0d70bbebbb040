namespace Velroren.Production.Ofm.Api.Internals
{
    /// <summary>
    /// Takes no arguments and returns nothing, so any state it sets lives in the implementer.
    /// </summary>
    internal interface ICanInitializeIfNeeded
    {
        void InitializeIfNeeded();
    }
}
