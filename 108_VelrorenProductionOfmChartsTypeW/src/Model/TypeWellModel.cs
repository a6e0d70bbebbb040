/*
 * Holds the saved settings of a type-well chart: axes, overlays, legend, entity and category
 * choices, curve display switches and per-entity models. Each property reads and writes through
 * the inherited GetPropertyValue and SetPropertyValue under a string key equal to its own name, so
 * this class declares no fields of its own. The constructor fills those properties with starting
 * objects and flags. CreateOfmType then registers every property under the same key with the type
 * builder, hidden from both the properties pane and the ribbon.
 */
using System.Collections.Generic;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Model;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.Testing.Attributes;


namespace Velroren.Production.Ofm.Charts.TypeWell.Model
{
    public class TypeWellModel : OfmGraph
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public TypeWellModel()
        {
            // The constructor assigns through the property setters, so each starting value passes
            // through SetPropertyValue in the same way a later change would.
            this.XAxis = new OfmXAxis();
            // Only the primary Y axis starts on a logarithmic scale, built from a fresh
            // OfmAxisScale whose ScaleType is the string "Logarithmic"; the other two Y axes keep
            // whatever scale OfmYAxis gives them.
            this.YAxis = new OfmYAxis {Scale = new OfmAxisScale {ScaleType = "Logarithmic"}};
            // Tics = { Length = 5 } has no new, so C# sets Length on the Tics object that the
            // OfmYAxis constructor already holds instead of replacing it. That object must exist
            // once OfmYAxis is built, or this line throws a NullReferenceException. Both secondary
            // axes get the same tic length of 5.
            this.YAxis2 = new OfmYAxis { Tics = { Length = 5 } };
            this.YAxis3 = new OfmYAxis { Tics = { Length = 5 } };

            this.CrossHair = new CrossHair();
            this.Legend = new OfmLegend();


            // The four overlay lists start out empty rather than null.
            this.TextBoxList = new OfmList<ChartTextBox>();
            this.ChartTableList = new OfmList<ChartTableBox>();
            this.CalculatedTextList = new OfmList<CalculatedVariableTextBox>();
            this.ImageList = new OfmList<ChartImageBox>();

            // Two separate OfmContainerVariable objects are created, so ContainerVariable and
            // StartContainerVariable do not begin as the same instance, and changing one does not
            // alter the other.
            this.ContainerVariable = new OfmContainerVariable();
            this.StartContainerVariable = new OfmContainerVariable();

            // These values repeat the Default of each matching DefaultSetup attribute: production
            // and cumulative curves are off, while the well count and every statistic line are on.
            // If either side is changed, keep both in step so a new chart and an attribute-driven
            // default agree.
            this.ShowAllProductionCurves = false;
            this.ShowCumulativeCurves = false;
            this.ShowWellCount = true;
            this.ShowP10 = true;
            this.ShowP50 = true;
            this.ShowP90 = true;
            this.ShowEcv = true;
            this.ShowAvg = true;
            // Matches the attribute Default of 1 on WellCountConstraint.
            this.WellCountConstraint = 1;

            // MetaData and IsShowSpreadsheet carry no DefaultSetup attribute, so in this class
            // their starting values come only from these constructor assignments.
            this.MetaData = new TypeWellMetaData();
            
            // The split category starts with the Custom category type, stored as the enum member's
            // name through ToString, and "None" for its entity and value. ColorByCategory below
            // uses "None" for its category type as well.
            this.SplitByCategory = new EntityIdentifier
            {
                CategoryTypeName = CategoryType.Custom.ToString(),
                EntityName = "None",
                IsCurrentEntity = false,
                CategoryValueName = "None",
            };

            this.ColorByCategory = new EntityIdentifier
            {
                CategoryTypeName = "None",
                EntityName = "None",
                IsCurrentEntity = false,
                CategoryValueName = "None"
            };

            // EntityIdentifiers starts with one default-constructed EntityIdentifier rather than
            // an empty list, so a new chart already holds a single entry.
            var entityIdentifiers =  new OfmList<EntityIdentifier> { new EntityIdentifier() };
            this.EntityIdentifiers = entityIdentifiers;

            this.CurvePropertyList = new OfmList<CurveProperties>();

            // ElapsedTime and NormalizationOption come from the OfmGraph base and are stored as
            // enum member names, so they start as the strings "Days" and "ByVolumeDays". Renaming
            // either enum member changes the text written here.
            this.ElapsedTime = ElapsedOptions.Days.ToString();
            this.NormalizationOption = NormalizationOptions.ByVolumeDays.ToString();

            this.SelectedPValues = new OfmList<PValue>();

            IsShowSpreadsheet = true;
            // The per-entity model list starts empty.
            this.TypeWellEntityModels = new OfmList<TypeWellEntityModel>();
        }

