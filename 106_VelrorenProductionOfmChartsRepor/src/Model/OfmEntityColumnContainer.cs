/*
 * Holds the settings for one report column container: the entities it covers, an optional category
 * to split them by, its size, the variable it shows, its child entity columns, a title and a
 * color. The default constructor gives every property a starting value. The second constructor
 * runs the default one first, then copies a variable definition from a view model onto the nested
 * ContainerVariable. Each property reads and writes through the AnalysisProperty base,
 * CreateOfmType registers all seven with the type builder, and IsValidSplitByCategory treats the
 * default "None" category as no split.
 */
using Velroren.Production.Ofm.Api.PlugIn;
using ApiPlugIn = Velroren.Production.Ofm.Api.PlugIn;
using ChartCommonModels = Velroren.Production.Ofm.Charts.Common.Models;
using ChartCommonViewModels = Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Report.Model
{
    public class OfmEntityColumnContainer : ApiPlugIn.AnalysisProperty<OfmEntityColumnContainer>
    {
        public OfmEntityColumnContainer()
        {
            // "None" is the value IsValidSplitByCategory rejects, so a freshly built container
            // reports no valid split.
            SplitByCategory = new ChartCommonModels.EntityIdentifier { CategoryValueName = "None" };
            // Seeded with one blank identifier, so after default construction the list has one
            // entry rather than none.
            EntityIdentifiers = new ApiPlugIn.OfmList<ChartCommonModels.EntityIdentifier> { new ChartCommonModels.EntityIdentifier() };
            Dimensions = new ChartCommonModels.Dimensions(5);
            ContainerVariable = new OfmVariableColumn();
            // Starts as an empty list, unlike EntityIdentifiers, so a new container has no entity
            // columns until some are added.
            EntityColumns = new ApiPlugIn.OfmList<OfmReportEntity>();
            Title = string.Empty;
            Color = new ChartCommonModels.CompoundColorProperty();
        }

        /// <summary>
        /// Chaining to this() comes first so ContainerVariable already holds an OfmVariableColumn
        /// before its nested ContainerVariable is written; a null view model or a null Model throws
        /// NullReferenceException at the first assignment.
        /// </summary>
        public OfmEntityColumnContainer(ChartCommonViewModels.ContainerVariableViewModel containervariableViewModel)
            : this()
        {
            // Nine fields are copied one at a time from the view model's Model, and any field of
            // that model not listed here is not carried over.
            ContainerVariable.ContainerVariable.VariableName = containervariableViewModel.Model.VariableName;
            ContainerVariable.ContainerVariable.Equation = containervariableViewModel.Model.Equation;
            ContainerVariable.ContainerVariable.IsEquation = containervariableViewModel.Model.IsEquation;
            ContainerVariable.ContainerVariable.FillType = containervariableViewModel.Model.FillType;
            ContainerVariable.ContainerVariable.FrequencyString = containervariableViewModel.Model.FrequencyString;
            ContainerVariable.ContainerVariable.PhaseName = containervariableViewModel.Model.PhaseName;
            ContainerVariable.ContainerVariable.Multiplier = containervariableViewModel.Model.Multiplier;
            ContainerVariable.ContainerVariable.ReportDecimals = containervariableViewModel.Model.ReportDecimals;
            ContainerVariable.ContainerVariable.Condition = containervariableViewModel.Model.Condition;
        }

        public ChartCommonModels.EntityIdentifier SplitByCategory
        {
            get => GetPropertyValue<ChartCommonModels.EntityIdentifier>();
            set => SetPropertyValue(value);
        }

        public ApiPlugIn.OfmList<ChartCommonModels.EntityIdentifier> EntityIdentifiers
        {
            get => GetPropertyValue<ApiPlugIn.OfmList<ChartCommonModels.EntityIdentifier>>();
            set => SetPropertyValue(value);
        }

        public ApiPlugIn.OfmList<OfmReportEntity> EntityColumns
        {
            get => GetPropertyValue<ApiPlugIn.OfmList<OfmReportEntity>>();
            set => SetPropertyValue(value);
        }

        public ChartCommonModels.Dimensions Dimensions
        {
            get => GetPropertyValue<ChartCommonModels.Dimensions>();
            set => SetPropertyValue(value);
        }

        public OfmVariableColumn ContainerVariable
        {
            get => GetPropertyValue<OfmVariableColumn>();
            set => SetPropertyValue(value);
        }

        public string Title
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public ChartCommonModels.CompoundColorProperty Color
        {
            get => GetPropertyValue<ChartCommonModels.CompoundColorProperty>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Registers each property under its nameof name with both the properties-pane and ribbon
        /// flags set to false; a property added to this class needs its own AddProperty call here
        /// to be registered.
        /// </summary>
        protected override void CreateOfmType(ApiPlugIn.OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.SplitByCategory, nameof(SplitByCategory))
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.EntityIdentifiers, nameof(EntityIdentifiers))
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Dimensions, nameof(Dimensions))
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ContainerVariable, nameof(ContainerVariable))
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.EntityColumns, nameof(EntityColumns))
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Title, nameof(Title))
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Color, nameof(Color))
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
        }

        /// <summary>
        /// True only when SplitByCategory is non-null and its CategoryValueName is neither null,
        /// empty nor exactly "None"; the comparison is case-sensitive, so "Region" gives true,
        /// "None" gives false and "none" gives true.
        /// </summary>
        public bool IsValidSplitByCategory()
        {
            return !string.IsNullOrEmpty(SplitByCategory?.CategoryValueName) && SplitByCategory.CategoryValueName != "None";
        }
    }
}
