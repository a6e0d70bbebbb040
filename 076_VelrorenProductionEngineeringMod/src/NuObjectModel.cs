using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Written for the build: the model properties that the shell's change handlers compare with a
    /// change's property names (the metamodel that described them is out of the build).
    /// </summary>
    public static class NuObjectModel
    {
        public static readonly DomainObjectMetadataProperty BaseFluidProperty = new DomainObjectMetadataProperty { Name = "BaseFluid" };

        public static readonly DomainObjectMetadataProperty ModelFluidComponentLibraryProperty = new DomainObjectMetadataProperty { Name = nameof(Model.FluidComponentLibrary) };
    }
}
