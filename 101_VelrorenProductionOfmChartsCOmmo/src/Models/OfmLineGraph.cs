/*
 * Models a line chart as named properties layered on OfmGraph: one X axis, a list of Y axes, a
 * legend, annotations, a sync channel, lists of text, calculated-text, image and table boxes, and
 * a list of curves. The constructor builds a default graph in which none of these object-valued
 * properties start null. CreateOfmType adds these properties to the registration done by the base
 * class. All values go through GetPropertyValue and SetPropertyValue keyed by a name string, so
 * each getter and setter pair must use the same string.
 */
namespace Velroren.Production.Ofm.Charts.Common.Models
{
    using Velroren.Production.Ofm.Api.PlugIn;
    using Velroren.Production.Ofm.Charts.Common.Helpers;
    using Velroren.Production.Ofm.Common.Extensions;
    using Velroren.Production.Ofm.Common.Models;
    using Velroren.Production.Ofm.Common.Testing.Attributes;

    public class OfmLineGraph : OfmGraph
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OfmLineGraph"/> class.
        /// </summary>
        public OfmLineGraph()
        {
            // The nested initializers assign into the ContainerVariable, Title and Scale objects
            // that the new OfmXAxis already holds, so they depend on its constructor creating
            // them; a null one would throw NullReferenceException here. The axis starts on the
            // default names from VariableHelper. Setting Scale.IsNumericAxis to false runs
            // OfmAxisScale.Reset when the flag was true, which leaves a linear, non-reversed
            // scale.
            this.XAxis = new OfmXAxis()
                                         {
                                             ContainerVariable =
                                                 {
                                                     VariableName =
                                                         VariableHelper
                                                         .GetDefaultDateName()
                                                 },
                                             Title =
                                                 {
                                                     Text =
                                                         VariableHelper
                                                         .GetDefaultDateDisplayName()
                                                 },
                                             Scale =
                                                 {
                                                     IsNumericAxis = false
                                                 }
                                         };

            // The graph starts with exactly one Y axis in YAxes, constructed with "Line".
            var yaxis = new OfmYAxis("Line");
            this.YAxes =
                new OfmList<OfmYAxis>
                    {
                        yaxis
                    };
            // Every remaining part and list gets an empty instance, so code that reads them right
            // after construction can iterate or add items without null checks.
            this.Legend = new OfmLegend();
            this.TextBoxList = new OfmList<ChartTextBox>();
            this.CalculatedTextList = new OfmList<CalculatedVariableTextBox>();
            this.ImageList = new OfmList<ChartImageBox>();
            this.TableList = new OfmList<ChartTableBox>();
            this.Annotations = new OfmAnnotations();
            this.CurvePropertyList = new OfmList<OfmCurveBase>();
        }

        public OfmXAxis XAxis
        {
            get
            {
                return this.GetPropertyValue<OfmXAxis>("XAxis");
            }

            set
            {
                this.SetPropertyValue(value, "XAxis");
            }
        }

        public OfmList<OfmYAxis> YAxes
        {
            get
            {
                return this.GetPropertyValue<OfmList<OfmYAxis>>("YAxes");
            }

            set
            {
                this.SetPropertyValue(value, "YAxes");
            }
        }

        public OfmLegend Legend
        {
            get
            {
                return this.GetPropertyValue<OfmLegend>("Legend");
            }

            set
            {
                this.SetPropertyValue(value, "Legend");
            }
        }

        public OfmAnnotations Annotations
        {
            get
            {
                return this.GetPropertyValue<OfmAnnotations>("Annotations");
            }

            set
            {
                this.SetPropertyValue(value, "Annotations");
            }
        }

        public string SyncChannel
        {
            get
            {
                var ret = this.GetPropertyValue<string>("SyncChannel");
                // An unset, empty or whitespace-only stored value reads back as "None"; for
                // example, storing "  " returns "None". The setter stores the value unchanged, so
                // the stored value and the value read can differ.
                if (string.IsNullOrWhiteSpace(ret))
                {
                    return "None";
                }

                return ret;
            }

            set
            {
                this.SetPropertyValue(value, "SyncChannel");
            }
        }

        /// <summary>
        /// Gets or sets the list of text boxes.
        /// </summary>
        public OfmList<ChartTextBox> TextBoxList
        {
            get
            {
                return this.GetPropertyValue<OfmList<ChartTextBox>>("TextBoxList");
            }

            set
            {
                this.SetPropertyValue(value, "TextBoxList");
            }
        }

        /// <summary>
        /// Gets or sets the list of calculated text boxes.
        /// </summary>
        public OfmList<CalculatedVariableTextBox> CalculatedTextList
        {
            get
            {
                return this.GetPropertyValue<OfmList<CalculatedVariableTextBox>>("CalculatedTextList");
            }

            set
            {
                this.SetPropertyValue(value, "CalculatedTextList");
            }
        }

        /// <summary>
        /// Gets or sets the list of image .
        /// </summary>
        public OfmList<ChartImageBox> ImageList
        {
            get
            {
                return this.GetPropertyValue<OfmList<ChartImageBox>>("ImageList");
            }

            set
            {
                this.SetPropertyValue(value, "ImageList");
            }
        }

        /// <summary>
        /// Gets or sets the list of table.
        /// </summary>
        public OfmList<ChartTableBox> TableList
        {
            get
            {
                return this.GetPropertyValue<OfmList<ChartTableBox>>("TableList");
            }

            set
            {
                this.SetPropertyValue(value, "TableList");
            }
        }

        [DefaultSetup(HasPropertyChanged = true, Default = typeof(OfmList<CurveProperties>))]
        public OfmList<OfmCurveBase> CurvePropertyList
        {
            get
            {
                return this.GetPropertyValue<OfmList<OfmCurveBase>>("CurvePropertyList");
            }

            // Replacing the list goes through SetPropertyValue like every other property here. The
            // constructor stores an empty OfmList<OfmCurveBase>, while the DefaultSetup attribute
            // names OfmList<CurveProperties> as its default type.
            set
            {
                this.SetPropertyValue(value, "CurvePropertyList");
                
            }
        }

        /// <summary>
        /// The base registration runs first so that OfmGraph's properties are added before these
        /// ten. Each of the ten is shown in the properties pane and hidden from the ribbon.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            base.CreateOfmType(typeBuilder);
            typeBuilder.AddProperty(this, x => x.TextBoxList)
                .SetShowInPropertiesPane()
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.CalculatedTextList)
                .SetShowInPropertiesPane()
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.ImageList)
                .SetShowInPropertiesPane()
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.TableList)
                .SetShowInPropertiesPane()
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.Legend).SetShowInPropertiesPane()
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.YAxes).SetShowInPropertiesPane()
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.XAxis).SetShowInPropertiesPane()
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.SyncChannel)
                .SetShowInPropertiesPane()
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.Annotations)
                .SetShowInPropertiesPane()
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.CurvePropertyList)
                .SetShowInPropertiesPane()
                .SetShowInRibbon(false);
        }
    }
}
