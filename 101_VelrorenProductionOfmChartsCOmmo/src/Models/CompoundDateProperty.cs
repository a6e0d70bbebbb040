using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using System;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    
    /// <summary>
    /// A wrapper class to include default and user date values.
    /// </summary>
    public class CompoundDateProperty : AnalysisProperty<CompoundDateProperty>
    {
        /// <summary>
        /// The constructor goes through the property setters, so a new instance starts as default
        /// with no user value and a default date of DateTime.MinValue.
        /// </summary>
        public CompoundDateProperty()
        {
            IsDefault = true;
            IsUserValueSet = false;
            DefaultDateValue = DateTime.MinValue;
        }

        /// <summary>
        /// Flag to distinguish between the default value and the user value.
        /// </summary>
        public bool IsDefault
        {
            get { return GetPropertyValue<bool>(nameof(IsDefault)); }
            set { SetPropertyValue<bool>(value, nameof(IsDefault)); }
        }

        /// <summary>
        /// Gets the final date value.
        /// </summary>
        public DateTime Value
        {
            // The user date applies only when IsDefault is false and IsUserValueSet is true. If
            // either check fails, the default date is returned, even when a user date was stored
            // earlier.
            get
            {
                if (IsDefault) return DefaultDateValue;

                if (!IsUserValueSet) return DefaultDateValue;

                return UserDateValue;
            }
        }
        /// <summary>
        /// Gets or sets the default date value.
        /// </summary>
        public DateTime DefaultDateValue
        {
            // Stored as an OFM date double and converted on every read, so a round trip goes
            // through DateUtilities in both directions.
            get
            {
                return DateUtilities.OfmDateToDateTime(DefaultValue);
            }
            set
            {
                DefaultValue = DateUtilities.DateTimeToOfmDate(value);
            }
        }
        /// <summary>
        /// Gets or sets the date value set by the user.
        /// </summary>
        public DateTime UserDateValue
        {
            // Returns DateTime.MinValue until a user value has been set, instead of converting
            // whatever double is stored.
            get
            {
                if (!IsUserValueSet)
                    return DateTime.MinValue;

                return DateUtilities.OfmDateToDateTime(UserValue);
            }
            set
            {
                UserValue = DateUtilities.DateTimeToOfmDate(value);
            }
        }
        /// <summary>
        /// Gets or sets the default value as an OFM date.
        /// </summary>
        private double DefaultValue
        {
            get { return GetPropertyValue<double>(nameof(DefaultValue)); }
            set { SetPropertyValue<double>(value, nameof(DefaultValue)); }
        }
        /// <summary>
        /// Gets or sets the value set by the user as an OFM date.
        /// </summary>
        private double UserValue
        {
            get { return GetPropertyValue<double>(nameof(UserValue)); }
            set
            {
                // The value is stored before the flag is raised. Any assignment, including through
                // UserDateValue, marks the user value as set, and only a direct write to
                // IsUserValueSet clears it.
                SetPropertyValue<double>(value, nameof(UserValue));
                IsUserValueSet = true;
            }
        }

        /// <summary>
        /// Flag indicating whether the user value has been set.
        /// </summary>
        public bool IsUserValueSet
        {
            get { return GetPropertyValue<bool>(nameof(IsUserValueSet)); }
            set { SetPropertyValue<bool>(value, nameof(IsUserValueSet)); }
        }


        /// <summary>
        /// Creates a new type dedicated to this property.
        /// </summary>
        /// <param name="typeBuilder">Type builder to fill with properties and methods.</param>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.DefaultValue)
                 .SetShowInPropertiesPane(false)
                 .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.UserValue)
                 .SetShowInPropertiesPane(false)
                 .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsDefault)
                 .SetShowInPropertiesPane(false)
                 .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.IsUserValueSet)
                 .SetShowInPropertiesPane(false)
                 .SetShowInRibbon(false);
        }
    }
}