        /// <summary>
        /// Gets and Sets the legend
        /// </summary>
        [DefaultSetup(Default = typeof(OfmLegend), HasPropertyChanged = true)]
        public OfmLegend Legend
        {
            // The key string must equal the one used in the setter and in CreateOfmType; if they
            // differ, the getter and setter work on different entries. The same rule holds for
            // every property below.
            get { return GetPropertyValue<OfmLegend>("Legend"); }
            set { SetPropertyValue<OfmLegend>(value, "Legend"); }
        }

        /// <summary>
        /// Gets and Sets the Text List
        /// </summary>
        [DefaultSetup(Default = typeof(OfmList<ChartTextBox>), HasPropertyChanged = true)]
        public OfmList<ChartTextBox> TextBoxList
        {
            get { return GetPropertyValue<OfmList<ChartTextBox>>("TextBoxList"); }
            set { SetPropertyValue<OfmList<ChartTextBox>>(value, "TextBoxList"); }
        }

        /// <summary>
        /// Gets and Sets the Chart Table List
        /// </summary>
        [DefaultSetup(Default = typeof(OfmList<ChartTableBox>), HasPropertyChanged = true)]
        public OfmList<ChartTableBox> ChartTableList
        {
            get { return GetPropertyValue<OfmList<ChartTableBox>>("ChartTableList"); }
            set { SetPropertyValue<OfmList<ChartTableBox>>(value, "ChartTableList"); }
        }

        /// <summary>
        /// Gets and Sets the Dynamic Text List
        /// </summary>
        [DefaultSetup(Default = typeof(OfmList<CalculatedVariableTextBox>), HasPropertyChanged = true)]
        public OfmList<CalculatedVariableTextBox> CalculatedTextList
        {
            get { return GetPropertyValue<OfmList<CalculatedVariableTextBox>>("CalculatedTextList"); }
            set { SetPropertyValue<OfmList<CalculatedVariableTextBox>>(value, "CalculatedTextList"); }
        }

        /// <summary>
        /// Gets and Sets the Image List
        /// </summary>
        [DefaultSetup(Default = typeof(OfmList<ChartImageBox>), HasPropertyChanged = true)]
        public OfmList<ChartImageBox> ImageList
        {
            get { return GetPropertyValue<OfmList<ChartImageBox>>("ImageList"); }
            set { SetPropertyValue<OfmList<ChartImageBox>>(value, "ImageList"); }
        }

        /// <summary>
        /// Gets and Sets the CrossHair
        /// </summary>
        [DefaultSetup(Default = typeof(CrossHair), HasPropertyChanged = true)]
        public CrossHair CrossHair
        {
            get { return GetPropertyValue<CrossHair>("CrossHair"); }
            // The setter stores the value under the "CrossHair" key.
            set { SetPropertyValue<CrossHair>(value, "CrossHair"); }
        }

        /// <summary>
        /// Gets and Sets the primary X axis
        /// </summary>
        [DefaultSetup(Default = typeof(OfmXAxis), HasPropertyChanged = true)]
        public OfmXAxis XAxis
        {
            get { return GetPropertyValue<OfmXAxis>("XAxis"); }
            set { SetPropertyValue<OfmXAxis>(value, "XAxis"); }
        }

        /// <summary>
        /// Gets and Sets the primary Y axis
        /// </summary>
        [DefaultSetup(Default = typeof(OfmYAxis), HasPropertyChanged = true)]
        public OfmYAxis YAxis
        {
            get { return GetPropertyValue<OfmYAxis>("YAxis"); }
            set { SetPropertyValue<OfmYAxis>(value, "YAxis"); }
        }
        
        /// <summary>
        /// Gets and Sets the secondary Y axis
        /// </summary>
        [DefaultSetup(Default = typeof(OfmYAxis), HasPropertyChanged = true)]
        public OfmYAxis YAxis2
        {
            get { return GetPropertyValue<OfmYAxis>("YAxis2"); }
            set { SetPropertyValue<OfmYAxis>(value, "YAxis2"); }
        }

        /// <summary>
        /// Gets and Sets the third Y axis
        /// </summary>
        [DefaultSetup(Default = typeof(OfmYAxis), HasPropertyChanged = true)]
        public OfmYAxis YAxis3
        {
            get { return GetPropertyValue<OfmYAxis>("YAxis3"); }
            set { SetPropertyValue<OfmYAxis>(value, "YAxis3"); }
        }

