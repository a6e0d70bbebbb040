/*
 * Holds the settings of one chart axis scale: a numeric-axis flag, the minimum, maximum and
 * increment bounds, a scale type, a reversal flag and an initialized flag. Each value is read and
 * written by name through the AnalysisProperty base class. The constructor and the numeric-flag
 * setter both lead into Reset, which restores the scale type and reversal and makes sure the three
 * CompoundDoubleProperty bounds exist. CreateOfmType then registers the properties with the type
 * builder.
 */
namespace Velroren.Production.Ofm.Charts.Common.Models
{
    using Velroren.Production.Ofm.Api.PlugIn;
    using Velroren.Production.Types;

    /// <summary>
    /// Represents settings of an axis scale.
    /// </summary>
    public class OfmAxisScale : AnalysisProperty<OfmAxisScale>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OfmAxisScale"/> class.
        /// </summary>
        public OfmAxisScale()
        {
            // The setter only calls Reset when the flag becomes false, so Reset is called
            // explicitly on the next line to fill in the defaults for a numeric axis.
            this.IsNumericAxis = true;
            this.Reset();
        }

        /// <summary>
        /// Sets ScaleType back to "Linear" and IsReverse to false, but keeps any Minimum, Maximum
        /// and Increment objects that already exist. Only null ones are replaced with new
        /// CompoundDoubleProperty instances, so after Reset all three bounds are non-null unless a
        /// caller later assigns null.
        /// </summary>
        public void Reset()
        {
            this.ScaleType = "Linear";
            this.IsReverse = false;

            if (this.Minimum == null)
            {
                this.Minimum = new CompoundDoubleProperty();
            }

            if (this.Maximum == null)
            {
                this.Maximum = new CompoundDoubleProperty();
            }

            if (this.Increment == null)
            {
                this.Increment = new CompoundDoubleProperty();
            }
        }

        public bool IsNumericAxis
        {
            get
            {
                return this.GetPropertyValue<bool>("IsNumericAxis");
            }

            set
            {
                // Writing the value that is already stored is a no-op: nothing is stored and Reset
                // does not run again.
                if (this.GetPropertyValue<bool>("IsNumericAxis") == value)
                {
                    return;
                }

                this.SetPropertyValue(value, "IsNumericAxis");
                // Switching to a non-numeric axis resets the scale, so a reversed scale becomes a
                // non-reversed one with ScaleType "Linear". Switching back to true only stores the
                // flag.
                if (!value)
                {
                    this.Reset();
                }
            }
        }

        public CompoundDoubleProperty Minimum
        {
            get
            {
                return this.GetPropertyValue<CompoundDoubleProperty>("Minimum");
            }

            set
            {
                this.SetPropertyValue(value, "Minimum");
            }
        }

        public CompoundDoubleProperty Maximum
        {
            get
            {
                return this.GetPropertyValue<CompoundDoubleProperty>("Maximum");
            }

            set
            {
                this.SetPropertyValue(value, "Maximum");
            }
        }

        public CompoundDoubleProperty Increment
        {
            get
            {
                return this.GetPropertyValue<CompoundDoubleProperty>("Increment");
            }

            set
            {
                this.SetPropertyValue(value, "Increment");
            }
        }

        public string ScaleType
        {
            get
            {
                return this.GetPropertyValue<string>("ScaleType");
            }

            set
            {
                this.SetPropertyValue(value, "ScaleType");
            }
        }

        public bool IsReverse
        {
            get
            {
                return this.GetPropertyValue<bool>("IsReverse");
            }

            set
            {
                this.SetPropertyValue(value, "IsReverse");
            }
        }

        /// <summary>
        /// No code in this class sets this flag, so it reads as the base class's value for an unset
        /// bool until something assigns it.
        /// </summary>
        public bool IsInitialized
        {
            get
            {
                return this.GetPropertyValue<bool>("IsInitialized");
            }

            set
            {
                this.SetPropertyValue(value, "IsInitialized");
            }
        }

        /// <summary>
        /// Registers all seven properties, each shown in the properties pane and hidden from the
        /// ribbon. A property added to this class needs its own AddProperty call here to be
        /// registered.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.IsNumericAxis)
                .SetShowInPropertiesPane()
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Minimum)
                .SetShowInPropertiesPane()
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.Maximum)
                .SetShowInPropertiesPane()
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.Increment)
                .SetShowInPropertiesPane()
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ScaleType)
                .SetShowInPropertiesPane()
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsReverse)
                .SetShowInPropertiesPane()
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsInitialized)
                .SetShowInPropertiesPane()
                .SetShowInRibbon(false);
        }
    }
}
