/*
 * Holds the stored settings of one chart: its frame, margins, title and subtitle text boxes,
 * background color, and a set of data options kept as strings. Every property reads and writes
 * through GetPropertyValue and SetPropertyValue inherited from AnalysisProperty, so the values
 * live in the base class's store rather than in fields. The constructor assigns most of these
 * properties, giving a new graph concrete starting values. CreateOfmType then registers the
 * properties so they are shown in the properties pane and the ribbon. The title and subtitle box
 * lists are kept non-empty by their getters, which add a hidden box whenever a list has no items.
 */
using System.ComponentModel.DataAnnotations;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Testing.Attributes;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    public class OfmGraph : AnalysisProperty<OfmGraph>, ITitleControlModel
    {
        public OfmGraph()
        {
            // Each graph gets its own OfmFrame, which starts visible with a light grey border and
            // a white fill.
            Frame = new OfmFrame();
            // GetType returns the runtime type, so a subclass gets its own class name here,
            // followed by the digits of the hash code, for example "OfmGraph" plus a number.
            Name = string.Concat(GetType().Name, GetHashCode());
            LeftChartMargin = 0;
            RightChartMargin = 0;
            BottomChartMargin = 0;
            // Only the top margin starts above zero; the other four margins and both title margins
            // start at 0.
            TopChartMargin = 0.5;
            TitleMargin = 0;
            SubTitleMargin = 0;
            IsDefaultChartBackground = true;
            ChartBackground = new OfmColor(255, 255, 255);
            // Each option is stored as the enum member's name, so DateRangeOptions.All becomes the
            // string "All", the same text as the DefaultSetup value on DateRangeOption.
            DateRangeOption = DateRangeOptions.All.ToString();
            GroupByOption = GroupByOptions.None.ToString();
            AggregateOption = AggregateOptions.Sum.ToString();
            NormalizationOption = NormalizationOptions.None.ToString();
            FillOption = FillOptions.None.ToString();
            ElapsedTime = ElapsedOptions.Date.ToString();
            ScanMonths = 0;
            ForceSporadic = false;
            AreOptionsValid = true;
            ElapsedTimeVariableName = " None";
            // Both box lists start with one hidden ChartTextBox, the same single item their
            // getters add back whenever a list is found empty.
            TitleBoxList = new OfmList<ChartTextBox>
            {
                new ChartTextBox()
                {
                    IsVisible = false
                }
            };

            SubTitleBoxList = new OfmList<ChartTextBox>
            {
                new ChartTextBox()
                {
                    IsVisible = false
                }
            };
            // Font is set with a nested object initializer that has no new, so Size and Color are
            // assigned on the Font object the new OfmTextBox already holds instead of replacing
            // it.
            ChartTitle = new OfmTextBox()
            {
                IsCustomText = false,
                Font =
                {
                    Size = 24,
                    Color = Color.FromRgb(42, 79, 111).ToOfmColor()

                },
            };
            // The subtitle follows the title's pattern with a smaller size, 16 against 24, and its
            // own blue-toned color.
            ChartSubTitle = new OfmTextBox()
            {
                IsCustomText = false,
                Font =
                {
                    Size = 16,
                    Color = Color.FromRgb(63, 119, 167).ToOfmColor()

                },
            };
        }

        /// <summary>
        /// Each DefaultSetup attribute records a default value and a HasPropertyChanged flag for
        /// the property it marks. The values a new instance actually starts with are the ones the
        /// constructor assigns.
        /// </summary>
        [DefaultSetup(Default = typeof(OfmFrame), HasPropertyChanged = true)]
        public OfmFrame Frame
        {
            get => GetPropertyValue<OfmFrame>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Name has no DefaultSetup attribute, so its starting value comes only from the
        /// constructor.
        /// </summary>
        public string Name
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        [DefaultSetup(Default = 0, HasPropertyChanged = true)]
        public double LeftChartMargin
        {
            get => GetPropertyValue<double>();
            set => SetPropertyValue(value);
        }

        [DefaultSetup(Default = 0, HasPropertyChanged = true)]
        public double RightChartMargin
        {
            get => GetPropertyValue<double>();
            set => SetPropertyValue(value);
        }

        [DefaultSetup(Default = 0, HasPropertyChanged = true)]
        public double TopChartMargin
        {
            get => GetPropertyValue<double>();
            set => SetPropertyValue(value);
        }

        [DefaultSetup(Default = 0, HasPropertyChanged = true)]
        public double BottomChartMargin
        {
            get => GetPropertyValue<double>();
            set => SetPropertyValue(value);
        }

        [DefaultSetup(Default = 0, HasPropertyChanged = true)]
        public double TitleMargin
        {
            get => GetPropertyValue<double>();
            set => SetPropertyValue(value);
        }

        [DefaultSetup(Default = 0, HasPropertyChanged = true)]
        public double SubTitleMargin
        {
            get => GetPropertyValue<double>();
            set => SetPropertyValue(value);
        }

        public OfmTextBox ChartTitle
        {
            get => GetPropertyValue<OfmTextBox>();
            set => SetPropertyValue(value);
        }

        public OfmTextBox ChartSubTitle
        {
            get => GetPropertyValue<OfmTextBox>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// ChartBackground and IsDefaultChartBackground are stored separately, and neither
        /// property's code changes the other.
        /// </summary>
        [DefaultSetup(Default = typeof(OfmColor), HasPropertyChanged = true)]
        public OfmColor ChartBackground
        {
            get => GetPropertyValue<OfmColor>();
            set
            {
                // The store is left untouched when both the old and the new value are non-null and
                // convert to the same Color. Assigning an equal color through a different OfmColor
                // instance therefore keeps the stored instance, and SetPropertyValue is not
                // called. If either side is null, the value is always written.
                if (value != null && ChartBackground != null && value.ToColor() == ChartBackground.ToColor())
                {
                    return;
                }

                SetPropertyValue(value);
            }
        }

        [DefaultSetup(Default = true, HasPropertyChanged = true)]
        public bool IsDefaultChartBackground
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// The option properties are plain strings, so nothing in this class checks that a value
        /// names a member of its enum.
        /// </summary>
        [DefaultSetup(Default = "All", HasPropertyChanged = true)]
        public string DateRangeOption
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        [DefaultSetup(Default = "None", HasPropertyChanged = true)]
        public string GroupByOption
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        [DefaultSetup(Default = "Sum", HasPropertyChanged = true)]
        public string AggregateOption
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        [DefaultSetup(Default = "None", HasPropertyChanged = true)]
        public string NormalizationOption
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        [DefaultSetup(Default = "None", HasPropertyChanged = true)]
        public string FillOption
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        [DefaultSetup(Default = "Date", HasPropertyChanged = true)]
        public string ElapsedTime
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// ScanMonths starts at 0, both in the constructor and in its DefaultSetup value.
        /// </summary>
        [DefaultSetup(Default = 0, HasPropertyChanged = true)]
        public int ScanMonths
        {
            get => GetPropertyValue<int>();
            set => SetPropertyValue(value);
        }

        [DefaultSetup(Default = false, HasPropertyChanged = true)]
        public bool ForceSporadic
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        [DefaultSetup(Default = null, HasPropertyChanged = true)]
        public string ElapsedTimeVariableName
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        [DefaultSetup(Default = true, HasPropertyChanged = true)]
        public bool AreOptionsValid
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// The constructor does not assign Updated, so a new graph reads whatever the store returns
        /// for it.
        /// </summary>
        [DefaultSetup(Default = null, HasPropertyChanged = true)]
        public bool Updated
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        ///     Gets the <see cref="OfmList{ChartTextBox}" />.
        /// </summary>
        public OfmList<ChartTextBox> TitleBoxList
        {
            get
            {
                // The getter changes the stored list itself. When the list is empty, it adds a
                // hidden ChartTextBox to that same instance without calling SetPropertyValue, so
                // the next read finds the item already there and adds nothing. A caller that
                // clears the list still gets one item back on its next read.
                var value = GetPropertyValue<OfmList<ChartTextBox>>();
                if (value.Count == 0)
                {
                    value.Add(new ChartTextBox()
                    {
                        IsVisible = false
                    });
                }
                // After the check the list holds at least one item, so callers can index element 0
                // without testing Count.
                return value;
            }
            set => SetPropertyValue(value);
        }

        /// <summary>
        ///     Gets the <see cref="OfmList{ChartTextBox}" />.
        /// </summary>
        public OfmList<ChartTextBox> SubTitleBoxList
        {
            get
            {
                // This works like TitleBoxList: an empty subtitle list gets one hidden
                // ChartTextBox added in place before it is returned.
                var value = GetPropertyValue<OfmList<ChartTextBox>>();
                if (value.Count == 0)
                {
                    value.Add(new ChartTextBox()
                    {
                        IsVisible = false
                    });
                }
                return value;
            }
            set => SetPropertyValue(value);
        }

        /// <summary>
        ///     Creates the type information.
        /// </summary>
        /// <param name="typeBuilder">Type builder.</param>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            // This override does not call base.CreateOfmType, so only the properties added here
            // are registered by it. Each call chains SetShowInPropertiesPane and SetShowInRibbon
            // onto the result of AddProperty. A property added to the class needs its own line
            // here to be exposed the same way.
            typeBuilder.AddProperty(this, x => x.Name).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.Frame).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.LeftChartMargin).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.TopChartMargin).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.RightChartMargin).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.BottomChartMargin).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.ChartTitle).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.ChartSubTitle).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.ChartBackground).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.IsDefaultChartBackground).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.DateRangeOption).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.GroupByOption).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.AggregateOption).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.NormalizationOption).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.FillOption).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.ElapsedTime).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.ScanMonths).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.ForceSporadic).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.ElapsedTimeVariableName).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.AreOptionsValid).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.Updated).SetShowInPropertiesPane().SetShowInRibbon();
            // TitleMargin and SubTitleMargin are registered after Updated here, even though they
            // are declared earlier with the other margins.
            typeBuilder.AddProperty(this, x => x.TitleMargin).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.SubTitleMargin).SetShowInPropertiesPane().SetShowInRibbon();
            // The box lists are registered as whole properties. Reading them through these lambdas
            // goes through the getters above, which may add a hidden item to an empty list.
            typeBuilder.AddProperty(this, x => x.TitleBoxList).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.SubTitleBoxList).SetShowInPropertiesPane().SetShowInRibbon();
        }

    }
}
