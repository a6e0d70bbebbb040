using System;
using Velroren.Production.Ofm.Api.PlugIn;
using SummaryOptionRowModel = Velroren.Production.Ofm.Charts.DeclineCurves.Results.Models.ParameterOptionModel;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Results.Models
{
    /// <summary>
    /// Persisted settings for one summary row; enum values are kept as their name text.
    /// </summary>
    public class ParameterOptionModel : AnalysisProperty<ParameterOptionModel>
    {
        public ParameterOptionModel()
        {
            // New rows are shown by default; Index stays 0 until set.
            this.UseRow = true;
        }

        public ParameterOptionModel(string title, ParameterType rowType, string parameter, SchedulePosition position, ScheduleOptions optionLimit, bool useRow)
        {
            this.Title = title;
            // Enums are stored via ToString(), e.g. SchedulePosition.First as "First", which the
            // view model parses back. Index is not set here.
            this.RowType = rowType.ToString();
            this.Parameter = parameter;
            this.Position = position.ToString();
            this.OptionLimit = optionLimit.ToString();
            this.UseRow = useRow;
        }

        public bool UseRow
        {
            get
            {
                return this.GetPropertyValue<bool>(nameof(ParameterOptionModel.UseRow));
            }
            set
            {
                this.SetPropertyValue<bool>(value, nameof(ParameterOptionModel.UseRow));
            }
        }

        public int Index
        {
            get
            {
                // nameof gives just "Index", the same name registered in CreateOfmType, so both
                // refer to one key as long as the member names stay equal.
                return this.GetPropertyValue<int>(nameof(SummaryOptionRowModel.Index));
            }
            set
            {
                this.SetPropertyValue<int>(value, nameof(SummaryOptionRowModel.Index));
            }
        }

        public string Title
        {
            get
            {
                return this.GetPropertyValue<string>(nameof(SummaryOptionRowModel.Title));
            }
            set
            {
                this.SetPropertyValue<string>(value, nameof(SummaryOptionRowModel.Title));
            }
        }

        public string RowType
        {
            get
            {
                return this.GetPropertyValue<string>(nameof(SummaryOptionRowModel.RowType));
            }
            set
            {
                this.SetPropertyValue<string>(value, nameof(SummaryOptionRowModel.RowType));
            }
        }

        public string Parameter
        {
            get
            {
                return this.GetPropertyValue<string>(nameof(SummaryOptionRowModel.Parameter));
            }
            set
            {
                this.SetPropertyValue<string>(value, nameof(SummaryOptionRowModel.Parameter));
            }
        }

        public string Position
        {
            get
            {
                return this.GetPropertyValue<string>(nameof(SummaryOptionRowModel.Position));
            }
            set
            {
                this.SetPropertyValue<string>(value, nameof(SummaryOptionRowModel.Position));
            }
        }

        public string OptionLimit
        {
            get
            {
                return this.GetPropertyValue<string>(nameof(SummaryOptionRowModel.OptionLimit));
            }
            set
            {
                this.SetPropertyValue<string>(value, nameof(SummaryOptionRowModel.OptionLimit));
            }
        }

        #region Private Serialization Methods

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            // Registers every persisted property with the type builder, each hidden from the
            // properties pane and the ribbon.
            typeBuilder
                .AddProperty<ParameterOptionModel, bool>(this, x => x.UseRow, nameof(ParameterOptionModel.UseRow)).SetShowInPropertiesPane(false).SetShowInRibbon(false);

            typeBuilder
                .AddProperty<ParameterOptionModel, int>(this, x => x.Index, nameof(ParameterOptionModel.Index)).SetShowInPropertiesPane(false).SetShowInRibbon(false);

            typeBuilder
                .AddProperty<ParameterOptionModel, string>(this, x => x.Title, nameof(ParameterOptionModel.Title)).SetShowInPropertiesPane(false).SetShowInRibbon(false);

            typeBuilder
                .AddProperty<ParameterOptionModel, string>(this, x => x.RowType, nameof(ParameterOptionModel.RowType)).SetShowInPropertiesPane(false).SetShowInRibbon(false);

            typeBuilder
                .AddProperty<ParameterOptionModel, string>(this, x => x.Parameter, nameof(ParameterOptionModel.Parameter)).SetShowInPropertiesPane(false).SetShowInRibbon(false);

            typeBuilder
                .AddProperty<ParameterOptionModel, string>(this, x => x.Position, nameof(ParameterOptionModel.Position)).SetShowInPropertiesPane(false).SetShowInRibbon(false);

            typeBuilder
                .AddProperty<ParameterOptionModel, string>(this, x => x.OptionLimit, nameof(ParameterOptionModel.OptionLimit)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }

        #endregion

    }
}
