/*
 * Creates simple cartographic transforms through the base transform class, from a name and
 * transform string, from a factory code, or from XML. The XML factory accepts only an element
 * named ISimpleTransform and reports unrecognizedXml for anything else.
 */
using System.Xml;

namespace Velroren.Ocean.Coordinates.EsriDotNetEngine
{
    internal class SimpleTransformImpl : CartographicTransformImpl, ISimpleTransform
    {
        #region CreatorStatic

        static internal SimpleTransformImpl Create(string name, string description, AuthorityCode ac, string transformString, ICoordinateService service, EngineImpl engine)
        {
            return new SimpleTransformImpl(name, description, ac, transformString, service, engine);
        }

        static internal SimpleTransformImpl Create(int factoryCode, ICoordinateService service, EngineImpl engine)
        {
            return new SimpleTransformImpl(factoryCode, service, engine);
        }

        #endregion
        #region Constructor

        SimpleTransformImpl(int factoryCode, ICoordinateService service, EngineImpl engine)
            : base(factoryCode, service, engine)
        {
        }

        SimpleTransformImpl(string name, string description, AuthorityCode ac, string transformString, ICoordinateService service, EngineImpl engine)
            : base(name, description, ac, transformString, service, engine)
        {
        }

        SimpleTransformImpl(XmlElement element, ICoordinateService service, EngineImpl engine)
            : base(element, service, engine)
        {
        }

        #endregion
        /// <summary>
        /// A null element or one with another name gives an unrecognizedXml status. If the built
        /// transform's status is an error, the out parameter is reset to null, so callers get an
        /// instance only when the status is not an error.
        /// </summary>
        static internal ReturnStatus Create(XmlElement element, ICoordinateService service, EngineImpl engine, out SimpleTransformImpl simpleTransform)
        {
            ReturnStatus retStatus = null;
            simpleTransform = null;
            string outerXml = string.Empty;

            if (element != null)
            {
                outerXml = element.InnerText;

                if (element.Name == "ISimpleTransform")
                {
                    simpleTransform = new SimpleTransformImpl(element, service, engine);
                    retStatus = new ReturnStatus(simpleTransform.Status, outerXml);
                }
            }

            if (retStatus == null)
                retStatus = new ReturnStatus(ReturnStatusCode.unrecognizedXml, outerXml);

            if (retStatus.IsError())
                simpleTransform = null;

            return retStatus;
        }
    }
}
