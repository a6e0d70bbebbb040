using Newtonsoft.Json;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    /// <summary>
    ///  Type Well Properties
    /// </summary>
    public class TypeWellPropertyModel : AnalysisProperty<TypeWellPropertyModel>
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            // Every property reads and writes through the base class's value store under its own
            // name, so renaming a property also changes the key it is stored under.
            get => GetPropertyValue<string>(nameof(Name));
            set => SetPropertyValue<string>(value, nameof(Name));
        }

        /// <summary>
        /// Gets or sets the name of the display.
        /// </summary>
        /// <value>
        /// The name of the display.
        /// </value>
        public string DisplayName
        {
            get => GetPropertyValue<string>(nameof(DisplayName));
            set => SetPropertyValue<string>(value, nameof(DisplayName));
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public string Value
        {
            get => GetPropertyValue<string>(nameof(Value));
            set => SetPropertyValue<string>(value, nameof(Value));
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="TypeWellPropertyModel"/> is required.
        /// </summary>
        /// <value>
        ///   <c>true</c> if required; otherwise, <c>false</c>.
        /// </value>
        public bool Required
        {
            get => GetPropertyValue<bool>(nameof(Required));
            set => SetPropertyValue<bool>(value, nameof(Required));
        }

        /// <summary>
        /// Gets or sets the length of the maximum.
        /// </summary>
        /// <value>
        /// The length of the maximum.
        /// </value>
        public int MaximumLength
        {
            get => GetPropertyValue<int>(nameof(MaximumLength));
            set => SetPropertyValue<int>(value, nameof(MaximumLength));
        }

        /// <summary>
        /// Gets or sets the value list.
        /// </summary>
        /// <value>
        /// The value list.
        /// </value>
        public OfmList<OfmString> ValueList
        {
            get => GetPropertyValue<OfmList<OfmString>>(nameof(ValueList));
            set => SetPropertyValue<OfmList<OfmString>>(value, nameof(ValueList));
        }

        /// <summary>
        /// Gets or sets a value indicating whether [is option list].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is option list]; otherwise, <c>false</c>.
        /// </value>
        public bool IsOptionList { get => GetPropertyValue<bool>(nameof(IsOptionList)); set => SetPropertyValue<bool>(value, nameof(IsOptionList)); }

        /// <summary>
        /// Initializes a new instance of the <see cref="TypeWellPropertyModel"/> class.
        /// </summary>
        public TypeWellPropertyModel()
        {
            // The text properties start as empty strings rather than null, so callers can compare
            // or measure them without a null check.
            Name = string.Empty;
            DisplayName = string.Empty;
            Value = string.Empty;
            Required = false;

            // Starts with an empty list rather than null, so the allowed options can be added or
            // enumerated straight away.
            ValueList = new OfmList<OfmString>();
        }

        /// <summary>
        /// Registers every property with the type builder and hides each one from the properties
        /// pane and the ribbon, so these values are edited only through code or dialogs. A property
        /// left out here still has a getter and setter, but it is not part of the built type.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {

            typeBuilder.AddProperty(this, x => x.Name, nameof(Name))
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.DisplayName, nameof(DisplayName))
               .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Value, nameof(Value))
               .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Required, nameof(Required))
               .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.MaximumLength, nameof(MaximumLength))
               .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ValueList, nameof(ValueList))
               .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsOptionList, nameof(IsOptionList))
               .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
        }

    }
}
