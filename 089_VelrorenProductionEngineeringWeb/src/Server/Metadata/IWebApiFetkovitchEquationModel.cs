/*
 * Declares the Fetkovitch equation model's properties: two double-typed values and a FluidLink
 * member.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    /// <summary>
    /// FluidLink's attribute gives the string GetFetkovitchFluidLink in place of a typeof argument,
    /// so unlike the other two members it declares no CLR type here.
    /// </summary>
    public interface IWebApiFetkovitchEquationModel : IWebApiType
    {
        //
        // SUMMARY:
        //     AbsoluteOpenFlowPotential
        [WebApiPropertyMetadata("AbsoluteOpenFlowPotential", typeof(double))]
        IWebApiProperty AbsoluteOpenFlowPotential { get; }

        //
        // SUMMARY:
        //     NExponent
        [WebApiPropertyMetadata("NExponent", typeof(double))]
        IWebApiProperty NExponent { get; }

        //
        // SUMMARY:
        //     FluidLink
        [WebApiPropertyMetadata("FluidLink", "GetFetkovitchFluidLink")]
        IWebApiProperty FluidLink { get; }
    }
}