        /// <summary>
        /// Gets and Sets the variable container
        /// </summary>
        [DefaultSetup(Default = typeof(OfmContainerVariable), HasPropertyChanged = true)]
        public OfmContainerVariable ContainerVariable
        {
            get { return GetPropertyValue<OfmContainerVariable>("ContainerVariable"); }
            set { SetPropertyValue<OfmContainerVariable>(value, "ContainerVariable"); }
        }

        /// <summary>
        /// Gets and Sets the variable container
        /// </summary>
        [DefaultSetup(Default = typeof(OfmContainerVariable), HasPropertyChanged = true)]
        public OfmContainerVariable StartContainerVariable
        {
            get { return GetPropertyValue<OfmContainerVariable>("StartContainerVariable"); }
            // This is a second, independent container next to ContainerVariable. It has its own
            // key and its own starting object.
            set { SetPropertyValue<OfmContainerVariable>(value, "StartContainerVariable"); }
        }

        /// <summary>
        /// Gets and Sets the SyncChannel
        /// </summary>
        [DefaultSetup(Default = "None", HasPropertyChanged = true)]
        public string SyncChannel
        {
            get
            {
                var value = GetPropertyValue<string>("SyncChannel");
                // Blank values read back as "None": a stored null, "" or "   " returns "None",
                // while "A" returns "A". The attribute Default is "None" as well.
                return !string.IsNullOrWhiteSpace(value) ? value : "None";
            }
            set
            {
                // The setter stores the value unchanged, so writing "" and then reading gives
                // "None", not "".
                SetPropertyValue<string>(value, "SyncChannel");
            }
        }

        #region Type Well Settings

        /// <summary>
        /// Gets or sets the current and other entity identifiers of the graph 
        /// </summary>
        /// <value>
        /// The entity identifiers of the graph
        /// </value>
        [DefaultSetup(Default = typeof(OfmList<EntityIdentifier>), HasPropertyChanged = true)]
        public OfmList<EntityIdentifier> EntityIdentifiers
        {
            get { return GetPropertyValue<OfmList<EntityIdentifier>>("EntityIdentifiers"); }
            set { SetPropertyValue<OfmList<EntityIdentifier>>(value, "EntityIdentifiers"); }
        }

        /// <summary>
        /// Gets or sets the entity identifier that is currently selected for splitting.
        /// </summary>
        /// <value>
        /// The entity identifier that is selected for splitting.
        /// </value>
        [DefaultSetup(Default = typeof(EntityIdentifier), HasPropertyChanged = true)]
        public EntityIdentifier SplitByCategory
        {
            get { return GetPropertyValue<EntityIdentifier>("SplitByCategory"); }
            set { SetPropertyValue<EntityIdentifier>(value, "SplitByCategory"); }
        }

        /// <summary>
        /// This parallels SplitByCategory and uses the same EntityIdentifier type. The constructor
        /// sets all of its name fields to "None".
        /// </summary>
        [DefaultSetup(Default = typeof(EntityIdentifier), HasPropertyChanged = true)]
        public EntityIdentifier ColorByCategory
        {
            get { return GetPropertyValue<EntityIdentifier>("ColorByCategory"); }
            set { SetPropertyValue<EntityIdentifier>(value, "ColorByCategory"); }
        }

        /// <summary>
        /// ShowAllProductionCurves and ShowCumulativeCurves both default to false, both here and in
        /// the constructor.
        /// </summary>
        [DefaultSetup(Default = false, HasPropertyChanged = true)]
        public bool ShowAllProductionCurves
        {
            get { return GetPropertyValue<bool>("ShowAllProductionCurves"); }
            set { SetPropertyValue<bool>(value, "ShowAllProductionCurves"); }
        }

        [DefaultSetup(Default = false, HasPropertyChanged = true)]
        public bool ShowCumulativeCurves
        {
            get { return GetPropertyValue<bool>("ShowCumulativeCurves"); }
            set { SetPropertyValue<bool>(value, "ShowCumulativeCurves"); }
        }

        /// <summary>
        /// ShowWellCount and the five statistic switches that follow default to true. Each one is a
        /// separate key, so turning one off leaves the others as they are.
        /// </summary>
        [DefaultSetup(Default = true, HasPropertyChanged = true)]
        public bool ShowWellCount
        {
            get { return GetPropertyValue<bool>("ShowWellCount"); }
            set { SetPropertyValue<bool>(value, "ShowWellCount"); }
        }

