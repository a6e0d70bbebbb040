/*
 * Link case of DiscriminatedValue, holding either a WebApiLink or nothing. Tag and IsLink are
 * fixed, IsSome and LinkValue follow the wrapped option, and Empty creates a new valueless
 * instance per call.
 */
using System;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Node.Union
{
    internal class HydraLinkObject : DiscriminatedValue
    {
        private readonly IStrictOption<IWebApiLink> hydraLinkOption;

        private HydraLinkObject()
        {
            hydraLinkOption = StrictOption.None<IWebApiLink>();
        }

        /// <summary>
        /// Builds a WebApiLink from the service, id and type, so each link value is tied to the
        /// service that created it.
        /// </summary>
        public HydraLinkObject(IPipesimWebService service, Uri id, IWebApiType type)
        {
            var webApiLink = new WebApiLink(service, id, type);
            hydraLinkOption = StrictOption.Apply(webApiLink);
        }

        public override DiscriminatedValueTag Tag
        {
            get { return DiscriminatedValueTag.Link; }
        }

        public static HydraLinkObject Empty
        {
            get { return new HydraLinkObject(); }
        }

        public override bool IsLink
        {
            get
            {
                return true;
            }
        }

        public override bool IsSome
        {
            get { return hydraLinkOption.IsSome; }
        }

        public override IStrictOption<IWebApiLink> LinkValue
        {
            get { return hydraLinkOption; }
        }

        public override String ToString(IFormatProvider formatProvider)
        {
            if (!hydraLinkOption.IsSome)
                return String.Empty;

            // Only the link's Id is written, and the format provider and link type are not used. A
            // missing link gives an empty string.
            return hydraLinkOption.Value.Id.ToString();
        }
    }
}
