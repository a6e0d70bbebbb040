/*
 * Keeps the layout and appearance settings of a chart model: a frame, a generated name, four chart
 * margins, title and subtitle margins, grid and label colors, two fonts, three display switches
 * and a chart background with a default flag. Values are held through the AnalysisProperty base
 * class's GetPropertyValue and SetPropertyValue, not in fields of this class. Four obsolete margin
 * properties take in old margin values, pass nonzero ones into the matching ChartMargin property
 * and keep zero themselves. CreateOfmType registers each property, the obsolete ones included, as
 * an entry hidden from the properties pane and the ribbon.
 */
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Testing.Attributes;
using Velroren.Production.Ofm.Common.Utilities;
using System;

using OfmFont = Velroren.Production.Ofm.Common.Models.OfmFont;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    /// <summary>
    /// Implements ITitleControlModel on top of the AnalysisProperty store; the class declares no
    /// fields of its own.
    /// </summary>
    public class OfmGrid : AnalysisProperty<OfmGrid>, ITitleControlModel
    {
        public OfmGrid()
        {
            Frame = new OfmFrame();
            // Appends the instance's GetHashCode() to the runtime type name, so a derived type's
            // name starts with the derived type's own name.
            Name = GetType().Name + GetHashCode();
            // Only the current margins are set here; the obsolete Margin properties are not
            // assigned by the constructor.
            LeftChartMargin = RightChartMargin = BottomChartMargin = TopChartMargin = 0;
            Font = new OfmFont();
            LabelFont = new OfmFont();
            GridColor = new OfmCompoundColor() { DefaultColor = System.Windows.Media.Colors.Transparent.ToOfmColor(), CustomColor = System.Windows.Media.Colors.Transparent.ToOfmColor() };
            LabelColor = new OfmCompoundColor() { DefaultColor = System.Windows.Media.Colors.White.ToOfmColor(), CustomColor = System.Windows.Media.Colors.White.ToOfmColor() };
            ShowEmptyColumns = false;
            ShowReportSummary = true;
            ShowGroupSummary = true;
            TitleMargin = 0;
            SubTitleMargin = 0;
            IsDefaultChartBackground = true;
            // The ChartBackground setter reads the current value first. On this first assignment,
            // the color is stored unless that read already gives an equal non-null color.
            ChartBackground = new OfmColor(255, 255, 255);
        }

        public OfmFrame Frame
        {
            get
            {
                return GetPropertyValue<OfmFrame>();
            }
            set
            {
                SetPropertyValue(value);
            }
        }
        public string Name
        {
            get
            {
                return GetPropertyValue<string>();
            }
            set
            {
                SetPropertyValue(value);
            }
        }

        [Obsolete("Use LeftChartMargin, this is only used to deserialize old versions")]
        public double LeftMargin
        {
            get
            {
                return GetPropertyValue<double>();
            }
            set
            {
                // IsNotEqual from the common extensions decides what counts as nonzero. Example:
                // assigning 12 copies 12 into LeftChartMargin and stores 0 here. Assigning 0
                // leaves LeftChartMargin untouched, so a zero here cannot wipe a margin already
                // set through LeftChartMargin.
                if (value.IsNotEqual(0))
                    LeftChartMargin = value;

                // Storing zero instead of the incoming value leaves the LeftMargin entry at 0
                // while LeftChartMargin holds the real margin.
                SetPropertyValue(0);
            }
        }
        [Obsolete("Use RightChartMargin, this is only used to deserialize old versions")]
        public double RightMargin
        {
            get
            {
                return GetPropertyValue<double>();
            }
            set
            {
                // Works the same way as LeftMargin: a nonzero value goes to RightChartMargin, then
                // zero is stored here.
                if (value.IsNotEqual(0))
                    RightChartMargin = value;
                SetPropertyValue(0);
            }
        }
        [Obsolete("Use TopChartMargin, this is only used to deserialize old versions")]
        public double TopMargin
        {
            get
            {
                return GetPropertyValue<double>();
            }
            set
            {
                // Works the same way as LeftMargin: a nonzero value goes to TopChartMargin, then
                // zero is stored here.
                if (value.IsNotEqual(0))
                    TopChartMargin = value;
                SetPropertyValue(0);
            }
        }
        [Obsolete("Use BottomChartMargin, this is only used to deserialize old versions")]
        public double BottomMargin
        {
            get
            {
                return GetPropertyValue<double>();
            }
            set
            {
                // Works the same way as LeftMargin: a nonzero value goes to BottomChartMargin,
                // then zero is stored here.
                if (value.IsNotEqual(0))
                    BottomChartMargin = value;
                SetPropertyValue(0);
            }
        }

        /// <summary>
        /// The current margins start at zero in the constructor and receive the nonzero values
        /// passed on by the obsolete Margin setters.
        /// </summary>
        public double LeftChartMargin
        {
            get
            {
                return GetPropertyValue<double>();
            }
            set
            {
                SetPropertyValue(value);
            }
        }
        public double TopChartMargin
        {
            get
            {
                return GetPropertyValue<double>();
            }
            set
            {
                SetPropertyValue(value);
            }
        }
        public double RightChartMargin
        {
            get
            {
                return GetPropertyValue<double>();
            }
            set
            {
                SetPropertyValue(value);
            }
        }
        public double BottomChartMargin
        {
            get
            {
                return GetPropertyValue<double>();
            }
            set
            {
                SetPropertyValue(value);
            }
        }

        public double TitleMargin
        {
            get
            {
                return GetPropertyValue<double>();
            }
            set
            {
                SetPropertyValue(value);
            }
        }
        public double SubTitleMargin
        {
            get
            {
                return GetPropertyValue<double>();
            }
            set
            {
                SetPropertyValue(value);
            }
        }

        /// <summary>
        /// Starts with transparent in both its default and custom slots, while LabelColor starts
        /// white in both.
        /// </summary>
        public OfmCompoundColor GridColor
        {
            get
            {
                return GetPropertyValue<OfmCompoundColor>();
            }
            set
            {
                SetPropertyValue(value);
            }
        }
        public OfmCompoundColor LabelColor
        {
            get
            {
                return GetPropertyValue<OfmCompoundColor>();
            }
            set
            {
                SetPropertyValue(value);
            }
        }

        public OfmFont Font
        {
            get
            {
                return GetPropertyValue<OfmFont>();
            }
            set
            {
                SetPropertyValue(value);
            }
        }
        public OfmFont LabelFont
        {
            get
            {
                return GetPropertyValue<OfmFont>();
            }
            set
            {
                SetPropertyValue(value);
            }
        }

        public bool ShowEmptyColumns
        {
            get
            {
                return GetPropertyValue<bool>();
            }
            set
            {
                SetPropertyValue(value);
            }
        }
        public bool ShowGroupSummary
        {
            get
            {
                return GetPropertyValue<bool>();
            }
            set
            {
                SetPropertyValue(value);
            }
        }
        public bool ShowReportSummary
        {
            get
            {
                return GetPropertyValue<bool>();
            }
            set
            {
                SetPropertyValue(value);
            }
        }

        [DefaultSetup(Default = typeof(OfmColor), HasPropertyChanged = true)]
        public OfmColor ChartBackground
        {
            get
            {
                return GetPropertyValue<OfmColor>();
            }
            set
            {
                // The write is skipped when both the new and current colors are non-null and
                // ToColor() gives the same color. A different OfmColor instance with an equal
                // color therefore never reaches SetPropertyValue. A null on either side falls
                // through and is stored.
                if (value != null && ChartBackground != null && 
                    value.ToColor() == ChartBackground.ToColor())
                {
                    return;
                }
                SetPropertyValue(value);
            }
        }

        [DefaultSetup(Default = true, HasPropertyChanged = true)]
        public bool IsDefaultChartBackground
        {
            get
            {
                return GetPropertyValue<bool>();
            }
            set
            {
                SetPropertyValue(value);
            }
        }
        
        /// <summary>
        /// Every entry is hidden from the properties pane and the ribbon, so none of these values
        /// can be edited through either one.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.Name, nameof(Name)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Frame, nameof(Frame)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            // The obsolete margins stay registered so values can still be assigned under their
            // names. That is the path by which old margin values reach the ChartMargin properties
            // through the setters above.
            typeBuilder.AddProperty(this, x => x.LeftMargin, nameof(LeftMargin)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.TopMargin, nameof(TopMargin)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.RightMargin, nameof(RightMargin)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.BottomMargin, nameof(BottomMargin)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.GridColor, nameof(GridColor)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            // LabelColor is registered under its own name, like every other entry.
            typeBuilder.AddProperty(this, x => x.LabelColor, nameof(LabelColor)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Font, nameof(Font)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.LabelFont, nameof(LabelFont)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShowEmptyColumns, nameof(ShowEmptyColumns)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShowGroupSummary, nameof(ShowGroupSummary)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShowReportSummary, nameof(ShowReportSummary)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.TitleMargin, nameof(TitleMargin)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.SubTitleMargin, nameof(SubTitleMargin)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ChartBackground, nameof(ChartBackground)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsDefaultChartBackground, nameof(IsDefaultChartBackground)).SetShowInPropertiesPane(false).SetShowInRibbon(false);

            // These entries hold the values the obsolete setters pass on, so removing either set
            // would break that hand-over.
            typeBuilder.AddProperty(this, x => x.LeftChartMargin, nameof(LeftChartMargin)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.RightChartMargin, nameof(RightChartMargin)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.TopChartMargin, nameof(TopChartMargin)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.BottomChartMargin, nameof(BottomChartMargin)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
