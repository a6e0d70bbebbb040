/*
 * A named point with X and Y coordinates, a date and a numeric value. It is built in full by its
 * one constructor. Each property is marked with Newtonsoft JsonProperty, so it is included in JSON
 * serialization. CreateOfmType registers all five properties with the Ofm type system and hides
 * them from the properties pane and ribbon. ToString returns the name, so lists and text displays
 * show the point by name.
 */
using System;
using Newtonsoft.Json;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    public class VirtualGeoPoint : AnalysisProperty<VirtualGeoPoint>
    {
        /// <summary>
        /// No parameterless constructor exists, so every instance gets all five values at creation.
        /// </summary>
        public VirtualGeoPoint(string name, double x, double y, DateTime date, double value)
        {
            Name = name;
            X = x;
            Y = y;
            Date = date;
            Value = value;
        }

        [JsonProperty]
        public double X
        {
            get => GetPropertyValue<double>();
            set => SetPropertyValue(value);
        }

        [JsonProperty]
        public double Y
        {
            get => GetPropertyValue<double>();
            set => SetPropertyValue(value);
        }

        [JsonProperty]
        public string Name
        {
            get => GetPropertyValue<string>();
            // The name is trimmed before storing, so "  W1 " is kept as "W1". A null name throws
            // NullReferenceException from Trim.
            set => SetPropertyValue(value.Trim());
        }

        [JsonProperty]
        public DateTime Date
        {
            get => GetPropertyValue<DateTime>();
            set => SetPropertyValue(value);
        }

        [JsonProperty]
        public double Value
        {
            get => GetPropertyValue<double>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Returns the trimmed name that was stored.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder
                .AddProperty(this, vgp => vgp.X, nameof(X), null)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, vgp => vgp.Y, nameof(Y), null)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, vgp => vgp.Name, nameof(Name), null)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, vgp => vgp.Date, nameof(Date), null)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, vgp => vgp.Value, nameof(Value), null)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
        }
    }
}
