/*
 * Writes the five WMS-specific settings of a map service as attributes, using the same key
 * arguments that MapServiceSettingsParser reads back.
 */
using System;


using Velroren.Production.Engineering.GeographicalNetwork.Views;

namespace Velroren.Production.Engineering.GISNetwork.MapService
{
    internal class MapServiceSettingsWriter : MapServiceSettingsWriterBase<WmsMapServiceSettings>
    {
        public MapServiceSettingsWriter(WmsMapServiceSettings mapServiceSettings)
            : base(mapServiceSettings)
        {

        }

        protected override void UpdateAttributes()
        {
            this.CreateAttribute(XorTextHelper.ApplyXor("EJuf2Cfxl1FbdORIM23aAR!0FsShdC5P5RxG{wJ6Zr1A2", 11660), this._mapServiceSettings.Version);
            // Writes the enum member name, which the parser reads back with a case-insensitive
            // Enum.TryParse.
            this.CreateAttribute(XorTextHelper.ApplyXor("kZSaOkreqCZAc8rprJG5HyYRApoN6vkdoPM80D0JCxPA", 16493), this._mapServiceSettings.Format.ToString());
            this.CreateAttribute(XorTextHelper.ApplyXor("BCkGlfRBAE2JlS!Xj58JYCHY", 12399), this._mapServiceSettings.Layers);
            this.CreateAttribute(XorTextHelper.ApplyXor("sesExH2IxNKxZgrIMCZ0O9Zj", 16731), this._mapServiceSettings.Styles);
            // bool.ToString gives True or False, which Boolean.TryParse in the parser accepts.
            this.CreateAttribute(XorTextHelper.ApplyXor("RiEvBMOucK9OHoS8eePKg4fe", 59749), this._mapServiceSettings.Transparentbg.ToString());
        }
    }
}
