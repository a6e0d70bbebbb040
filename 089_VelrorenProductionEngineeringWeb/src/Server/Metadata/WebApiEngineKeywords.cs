namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using global::System;
    using global::System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    /// <summary>
    /// Defines properties of a flow assurance model for engine.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiEngineKeywords : WebApiType, IWebApiEngineKeywords, IWebApiType
    {
        //------------------------------------------------------------ Constants
        
        /// <summary>
        /// The type system URI for the stored JSON type.
        /// </summary>
        public const string ClassName = "metadata#EngineKeywords_2017.1";

        //--------------------------------------------------------- Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="WebApiEngineKeywords"/> class.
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
        public WebApiEngineKeywords(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
            : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }

        //------------------------------------------------------------- Properties

        /// <summary>
        /// Gets the Keywords property description.
        /// </summary>
        public IWebApiProperty Keywords
        {
            get
            {
                // The key must match the name the type named by ClassName declares, because
                // GetProperty gets nothing else to go on.
                return GetProperty("Keywords");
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
        /// Gets the WellString property description.
        /// </summary>
        public IWebApiProperty WellString
        {
            get
            {
                // WellString, Location and Network appear here under the same keys as on the
                // equipment types in this folder, so code using them does not have to know which
                // type it holds.
                return GetProperty("WellString");
            }
        }

        /// <summary>
        /// Gets the Location property description.
        /// </summary>
        public IWebApiProperty Location
        {
            get
            {
                return GetProperty("Location");
            }
        }

        /// <summary>
        /// Gets the Network property description.
        /// </summary>
        public IWebApiProperty Network
        {
            get
            {
                // Every getter in this class returns the same interface type, IWebApiProperty, so
                // the compiler cannot tell these names apart or catch a mistyped literal.
                return GetProperty("Network");
            }
        }
    }
}
