/*
 * GeoSeriesModel holds the settings of one map series, storing each value through the base class's
 * GetPropertyValue and SetPropertyValue pair instead of in its own fields. The constructor sets
 * the defaults: a fresh id, visible at full opacity, split by completion, entity-name labels in
 * bold, symbols at the surface and a buffer of 10. CreateOfmType registers all fourteen stored
 * properties with the type builder and hides each one from the properties pane and the ribbon.
 * Layer reports no geographic layer unless a subclass overrides it.
 */
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    public class GeoSeriesModel : AnalysisProperty<GeoSeriesModel>
    {
        public GeoSeriesModel()
        {
            // Every new instance gets its own GUID string, so two series built with the same
            // settings still differ by Id.
            Id = System.Guid.NewGuid().ToString();
            IsVisible = true;
            Opacity = 1;

            // Only SplitBy is given a category name here, while ExplodeBy starts as an empty
            // identifier.
            SplitBy = new EntityIdentifier()
                {
                    CategoryValueName = "Completion"
                };
            ExplodeBy = new EntityIdentifier();
            Variables = new OfmList<OfmContainerVariable>();
            // LabelNameType and SymbolLocation keep enum member names as strings, here
            // "EntityName" and "Surface". Any code reading them back must compare against those
            // same names.
            LabelNameType = CompletionLabelType.EntityName.ToString();
            SymbolLocation = WellSymbolLocation.Surface.ToString();
            // The nested initializer sets IsBold on the Font object that the new OfmTextBox
            // already holds rather than assigning a new Font, so Font must be non-null once
            // OfmTextBox is constructed.
            Label = new OfmTextBox
                        {
                            Font = {IsBold = true}
                        };
            UniqueVariables = new OfmList<OfmContainerVariable>();
            PercentBuffer = 10;
        }

        /// <summary>
        /// No property here has a backing field; each getter and setter goes to the base class's
        /// value store, so every read and write passes through it.
        /// </summary>
        public string Id
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public bool IsVisible
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// IsSetupVisible and ShowLabels are not set in the constructor, so they start with
        /// whatever the base store returns for a bool that was never set.
        /// </summary>
        public bool IsSetupVisible
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        public double Opacity
        {
            get => GetPropertyValue<double>();
            set => SetPropertyValue(value);
        }

        public string ShapeFilePath
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public EntityIdentifier SplitBy
        {
            get => GetPropertyValue<EntityIdentifier>();
            set => SetPropertyValue(value);
        }

        public EntityIdentifier ExplodeBy
        {
            get => GetPropertyValue<EntityIdentifier>();
            set => SetPropertyValue(value);
        }

        public OfmList<OfmContainerVariable> Variables
        {
            get => GetPropertyValue<OfmList<OfmContainerVariable>>();
            set => SetPropertyValue(value);
        }

        public OfmList<OfmContainerVariable> UniqueVariables
        {
            get => GetPropertyValue<OfmList<OfmContainerVariable>>();
            set => SetPropertyValue(value);
        }

        public string LabelNameType
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public bool ShowLabels
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        public OfmTextBox Label
        {
            get => GetPropertyValue<OfmTextBox>();
            set => SetPropertyValue(value);
        }

        public string SymbolLocation
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public int PercentBuffer
        {
            get => GetPropertyValue<int>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Each registration passes the property's own name as a string literal, so renaming a
        /// property means updating its string here to match. The registration order does not follow
        /// the declaration order.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            // The two list properties spell out their generic arguments, while the other calls
            // leave them to type inference.
            typeBuilder.AddProperty<GeoSeriesModel, OfmList<OfmContainerVariable>>(this, x => x.Variables,
                                                                                   "Variables", null)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder.AddProperty<GeoSeriesModel, OfmList<OfmContainerVariable>>(this, x => x.UniqueVariables,
                                                                                   "UniqueVariables", null)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.Id, "Id", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.IsVisible, "IsVisible", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.Opacity, "Opacity", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.ShapeFilePath, "ShapeFilePath", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.IsSetupVisible, "IsSetupVisible", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.SplitBy, "SplitBy", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.ExplodeBy, "ExplodeBy", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.LabelNameType, "LabelNameType", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.ShowLabels, "ShowLabels", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);


            typeBuilder.AddProperty(this, x => x.SymbolLocation, "SymbolLocation", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.Label, "Label", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.PercentBuffer, "PercentBuffer", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }

        /// <summary>
        /// Layer is computed and not stored, and it is not registered with the type builder, so it
        /// is not among the registered properties.
        /// </summary>
        public virtual GeoLayer Layer => GeoLayer.None;
    }
}
