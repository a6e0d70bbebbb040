/*
 * Exposes a metadata type as a set of named properties, each getter forwarding a fixed string key
 * to the inherited GetProperty lookup. The constructor hands all its arguments to WebApiType, so
 * the lookups read whatever state that base builds; the class adds no fields of its own.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
using System.Diagnostics.CodeAnalysis;
using System;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using Server = Velroren.Production.Engineering.WebApiClient.Server;

    [ExcludeFromCodeCoverage]
    internal class WebApiBackPressureCompletionModel : WebApiType, IWebApiBackPressureCompletionModel
    {

        /// <summary>
        /// Compile-time constant, so code that reads it gets the literal copied in when it is
        /// built.
        /// </summary>
        public const string ClassName = "metadata#BackPressureCompletionModel_2017.1";

        #region Properties

        public IWebApiProperty ConstantC
        {
            get { return GetProperty("ConstantC"); }
        }

        public IWebApiProperty SlopeN
        {
            get { return GetProperty("SlopeN"); }
        }

        public IWebApiProperty FluidLink
        {
            get { return GetProperty("FluidLink"); }
        }

        

        #endregion

        public WebApiBackPressureCompletionModel(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag) {}

    }
}
