namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using global::System;
    using global::System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    /// <summary>
    /// Defines properties of a steam and water fluid/phase.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiSteamFluid : WebApiType, IWebApiSteamFluid, IWebApiType
    {
        //------------------------------------------------------------ Constants
        
        /// <summary>
        /// The type system URI for the stored JSON type.
        /// </summary>
        public const string ClassName = "metadata#SteamFluid_2017.1";

        //--------------------------------------------------------- Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="WebApiSteamFluid"/> class.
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
        public WebApiSteamFluid(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
            : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }

        //------------------------------------------------------------- Properties

        /// <summary>
        /// Gets the Name property description.
        /// </summary>
        public IWebApiProperty Name
        {
            get
            {
                // This fluid type has no WellString, Location or Network members; its keys are
                // Name and IsActive plus the fluid keys below.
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
        /// Gets the FluidLink property description.
        /// </summary>
        public IWebApiProperty FluidLink
        {
            get
            {
                // FluidLink, Injector, Model, Source, Zone, UserEquipment and WellHead are each a
                // separate key, looked up by exact name.
                return GetProperty("FluidLink");
            }
        }

        /// <summary>
        /// Gets the Injector property description.
        /// </summary>
        public IWebApiProperty Injector
        {
            get
            {
                return GetProperty("Injector");
            }
        }

        /// <summary>
        /// Gets the Model property description.
        /// </summary>
        public IWebApiProperty Model
        {
            get
            {
                return GetProperty("Model");
            }
        }

        /// <summary>
        /// Gets the Source property description.
        /// </summary>
        public IWebApiProperty Source
        {
            get
            {
                return GetProperty("Source");
            }
        }

        /// <summary>
        /// Gets the Zone property description.
        /// </summary>
        public IWebApiProperty Zone
        {
            get
            {
                return GetProperty("Zone");
            }
        }

        /// <summary>
        /// Gets the UserEquipment property description.
        /// </summary>
        public IWebApiProperty UserEquipment
        {
            get
            {
                return GetProperty("UserEquipment");
            }
        }

        /// <summary>
        /// Gets the WellHead property description.
        /// </summary>
        public IWebApiProperty WellHead
        {
            get
            {
                return GetProperty("WellHead");
            }
        }

        /// <summary>
        /// Gets the Comment property description.
        /// </summary>
        public IWebApiProperty Comment
        {
            get
            {
                return GetProperty("Comment");
            }
        }

        /// <summary>
        /// Gets the IsTemplate property description.
        /// </summary>
        public IWebApiProperty IsTemplate
        {
            get
            {
                // IsTemplate and IsBuiltinTemplate are separate keys, and this class does not make
                // one depend on the other.
                return GetProperty("IsTemplate");
            }
        }

        /// <summary>
        /// Gets the IsBuiltinTemplate property description.
        /// </summary>
        public IWebApiProperty IsBuiltinTemplate
        {
            get
            {
                return GetProperty("IsBuiltinTemplate");
            }
        }

        /// <summary>
        /// Gets the HasOverride property description.
        /// </summary>
        public IWebApiProperty HasOverride
        {
            get
            {
                // HasOverride and TemplateFluid are fetched independently of IsTemplate.
                return GetProperty("HasOverride");
            }
        }

        /// <summary>
        /// Gets the TemplateFluid property description.
        /// </summary>
        public IWebApiProperty TemplateFluid
        {
            get
            {
                // TemplateFluid returns the description of that property, not a fluid object.
                return GetProperty("TemplateFluid");
            }
        }
    }
}
