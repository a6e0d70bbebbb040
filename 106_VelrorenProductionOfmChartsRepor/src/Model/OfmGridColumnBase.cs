/*
 * Describes one report grid column: its name and header, alignment, background color with an
 * optional value threshold, sort and group settings, key and value kinds, and a comparison
 * operator and value. The Default* constants and two instance fields supply the starting values
 * the constructor assigns, while HeaderLabel, IsSorted, SortDirection, FixedLocation and Key are
 * left unassigned there. Every property stores its value through the AnalysisProperty base, and
 * CreateOfmType registers each of them with the type builder. The BackgroundColor setter alone
 * skips the write when the new color matches the current one.
 */
using System;
using System.ComponentModel;
using System.Windows.Media;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Api.PlugIn;
using ApiPlugIn = Velroren.Production.Ofm.Api.PlugIn;
using OfmCommonModels = Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Charts.Report.Model
{
    public class OfmGridColumnBase : ApiPlugIn.AnalysisProperty<OfmGridColumnBase>
    {
        /// <summary>
        /// Empty strings rather than null, so Name and LabelText start as "" after construction.
        /// </summary>
        public const string DefaultName = "";
        public const string DefaultLabelText = "";
        /// <summary>
        /// Shared by ComparisonOperator and ComparisonValue, so both start as the same empty
        /// string.
        /// </summary>
        public const string DefaultComparison = "";
        public const bool DefaultIsDefaultColor = true;
        public const KeyType DefaultKeyType = KeyType.None;
        /// <summary>
        /// ValueType here resolves to a type with a Number member, not System.ValueType, which has
        /// no such member.
        /// </summary>
        public const ValueType DefaultValueType = ValueType.Number;
        /// <summary>
        /// With DefaultColorValueThresholdEnabled false, the threshold of 0 starts switched off.
        /// </summary>
        public const double DefaultColorValueThreshold = 0;
        public const bool DefaultColorValueThresholdEnabled = false;
        public const string DefaultAlignment = "Right";
        public const string DefaultLabelAlignment = "Center";
        public const bool DefaultShowSummaries = true;
        public const bool DefaultIsGroupBy = false;

        /// <summary>
        /// OfmColor and ConditionalData values cannot be const, so these are public instance fields
        /// built anew for each object; field initializers run before the constructor body, so
        /// DefaultBackgroundColor is already set when the constructor assigns it to
        /// BackgroundColor.
        /// </summary>
        public ApiPlugIn.OfmColor DefaultBackgroundColor = Colors.Transparent.ToOfmColor();
        public ConditionalData DefaultConditionalData = new ConditionalData();

        public OfmGridColumnBase()
        {
            Name = DefaultName;
            // IsDefaultColor starts true while BackgroundColor starts as the transparent default,
            // so both describe the same uncolored state.
            IsDefaultColor = DefaultIsDefaultColor;
            BackgroundColor = DefaultBackgroundColor;
            KeyType = DefaultKeyType;
            ValueType = DefaultValueType;
            ColorValueThreshold = DefaultColorValueThreshold;
            ColorValueThresholdEnabled = DefaultColorValueThresholdEnabled;
            Alignment = DefaultAlignment;
            ShowSummaries = DefaultShowSummaries;
            IsGroupBy = DefaultIsGroupBy;
            LabelAlignment = DefaultLabelAlignment;
            LabelText = DefaultLabelText;
            ComparisonOperator = DefaultComparison;
            ComparisonValue = DefaultComparison;
        }

        public string Name
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string LabelAlignment
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string LabelText
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Not assigned in the constructor, so it holds whatever GetPropertyValue returns before
        /// the first set.
        /// </summary>
        public OfmCommonModels.OfmTextBox HeaderLabel
        {
            get => GetPropertyValue<OfmCommonModels.OfmTextBox>();
            set => SetPropertyValue(value);
        }

        public bool IsDefaultColor
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        public bool IsSorted
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// ListSortDirection comes from System.ComponentModel; neither this nor IsSorted is
        /// assigned in the constructor, so their starting values come from the base.
        /// </summary>
        public ListSortDirection SortDirection
        {
            get => GetPropertyValue<ListSortDirection>();
            set => SetPropertyValue(value);
        }

        public bool IsGroupBy
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        public KeyType KeyType
        {
            get => GetPropertyValue<KeyType>();
            set => SetPropertyValue(value);
        }

        public ValueType ValueType
        {
            get => GetPropertyValue<ValueType>();
            set => SetPropertyValue(value);
        }

        public ApiPlugIn.OfmColor BackgroundColor
        {
            get => GetPropertyValue<ApiPlugIn.OfmColor>();
            // Only when both the new and the current color are non-null does the equality check
            // run; a null on either side always reaches SetPropertyValue and stores the new value.
            set
            {
                if (value != null && BackgroundColor != null)
                {
                    // Compares the converted Color values, not the OfmColor references, so
                    // assigning a separate OfmColor holding the same color returns early and
                    // leaves the stored object in place.
                    if (value.ToColor() == BackgroundColor.ToColor())
                        return;
                }
                SetPropertyValue(value);
            }
        }

        public string Alignment
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public bool ShowSummaries
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        public double ColorValueThreshold
        {
            get => GetPropertyValue<double>();
            set => SetPropertyValue(value);
        }

        public bool ColorValueThresholdEnabled
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// FixedLocation and Key, like HeaderLabel, are left unassigned by the constructor.
        /// </summary>
        public string FixedLocation
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string Key
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string ComparisonOperator
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string ComparisonValue
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Registers every property declared in the class under its nameof name, each with the
        /// properties-pane and ribbon flags set to false; the two Default* instance fields are
        /// fields, not properties, and are not registered.
        /// </summary>
        protected override void CreateOfmType(ApiPlugIn.OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.Name, nameof(Name))
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.HeaderLabel, nameof(HeaderLabel))
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsDefaultColor, nameof(IsDefaultColor))
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsGroupBy, nameof(IsGroupBy))
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.BackgroundColor, nameof(BackgroundColor))
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Alignment, nameof(Alignment))
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsSorted, nameof(IsSorted))
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.SortDirection, nameof(SortDirection))
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.KeyType, nameof(KeyType))
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ValueType, nameof(ValueType))
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ColorValueThreshold, nameof(ColorValueThreshold))
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ColorValueThresholdEnabled, nameof(ColorValueThresholdEnabled))
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShowSummaries, nameof(ShowSummaries))
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.FixedLocation, nameof(FixedLocation))
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Key, nameof(Key))
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.LabelAlignment, nameof(LabelAlignment))
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.LabelText, nameof(LabelText))
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ComparisonOperator, nameof(ComparisonOperator))
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ComparisonValue, nameof(ComparisonValue))
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
        }
    };
}
