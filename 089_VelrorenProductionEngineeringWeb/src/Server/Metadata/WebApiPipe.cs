namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using global::System;
    using global::System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    /// <summary>
    /// Defines properties of a pipe branch.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiPipe : WebApiType, IWebApiPipe, IWebApiType
    {
        //------------------------------------------------------------ Constants
        
        /// <summary>
        /// The type system URI for the stored JSON type.
        /// </summary>
        public const string ClassName = "metadata#Pipe_2017.1";

        //--------------------------------------------------------- Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="WebApiPipe"/> class.
        /// </summary>
        /// <param name="typeStore">
        /// The type store.
        /// </param>
        /// <param name="globalMetadata">
        /// The global metadata.
        /// </param>
        /// <param name="absoluteNodeType">
        /// The absolute node type.
        /// </param>
        /// <param name="id">
        /// The id.
        /// </param>
        [ExcludeFromCodeCoverage]
        public WebApiPipe(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
            : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }

        //------------------------------------------------------------- Properties

        /// <summary>
        /// Gets the EnterOD property description.
        /// </summary>
        public IWebApiProperty EnterOD
        {
            get
            {
                // EnterOD is looked up under this exact spelling; the key must match the name the
                // type named by ClassName declares.
                return GetProperty("EnterOD");
            }
        }

        /// <summary>
        /// Gets the Network property description.
        /// </summary>
        public IWebApiProperty Network
        {
            get
            {
                // Unlike the equipment types, Network comes before Name and IsActive here. Member
                // order does not matter, because each key is passed on its own.
                return GetProperty("Network");
            }
        }

        /// <summary>
        /// Gets the Name property description.
        /// </summary>
        public IWebApiProperty Name
        {
            get
            {
                return GetProperty("Name");
            }
        }

        /// <summary>
        /// Gets the IsActive property description.
        /// </summary>
        public IWebApiProperty IsActive
        {
            get
            {
                return GetProperty("IsActive");
            }
        }

        /// <summary>
        /// Gets the AnnulusFlow property description.
        /// </summary>
        public IWebApiProperty AnnulusFlow
        {
            get
            {
                // AnnulusFlow, InnerPipeOutsideDiameter, OuterPipeInsideDiameter and
                // OuterPipeWallThickness are separate keys from InnerDiameter and WallThickness.
                return GetProperty("AnnulusFlow");
            }
        }

        /// <summary>
        /// Gets the InnerDiameter property description.
        /// </summary>
        public IWebApiProperty InnerDiameter
        {
            get
            {
                // InnerDiameter and WallThickness are fetched separately, and nothing here derives
                // one from the other or from EnterOD.
                return GetProperty("InnerDiameter");
            }
        }

        /// <summary>
        /// Gets the Length property description.
        /// </summary>
        public IWebApiProperty Length
        {
            get
            {
                return GetProperty("Length");
            }
        }

        /// <summary>
        /// Gets the Roughness property description.
        /// </summary>
        public IWebApiProperty Roughness
        {
            get
            {
                return GetProperty("Roughness");
            }
        }

        /// <summary>
        /// Gets the WallThickness property description.
        /// </summary>
        public IWebApiProperty WallThickness
        {
            get
            {
                return GetProperty("WallThickness");
            }
        }

        /// <summary>
        /// Gets the CatalogName property description.
        /// </summary>
        public IWebApiProperty CatalogName
        {
            get
            {
                // CatalogName and CatalogLabel are two keys and return two descriptions.
                return GetProperty("CatalogName");
            }
        }

        /// <summary>
        /// Gets the CatalogLabel property description.
        /// </summary>
        public IWebApiProperty CatalogLabel
        {
            get
            {
                return GetProperty("CatalogLabel");
            }
        }

        /// <summary>
        /// Gets the InnerPipeOutsideDiameter property description.
        /// </summary>
        public IWebApiProperty InnerPipeOutsideDiameter
        {
            get
            {
                return GetProperty("InnerPipeOutsideDiameter");
            }
        }

        /// <summary>
        /// Gets the OuterPipeInsideDiameter property description.
        /// </summary>
        public IWebApiProperty OuterPipeInsideDiameter
        {
            get
            {
                return GetProperty("OuterPipeInsideDiameter");
            }
        }

        /// <summary>
        /// Gets the OuterPipeWallThickness property description.
        /// </summary>
        public IWebApiProperty OuterPipeWallThickness
        {
            get
            {
                return GetProperty("OuterPipeWallThickness");
            }
        }

        /// <summary>
        /// Gets the HeatTransfer property description.
        /// </summary>
        public IWebApiProperty HeatTransfer
        {
            get
            {
                // HeatTransfer returns that property's description, looked up again on every read.
                return GetProperty("HeatTransfer");
            }
        }
    }
}
