/*
 * Reads the WMS-specific settings of one map service from an XML node into a WmsMapServiceSettings
 * created for the given key. Parse fills the shared properties through the base class first, then
 * the WMS ones, and returns that same settings object. The five WMS keys use the same ApplyXor
 * arguments that MapServiceSettingsWriter writes with, so a written node reads back.
 */
using System;
using System.Xml;
using Velroren.Production.Engineering.GeographicalNetwork.Views;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.GISNetwork.MapService
{
    /// <summary>
    /// Provides implementation for map service settings Xml parser
    /// </summary>
    internal class MapServiceSettingsParser : MapServiceSettingsParserBase<IWmsMapServiceSettings>
    {
        public MapServiceSettingsParser(string xmlKey, XmlNode node)
            : base(node, new WmsMapServiceSettings(xmlKey))
        {

        }

        /// <summary>
        /// Parses this instance.
        /// </summary>
        /// <returns></returns>
        public override IMapServiceSettings Parse()
        {
            base.ParseCommonProperties();
            this.ParseWmsSettings();
            return this._serviceSettings;
        }

        /// <summary>
        /// Parses the WMS settings.
        /// </summary>
        private void ParseWmsSettings()
        {
            string nodeValue;
            this.Get(XorTextHelper.ApplyXor("EJuf2Cfxl1FbdORIM23aAR!0FsShdC5P5RxG{wJ6Zr1A2", 11660), out nodeValue);
            this._serviceSettings.Version = nodeValue;

            string mapFormat;
            this.Get(XorTextHelper.ApplyXor("kZSaOkreqCZAc8rprJG5HyYRApoN6vkdoPM80D0JCxPA", 16493), out mapFormat);
            MapServiceFormat mapServiceFormat;
            // Matching ignores case. When the text is missing or names no member, TryParse leaves
            // the enum's default value, and that value is stored without any error.
            Enum.TryParse(mapFormat, true, out mapServiceFormat);
            this._serviceSettings.Format = mapServiceFormat;

            String layersNodeValue;
            this.Get(XorTextHelper.ApplyXor("BCkGlfRBAE2JlS!Xj58JYCHY", 12399), out layersNodeValue);
            this._serviceSettings.Layers = layersNodeValue;

            String styles;
            this.Get(XorTextHelper.ApplyXor("sesExH2IxNKxZgrIMCZ0O9Zj", 16731), out styles);
            this._serviceSettings.Styles = styles;
            String transparent;
            this.Get(XorTextHelper.ApplyXor("RiEvBMOucK9OHoS8eePKg4fe", 59749), out transparent);
            Boolean isTransparent;
            // Any value other than true or false in any letter case, including a missing value,
            // gives false.
            Boolean.TryParse(transparent, out isTransparent);
            this._serviceSettings.Transparentbg = isTransparent;         
        }
        
    }
}