        [DefaultSetup(Default = true, HasPropertyChanged = true)]
        public bool ShowP10
        {
            get { return GetPropertyValue<bool>("ShowP10"); }
            set { SetPropertyValue<bool>(value, "ShowP10"); }
        }

        [DefaultSetup(Default = true, HasPropertyChanged = true)]
        public bool ShowP50
        {
            get { return GetPropertyValue<bool>("ShowP50"); }
            set { SetPropertyValue<bool>(value, "ShowP50"); }
        }

        [DefaultSetup(Default = true, HasPropertyChanged = true)]
        public bool ShowP90
        {
            get { return GetPropertyValue<bool>("ShowP90"); }
            set { SetPropertyValue<bool>(value, "ShowP90"); }
        }

        [DefaultSetup(Default = true, HasPropertyChanged = true)]
        public bool ShowEcv
        {
            get { return GetPropertyValue<bool>("ShowEcv"); }
            set { SetPropertyValue<bool>(value, "ShowEcv"); }
        }

        [DefaultSetup(Default = true, HasPropertyChanged = true)]
        public bool ShowAvg
        {
            get { return GetPropertyValue<bool>("ShowAvg"); }
            set { SetPropertyValue<bool>(value, "ShowAvg"); }
        }

        /// <summary>
        /// WellCountConstraint defaults to 1. No range check happens here, so zero or negative
        /// numbers are stored as given.
        /// </summary>
        [DefaultSetup(Default = 1, HasPropertyChanged = true)]
        public int WellCountConstraint
        {
            get { return GetPropertyValue<int>("WellCountConstraint"); }
            set { SetPropertyValue<int>(value, "WellCountConstraint"); }
        }

        /// <summary>
        /// The constructor does not assign IncludeOffProductionWells, so its starting value depends
        /// on what GetPropertyValue returns for a key that was never set.
        /// </summary>
        [DefaultSetup(Default = false, HasPropertyChanged = true)]
        public bool IncludeOffProductionWells
        {
            get { return GetPropertyValue<bool>("IncludeOffProductionWells"); }
            set { SetPropertyValue<bool>(value, "IncludeOffProductionWells"); }
        }

        /// <summary>
        /// The constructor assigns an empty list to CurvePropertyList.
        /// </summary>
        [DefaultSetup(Default = typeof(OfmList<CurveProperties>), HasPropertyChanged = true)]
        public OfmList<CurveProperties> CurvePropertyList
        {
            get
            {
                return this.GetPropertyValue<OfmList<CurveProperties>>("CurvePropertyList");
            }

            set
            {
                this.SetPropertyValue<OfmList<CurveProperties>>(value, "CurvePropertyList");
            }
        }

        /// <summary>
        /// Like IncludeOffProductionWells, ShowLabels is not assigned in the constructor.
        /// </summary>
        [DefaultSetup(Default = false, HasPropertyChanged = true)]
        public bool ShowLabels
        {
            get { return GetPropertyValue<bool>("ShowLabels"); }
            set { SetPropertyValue<bool>(value, "ShowLabels"); }
        }

        /// <summary>
        /// Gets and sets the PValues
        /// </summary>
        [DefaultSetup(Default = typeof(OfmList<PValue>), HasPropertyChanged = true)]
        public OfmList<PValue> SelectedPValues
        {
            // SelectedPValues starts as an empty list. Nothing in this class ties it to the
            // ShowP10, ShowP50 or ShowP90 switches.
            get { return GetPropertyValue<OfmList<PValue>>("SelectedPValues"); }
            set{SetPropertyValue<OfmList<PValue>>(value, "SelectedPValues");}
        }

        /// <summary>
        /// IsSaveEnabled is also left unassigned by the constructor, with an attribute Default of
        /// false.
        /// </summary>
        [DefaultSetup(Default = false, HasPropertyChanged = true)]
        public bool IsSaveEnabled
        {
            get { return GetPropertyValue<bool>("IsSaveEnabled"); }
            set { SetPropertyValue<bool>(value, "IsSaveEnabled"); }
        }

        /// <summary>
        /// IsShowSpreadsheet has no DefaultSetup attribute. The constructor sets it to true.
        /// </summary>
        public bool IsShowSpreadsheet
        {
            get { return GetPropertyValue<bool>("IsShowSpreadsheet"); }
            set { SetPropertyValue<bool>(value, "IsShowSpreadsheet"); }
        }

        /// <summary>
        /// MetaData has no DefaultSetup attribute. The constructor supplies a new TypeWellMetaData.
        /// </summary>
        public TypeWellMetaData MetaData
        {
            get
            {
                return this.GetPropertyValue<TypeWellMetaData>("MetaData");
            }

            set
            {
                this.SetPropertyValue<TypeWellMetaData>(value, "MetaData");
            }
        }

