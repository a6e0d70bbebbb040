namespace Velroren.Production.Engineering.GISNetwork
{
    internal static class Consts
    {
        /// <summary>Result variables whose lower-case names hold this (the flow regimes) take discrete values and a discrete legend.</summary>
        public const string DiscretePostfix = "regime";
    }
}
