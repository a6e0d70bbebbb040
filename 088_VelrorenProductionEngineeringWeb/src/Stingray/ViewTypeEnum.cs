namespace Velroren.Production.Engineering.WebApi.Stingray
{
    /// <summary>
    /// The scope of a view.
    /// </summary>
    public enum ViewTypeEnum
    {
        Network, // The whole network
        Well     // Just a single well
    };
}