        /// <summary>
        /// The constructor assigns an empty list to TypeWellEntityModels.
        /// </summary>
        [DefaultSetup(Default = typeof(OfmList<TypeWellEntityModel>), HasPropertyChanged = true)]
        public OfmList<TypeWellEntityModel> TypeWellEntityModels
        {
            get { return GetPropertyValue<OfmList<TypeWellEntityModel>>("TypeWellEntityModels"); }
            set { SetPropertyValue<OfmList<TypeWellEntityModel>>(value, "TypeWellEntityModels"); }
        }
        #endregion

        #region Chart Methods

        /// <summary>
        /// Creates the table responsible for storing the configuration.
        /// </summary>
        /// <param name="typeBuilder">The type builder.</param>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            // The base registration runs first, so the base type's properties are added before
            // those of this class.
            base.CreateOfmType(typeBuilder);

            // Each call binds a property both by expression and by name, and the name string
            // matches the accessor key. Each is marked hidden from the properties pane and the
            // ribbon. Every property declared in this class, 33 in all, is registered below; a new
            // property left out of this list is not part of the registered type.
            typeBuilder.AddProperty(this, x => x.XAxis, "XAxis").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.YAxis, "YAxis").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.YAxis2, "YAxis2").SetShowInPropertiesPane(false).SetShowInRibbon(false);

            // The third Y axis is registered the same way as the first two.
            typeBuilder.AddProperty(this, x => x.YAxis3, "YAxis3").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.CrossHair, "CrossHair").SetShowInPropertiesPane(false).SetShowInRibbon(false);

            // The overlay lists register as whole list properties, not item by item.
            typeBuilder.AddProperty(this, x => x.TextBoxList, "TextBoxList").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ChartTableList, "ChartTableList").SetShowInPropertiesPane(false).SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.CalculatedTextList, "CalculatedTextList").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ImageList, "ImageList").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Legend, "Legend").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            // SyncChannel registers as a string property; its getter still maps blank values to
            // "None".
            typeBuilder.AddProperty(this, x => x.SyncChannel, "SyncChannel").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            // The two container variables register under separate keys, matching their separate
            // starting objects.
            typeBuilder.AddProperty(this, x => x.ContainerVariable, "ContainerVariable").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.StartContainerVariable, "StartContainerVariable").SetShowInPropertiesPane(false).SetShowInRibbon(false);

            // From here on, the type-well settings are registered, starting with the entity list
            // and the two category selections.
            typeBuilder.AddProperty(this, x => x.EntityIdentifiers, "EntityIdentifiers").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.SplitByCategory, "SplitByCategory").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ColorByCategory, "ColorByCategory").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            // The display switches follow, registered under the same key strings their accessors
            // use.
            typeBuilder.AddProperty(this, x => x.ShowAllProductionCurves, "ShowAllProductionCurves").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShowWellCount, "ShowWellCount").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShowP10, "ShowP10").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShowP50, "ShowP50").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShowP90, "ShowP90").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShowEcv, "ShowEcv").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShowAvg, "ShowAvg").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            // WellCountConstraint registers as an int and is stored as given.
            typeBuilder.AddProperty(this, x => x.WellCountConstraint, "WellCountConstraint").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            // IncludeOffProductionWells is registered even though the constructor never assigns
            // it.
            typeBuilder.AddProperty(this, x => x.IncludeOffProductionWells, "IncludeOffProductionWells").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShowCumulativeCurves, "ShowCumulativeCurves").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            // CurvePropertyList registers as a whole list property.
            typeBuilder.AddProperty(this, x => x.CurvePropertyList, "CurvePropertyList").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            // ShowLabels is registered even though the constructor never assigns it.
            typeBuilder.AddProperty(this, x => x.ShowLabels, "ShowLabels").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            // SelectedPValues registers as a whole list property.
            typeBuilder.AddProperty(this, x => x.SelectedPValues, "SelectedPValues").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsSaveEnabled, "IsSaveEnabled").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            // IsShowSpreadsheet and MetaData are registered like the rest, although neither
            // carries a DefaultSetup attribute.
            typeBuilder.AddProperty(this, x => x.IsShowSpreadsheet, "IsShowSpreadsheet").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.MetaData, "MetaData").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            // The per-entity model list is registered last.
            typeBuilder.AddProperty(this, x => x.TypeWellEntityModels, "TypeWellEntityModels").SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }

        #endregion
    }
}
