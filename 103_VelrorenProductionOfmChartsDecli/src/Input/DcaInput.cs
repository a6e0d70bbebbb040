using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.TemplateModels;
using Velroren.Production.Ofm.TemplateManager.ViewModel;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Input
{
    /// <summary>
    /// One forecast input, made of case, phase, entity, template and forecast type. Each instance
    /// gets a fresh GUID as its Id, and the Id is never changed after construction.
    /// </summary>
    public class DcaInput : AnalysisProperty<DcaInput>, IDcaInput
    {
        private ForecastTemplateViewModel templateBackingField;
        private Entity lastEntity;

        public DcaInput()
        {
            // Starts with an empty identifier, so ToDisplayString and GetEntity do not meet a null
            // Entity on a fresh instance.
            Entity = new EntityIdentifier();
            IsVisible = true;
            Id = System.Guid.NewGuid().ToString();
        }

        public string CaseName
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string PhaseName
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string PhaseType
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public EntityIdentifier Entity
        {
            get { return GetPropertyValue<EntityIdentifier>(); }
            set { SetPropertyValue(value); }
        }

        public string TemplateName
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public bool IsCompare
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        public bool IsVisible
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        public string Id { get; }
        public string DcaType
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Keeps DcaType and the template's selected plan in step in both directions. A stored
        /// DcaType is pushed into the new template, and later forecast-type changes in the template
        /// are copied back into DcaType.
        /// </summary>
        public ForecastTemplateViewModel Template
        {
            get
            {
                return templateBackingField;
            }
            set
            {
                if (templateBackingField != null)
                {
                    // Unhooks from the old template first, so it can no longer write into DcaType
                    // after it is replaced.
                    templateBackingField.PropertyChanged -= TemplateBackingFieldOnPropertyChanged;
                }
                templateBackingField = value;
                if (!string.IsNullOrEmpty(DcaType))
                {
                    if (value?.SelectedPlan != null)
                    {
                        // Only a non-empty DcaType is pushed into the plan. A null template or a
                        // null selected plan leaves the plan untouched.
                        value.SelectedPlan.ForecastTypeOption= DcaType.ParseEnum(default(ForecastTypeOptions));
                    }
                }

                if (templateBackingField != null)
                {
                    templateBackingField.PropertyChanged += TemplateBackingFieldOnPropertyChanged;
                }
                
            }
        }

        public string ScheduleCustomization
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string SavedScheduleCustomization
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string CustomYAxisTitle
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        private void TemplateBackingFieldOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ForecastTemplateViewModel.ForecastTypeOption))
            {
                // If Template or SelectedPlan is null, DcaType becomes null.
                DcaType = Template?.SelectedPlan?.ForecastTypeOption.ToString();
            }
        }

        public string ToDisplayString()
        {
            // Falls back to the category value name when the entity name is blank. For example,
            // case "Base", phase "Oil", entity "W1" and template "T" give "Base,Oil,W1,T".
            string name = !string.IsNullOrWhiteSpace(Entity.EntityName) ? Entity.EntityName : Entity.CategoryValueName;
            return $"{CaseName},{PhaseName},{name},{TemplateName}";
        }

        public string ToScheduleString()
        {
            // Phase comes first here, while ToDisplayString puts case first. The entity is left
            // out of this name.
            var result = $"{PhaseName},{CaseName},{TemplateName}";
            // Every character other than letters, digits, underscore, comma and space becomes "_".
            // For example, "Oil,Base/2,T-1" becomes "Oil,Base_2,T_1".
            var onlyAlphaNumeric = Regex.Replace(result, "[^a-zA-Z0-9_, ]", "_");
            return onlyAlphaNumeric;
        }

        public override string ToString()
        {
            return ToDisplayString();
        }

        /// <summary>
        /// Registers every stored property with both the properties pane and the ribbon turned off.
        /// Template and Id are not registered here.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder
                .AddProperty(this, x => x.CaseName)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder
                .AddProperty(this, x => x.PhaseName)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder
                .AddProperty(this, x => x.PhaseType)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder
                .AddProperty(this, x => x.Entity)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder
                .AddProperty(this, x => x.TemplateName)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder
                .AddProperty(this, x => x.IsVisible)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder
                .AddProperty(this, x => x.IsCompare)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder
                .AddProperty(this, x => x.DcaType)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder
                .AddProperty(this, x => x.ScheduleCustomization)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, x => x.SavedScheduleCustomization)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

              typeBuilder
                .AddProperty(this, x => x.CustomYAxisTitle)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
        }

        private Entity GetEntity()
        {
            // A named entity is looked up in the current filter by its entity name and category
            // value. Otherwise, the workspace's current entity is used.
            if (Entity != null && !Entity.IsCurrentEntity)
            {
                return DeclineCurvesAnalysis.WorkspaceService.GetEntityFromName(
                    DeclineCurvesAnalysis.WorkspaceService.GetCurrentFilter(),
                    Entity.EntityName,
                    Entity.CategoryValueName);
            }
            return DeclineCurvesAnalysis.WorkspaceService.GetCurrentEntity();
        }

        public void UpdateNewCurrentEntity()
        {
            // Resolves the entity again now, replacing the cached value even if one was already
            // held.
            LastEntity = GetEntity();
        }
        public Entity LastEntity
        {
            get {
                // Resolves the entity lazily on first read. A null result is not cached, so the
                // next read tries again.
                if(lastEntity == null)
                {
                    lastEntity = GetEntity();
                }
                return lastEntity;
                }
            set { lastEntity = value; }
        }
    }
}
