namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
{
    using Velroren.Production.Common.Radix;

    /// <summary>
    /// Identity and type of the node a boundary condition is set on.
    /// </summary>
    public interface IBoundaryNodeClient
    {
        IStrictOption<string> Id { get; set; }

        IStrictOption<string> Type { get; set; }
    }
}
