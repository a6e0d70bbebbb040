/*
 * OfmLegend holds the settings for a chart legend: whether it is visible, its position, its size
 * and floating geometry, paired default and custom colors, its font, and how titles are shown.
 * Every property except LegendPositionValues reads and writes through the base class's
 * GetPropertyValue and SetPropertyValue. The constructor seeds defaults through those same
 * setters, and CreateOfmType registers each stored property with the type builder, hidden from
 * both the ribbon and the properties pane. Each color pair has an IsDefault flag beside it, and
 * this class stores that flag without ever reading it to pick a color.
 */
using System.Collections.Generic;
using System.Windows.Media;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    public class OfmLegend : AnalysisProperty<OfmLegend>
    {
        /// <summary>
        /// The four position labels. LegendPositionValues lists them, and LegendPositionString
        /// starts as TopRight.
        /// </summary>
        internal const string TopRight = "Top Right Outside";
        internal const string TopLeft = "Top Left Outside";
        internal const string TopCenter = "Top Center Outside";
        internal const string BottomCenter = "Bottom Center Outside";

        /// <summary>
        /// A new list is built for each instance. It is not kept in the property store and
        /// CreateOfmType does not register it. The property is get-only, but the list itself can
        /// still be changed by callers.
        /// </summary>
        public List<string> LegendPositionValues { get; } = new List<string>
        {
            TopRight,
            TopLeft,
            TopCenter,
            BottomCenter
        };

        /// <summary>
        /// Defaults are set through the public setters, so they land in the same property store as
        /// later edits. Each default/custom color pair starts with identical values, so flipping an
        /// IsDefault flag changes nothing visible until the custom color is edited. FloatTop,
        /// FloatLeft, FloatWidth, FloatHeight and LegendPosition are not set here and keep whatever
        /// the store returns for an unset value.
        /// </summary>
        public OfmLegend()
        {
            IsLegendVisible = true;
            LegendPositionString = TopRight;
            LegendWidth = 200;
            LeftWidth = 300;
            TopHeight = 150;
            BottomHeight = 150;
            DefaultLegendBackground = new OfmColor(255, 104, 104, 104);
            DefaultLegendForeground = new OfmColor(255, 255, 255, 255);
            CustomLegendBackground = new OfmColor(255, 104, 104, 104);
            CustomLegendForeground = new OfmColor(255, 255, 255, 255);
            DefaultBorderColor = Colors.DarkKhaki.ToOfmColor();
            CustomBorderColor = Colors.DarkKhaki.ToOfmColor();
            IsDefaultLegendBackground = true;
            IsDefaultLegendForeground = true;
            IsDefaultLegendTitleColor = true;
            IsDefaultLegendSubTitleColor = true;
            IsDefaultBorderColor = true;
            // The nested initializer assigns Color on the Font that OfmTextBox already exposes; it
            // does not create a new font object. It therefore depends on OfmTextBox supplying a
            // non-null Font, or a NullReferenceException is thrown here.
            LegendFont = new OfmTextBox { Font = { Color = new OfmColor(255, 255, 255) } };

            DefaultLegendTitleColor = new OfmColor(255, 70, 70, 70);
            CustomLegendTitleColor = new OfmColor(255, 70, 70, 70);
            DefaultLegendSubTitleColor = new OfmColor(255, 128, 128, 128);
            CustomLegendSubTitleColor = new OfmColor(255, 128, 128, 128);
            // Starts as an empty list, so no per-title visibility entries exist until something
            // adds them.
            TitlesVisibility = new OfmList<TitleVisibility>();
            ShowTitles = true;
            ShowSubTitles = true;
            HasFullTitle = false;
            ShowFullTitles = false;
            // Stored as the enum member's name, for example "DisplayName", not as the enum value
            // itself.
            VariableTitleType = VariableNameType.DisplayName.ToString();
        }

        public OfmList<TitleVisibility> TitlesVisibility
        {
            get { return GetPropertyValue<OfmList<TitleVisibility>>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Holds one of the position labels above. The setter takes any string and does not check
        /// it against LegendPositionValues.
        /// </summary>
        public string LegendPositionString
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public bool IsLegendVisible
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        public bool ShowTitles
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        public bool ShowSubTitles
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// ShowFullTitles and HasFullTitle both start false. They are stored separately, and
        /// nothing in this class links one to the other.
        /// </summary>
        public bool ShowFullTitles
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        public bool HasFullTitle
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// The constructor starts these at 200 for width, 300 for left width, and 150 for both top
        /// and bottom height. The setters accept any double, including zero or negative values.
        /// </summary>
        public double LegendWidth
        {
            get { return GetPropertyValue<double>(); }
            set { SetPropertyValue(value); }
        }

        public double LeftWidth
        {
            get { return GetPropertyValue<double>(); }
            set { SetPropertyValue(value); }
        }
        public double TopHeight
        {
            get { return GetPropertyValue<double>(); }
            set { SetPropertyValue(value); }
        }

        public double BottomHeight
        {
            get { return GetPropertyValue<double>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// The floating geometry has no constructor default and is only stored and registered here.
        /// </summary>
        public double FloatTop
        {
            get { return GetPropertyValue<double>(); }
            set { SetPropertyValue(value); }
        }

        public double FloatLeft
        {
            get { return GetPropertyValue<double>(); }
            set { SetPropertyValue(value); }
        }

        public double FloatWidth
        {
            get { return GetPropertyValue<double>(); }
            set { SetPropertyValue(value); }
        }

        public double FloatHeight
        {
            get { return GetPropertyValue<double>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Stored apart from LegendPositionString; this class does not keep the two in step.
        /// </summary>
        public string LegendPosition
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        /// <summary>
        /// A string holding an enum name. This class never parses it back, so any string can be
        /// stored.
        /// </summary>
        public string VariableTitleType
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }


        /// <summary>
        /// The setter returns early when both the new and current colors are non-null and convert
        /// to the same Color. For example, if the current value is OfmColor(255,104,104,104),
        /// assigning a new OfmColor(255,104,104,104) never reaches SetPropertyValue. A null on
        /// either side always gets stored.
        /// </summary>
        public OfmColor CustomLegendBackground
        {

            get { return GetPropertyValue<OfmColor>(); }
            set
            {
                if (value != null && CustomLegendBackground != null &&
                    value.ToColor() == CustomLegendBackground.ToColor())
                { return; }
                SetPropertyValue(value);
            }
        }
        /// <summary>
        /// Uses the same guard as CustomLegendBackground. An equal color is dropped before
        /// SetPropertyValue, while a null or a changed color is stored.
        /// </summary>
        public OfmColor DefaultLegendBackground
        {
            get { return GetPropertyValue<OfmColor>(); }
            set
            {
                if (value != null && DefaultLegendBackground != null && 
                    value.ToColor()==  DefaultLegendBackground.ToColor())
                { return; }
                SetPropertyValue(value);
            }
        }
        /// <summary>
        /// Stored beside the background pair. The getters above return their own stored values
        /// whatever this flag says.
        /// </summary>
        public bool IsDefaultLegendBackground
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }


        /// <summary>
        /// Uses the same equality guard. The current value is read through the getter before the
        /// new value is compared against it.
        /// </summary>
        public OfmColor CustomLegendForeground
        {

            get { return GetPropertyValue<OfmColor>(); }
            set
            {
                if (value != null && CustomLegendForeground != null &&
                    value.ToColor() == CustomLegendForeground.ToColor())
                { return; }
                SetPropertyValue(value);
            }
        }
        /// <summary>
        /// Uses the same equality guard, comparing the converted Color values rather than object
        /// references.
        /// </summary>
        public OfmColor DefaultLegendForeground
        {
            get { return GetPropertyValue<OfmColor>(); }
            set
            {
                if (value != null && DefaultLegendForeground != null &&
                    value.ToColor() == DefaultLegendForeground.ToColor())
                { return; }
                SetPropertyValue(value);
            }
        }
        public bool IsDefaultLegendForeground
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Uses the same equality guard. The constructor sets both title colors to the same value.
        /// </summary>
        public OfmColor CustomLegendTitleColor
        {
            get { return GetPropertyValue<OfmColor>(); }
            set
            {
                if (value != null && CustomLegendTitleColor != null &&
                    value.ToColor() == CustomLegendTitleColor.ToColor())
                { return; }
                SetPropertyValue(value);
            }
        }
        /// <summary>
        /// Uses the same equality guard as the other legend colors.
        /// </summary>
        public OfmColor DefaultLegendTitleColor
        {
            get { return GetPropertyValue<OfmColor>(); }
            set
            {
                if (value != null && DefaultLegendTitleColor != null &&
                    value.ToColor() == DefaultLegendTitleColor.ToColor())
                { return; }
                SetPropertyValue(value);
            }
        }
        public bool IsDefaultLegendTitleColor
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Uses the same equality guard. Custom and default subtitle colors start equal.
        /// </summary>
        public OfmColor CustomLegendSubTitleColor
        {
            get { return GetPropertyValue<OfmColor>(); }
            set
            {
                if (value != null && CustomLegendSubTitleColor != null &&
                    value.ToColor() == CustomLegendSubTitleColor.ToColor())
                { return; }
                SetPropertyValue(value);
            }
        }
        /// <summary>
        /// Uses the same equality guard. Only a null or a differently converted color gets stored.
        /// </summary>
        public OfmColor DefaultLegendSubTitleColor
        {
            get { return GetPropertyValue<OfmColor>(); }
            set
            {
                if (value != null && DefaultLegendSubTitleColor != null &&
                    value.ToColor() == DefaultLegendSubTitleColor.ToColor())
                { return; }
                SetPropertyValue(value);
            }
        }
        public bool IsDefaultLegendSubTitleColor
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Unlike the legend colors above, both border color setters have no equality guard, so
        /// every assignment reaches SetPropertyValue even when the color is the same.
        /// </summary>
        public OfmColor CustomBorderColor
        {
            get { return GetPropertyValue<OfmColor>(); }
            set { SetPropertyValue(value); }
        }
        public OfmColor DefaultBorderColor
        {
            get { return GetPropertyValue<OfmColor>(); }
            set { SetPropertyValue(value); }
        }
        /// <summary>
        /// Starts true, and like the other IsDefault flags it is only stored here.
        /// </summary>
        public bool IsDefaultBorderColor
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }


        /// <summary>
        /// Replacing the whole OfmTextBox goes through SetPropertyValue. Changing members of the
        /// current instance does not call this setter.
        /// </summary>
        public OfmTextBox LegendFont
        {
            get { return GetPropertyValue<OfmTextBox>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Each call registers one property with the builder, passing the instance, a selector
        /// lambda and its name, then hides it from both the ribbon and the properties pane. A
        /// stored property added to this class needs its own AddProperty call here to be
        /// registered. LegendPositionValues has no such call.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
              // The nameof argument keeps the registered name in step with the property if it is
              // renamed.
              typeBuilder.AddProperty(this, x => x.TitlesVisibility, nameof(TitlesVisibility))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.IsLegendVisible, nameof(IsLegendVisible))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.LegendPositionString, nameof(LegendPositionString))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.LegendWidth, nameof(LegendWidth))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.LeftWidth, nameof(LeftWidth))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);

            typeBuilder.AddProperty(this, x => x.TopHeight, nameof(TopHeight))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.BottomHeight, nameof(BottomHeight))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);

            typeBuilder.AddProperty(this, x => x.FloatTop, nameof(FloatTop))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.FloatLeft, nameof(FloatLeft))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.FloatWidth, nameof(FloatWidth))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.FloatHeight, nameof(FloatHeight))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);

            typeBuilder.AddProperty(this, x => x.LegendPosition, nameof(LegendPosition))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);

                    // Each color pair is registered as three entries: custom, default, then its
                    // IsDefault flag. The same pattern repeats for foreground, title, subtitle and
                    // border.
                    typeBuilder.AddProperty(this, x => x.CustomLegendBackground, nameof(CustomLegendBackground))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.DefaultLegendBackground, nameof(DefaultLegendBackground))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.IsDefaultLegendBackground, nameof(IsDefaultLegendBackground))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);

            typeBuilder.AddProperty(this, x => x.CustomLegendForeground, nameof(CustomLegendForeground))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.DefaultLegendForeground, nameof(DefaultLegendForeground))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.IsDefaultLegendForeground, nameof(IsDefaultLegendForeground))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);

            typeBuilder.AddProperty(this, x => x.CustomLegendTitleColor, nameof(CustomLegendTitleColor))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.DefaultLegendTitleColor, nameof(DefaultLegendTitleColor))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.IsDefaultLegendTitleColor, nameof(IsDefaultLegendTitleColor))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);

            typeBuilder.AddProperty(this, x => x.CustomLegendSubTitleColor, nameof(CustomLegendSubTitleColor))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.DefaultLegendSubTitleColor, nameof(DefaultLegendSubTitleColor))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.IsDefaultLegendSubTitleColor, nameof(IsDefaultLegendSubTitleColor))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);

            typeBuilder.AddProperty(this, x => x.CustomBorderColor, nameof(CustomBorderColor))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.DefaultBorderColor, nameof(DefaultBorderColor))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.IsDefaultBorderColor, nameof(IsDefaultBorderColor))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);

            // The font is registered as a single OfmTextBox value, so its nested font color is
            // carried inside that one entry.
            typeBuilder.AddProperty(this, x => x.LegendFont, nameof(LegendFont))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);

            typeBuilder.AddProperty(this, x => x.ShowTitles, nameof(ShowTitles))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.ShowSubTitles, nameof(ShowSubTitles))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.HasFullTitle, nameof(HasFullTitle))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.ShowFullTitles, nameof(ShowFullTitles))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);
            // Registered as a plain string, matching the enum name the constructor stores.
            typeBuilder.AddProperty(this, x => x.VariableTitleType, nameof(VariableTitleType))
                .SetShowInRibbon(false)
                .SetShowInPropertiesPane(false);
        }
    }
}
