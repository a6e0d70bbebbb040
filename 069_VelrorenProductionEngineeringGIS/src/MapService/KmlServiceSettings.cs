/*
 * Settings for a KML map service; both constructors set Class to KML, and this type adds no state
 * of its own to the shared base.
 */
using System;
using Velroren.Production.Engineering.Model.StandardDomain.GIS;
using Velroren.Production.Engineering.GISNetwork.Properties;

namespace Velroren.Production.Engineering.GISNetwork.MapService
{
    /// <summary>
    /// Settings for wiring up a Service Group Layer of type KML.
    /// </summary>
    internal class KmlServiceSettings : MapServiceSettingsBase<KmlServiceSettings>, IKmlServiceSettings, IMapServiceSettings, ICloneable
    {
        public KmlServiceSettings(string xmlKey) : base(xmlKey)
        {
            Class = MapServiceClass.KML;
        }

        /// <summary>
        /// The base Clone calls new T(), so a clone gets a fresh MapServices_&lt;guid&gt; key and
        /// SettingsVersion 1, not the key of the settings it was copied from.
        /// </summary>
        public KmlServiceSettings()
        {
            Class = MapServiceClass.KML;
        }

        protected override void UpdateClonedObject(KmlServiceSettings clone)
        {
        }
    }
}
