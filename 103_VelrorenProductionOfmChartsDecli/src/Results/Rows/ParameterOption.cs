using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.DeclineCurves.Results.Models;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.ViewModels;
using SummaryOptionRow = Velroren.Production.Ofm.Charts.DeclineCurves.Results.Rows.ParameterOption;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Results.Rows
{
    /// <summary>
    /// Class used to store the long term options for display
    /// </summary>
    public class ParameterOption : Velroren.Production.Ofm.Common.ViewModels.OfmViewModelBase
    {
        public ParameterOptionModel Model { get; }

        /// <summary>
        /// Construct a summary option value.
        /// </summary>
        public ParameterOption(ParameterOptionModel model) : base(model, false)
        {
            this.Model = model;
        }

        /// <summary>
        /// Construct a summary option value.
        /// </summary>
        public ParameterOption(OfmViewModelFactory factory, ParameterOptionModel model) : base(model, false)
        {
            this.Model = model;
        }

        #region Bound to Cells

        /// <summary>
        /// Holds the row title
        /// </summary>
        public string Title
        {
            get
            {
                // nameof yields only the member name, so this reads the key "Title", the same key
                // the setter writes.
                return this.GetValue<string>(nameof(SummaryOptionRow.Title));
            }
            set
            {
                this.SetValue(value, nameof(this.Title));
            }
        }

        /// <summary>
        /// Holds the list of parameters available on the analysis
        /// </summary>
        public string Parameter
        {
            get
            {
                return this.GetValue<string>(nameof(SummaryOptionRow.Parameter));
            }
            set
            {
                this.SetValue(value, nameof(this.Parameter));
            }
        }

        /// <summary>
        /// Holds the operation for finding a value
        /// </summary>
        public SchedulePosition Position
        {
            get
            {
                // Stored as the enum name text and parsed on every read, with First passed as the
                // default.
                return this.GetValue<string>(nameof(ParameterOptionModel.Position)).ParseEnum(SchedulePosition.First);
            }
            set
            {
                // Writes the enum name, e.g. SchedulePosition.Last becomes "Last", matching how
                // the model stores it.
                this.SetValue(value.ToString(), nameof(this.Position));
            }
        }

        public ParameterType RowType
        {
            get
            {
                // Same text-backed scheme as Position, with Parameter passed as the default.
                return this.GetValue<string>(nameof(ParameterOptionModel.RowType)).ParseEnum(ParameterType.Parameter);
            }
            set
            {
                this.SetValue(value.ToString(), nameof(this.RowType));
            }
        }

        /// <summary>
        /// Flag that indicates if the row will be shown
        /// </summary>
        public bool UseRow
        {
            get
            {
                return this.GetValue<bool>(nameof(ParameterOptionModel.UseRow));
            }
            set
            {
                this.SetValue(value, nameof(this.UseRow));
                // IsVisible depends on UseRow, so its change is raised too or bound visibility
                // would go stale.
                this.OnPropertyChanged(nameof(this.IsVisible));
            }
        }

        /// <summary>
        /// Plain field, not stored in the model and raising no change itself; set it through
        /// IsVisible to refresh bindings.
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// The visibility of this fact row
        /// </summary>
        public bool IsVisible
        {
            get
            {
                // A row shows only when it is both chosen and valid.
                return this.UseRow && this.IsValid;
            }

            set
            {
                // Writes IsValid, not UseRow, so setting true on a row with UseRow false still
                // reads back false.
                this.IsValid = value;
                this.OnPropertyChanged(nameof(this.IsVisible));
            }
        }

        public int Index
        {
            get
            {
                return this.GetValue<int>(nameof(SummaryOptionRow.Index));
            }
            set
            {
                this.SetValue(value, nameof(this.Index));
            }
        }


        #endregion
    }
}
