/*
 * Builds the productivity results table from a reports view model. The constructor sets up the
 * designer-built header and detail text boxes, points the object data source at the model's
 * GunSystemRecords so each record prints as one detail row, and then hides the skin columns the
 * data does not support. Column visibility comes from the first gun system record alone, so every
 * row shows the same set of columns. The other visibility helpers instead read KCSupported from
 * the first completion tabular record and apply it to their header and value boxes.
 */
using System.Diagnostics.CodeAnalysis;
using Telerik.Reporting;
using System.Linq;

namespace Velroren.Production.Engineering.PerforationAnalysis.Reports
{
    /// <summary>
    /// ProductivityReport.
    /// </summary>
    /// <seealso cref="Telerik.Reporting.Report" />
    [ExcludeFromCodeCoverage]
    public partial class ProductivityReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProductivityReport"/> class.
        /// </summary>
        /// <param name="reportsViewModel">The reports view model.</param>
        public ProductivityReport(PerforationAnalysisReportsViewModel reportsViewModel)
        {
            // InitializeComponent must run first because it creates TubularDataSource and every
            // text box used below; before it runs they are null.
            InitializeComponent();
            this.TubularDataSource.DataSource = reportsViewModel;
            // DataMember selects the model's GunSystemRecords property, so expressions such as
            // =Fields.MechanicalSkin resolve against each record in it.
            this.TubularDataSource.DataMember = "GunSystemRecords";
            this.DataSource = this.TubularDataSource;
            // Runs after binding, but reads the model directly rather than through the data
            // source.
            this.SetSkinComponentsVisibility(reportsViewModel);
        }

        private void SetSkinComponentsVisibility(PerforationAnalysisReportsViewModel reportsViewModel)
        {
            // First throws InvalidOperationException when GunSystemRecords is empty, so this
            // report needs at least one record; records after the first cannot change column
            // visibility.
            var record = reportsViewModel.GunSystemRecords.First();

            // Each header shares its value box's flag, so a column's caption and cells appear or
            // vanish together; the rate-dependent column also ties in its unit box. Listing the
            // same text box twice would make the initializer throw ArgumentException on the
            // duplicate key.
            var visibilityMap = new System.Collections.Generic.Dictionary<TextBox, bool>
            {
                { this.DamagedZoneSkinHeader, record.DamagedZoneSkinSupported },
                { this.DamagedZoneSkinValue, record.DamagedZoneSkinSupported },

                { this.PerforationPartialPenetrationSkinHeader, record.PerforationSkinSupported },
                { this.PerforationPartialPenetrationSkinValue, record.PerforationSkinSupported },

                { this.DeviationSkinHeader, record.DeviationSkinSupported },
                { this.DeviationSkinValue, record.DeviationSkinSupported },

                { this.CompactedCrushedZoneSkinHeader, record.CompactedZoneSkinSupported },
                { this.CompactedCrushedZoneSkinValue, record.CompactedZoneSkinSupported },

                { this.GravelPackSkinHeader, record.GravelPackSkinSupported },
                { this.GravelPackSkinValue, record.GravelPackSkinSupported },

                { this.FracPackSkinHeader, record.FracPackSkinSupported },
                { this.FracPackSkinValue, record.FracPackSkinSupported },

                { this.MechanicalSkinHeader, record.MechanicalSkinSupported },
                { this.MechanicalSkinValue, record.MechanicalSkinSupported },

                { this.RateDependentSkinCoefficientHeader, record.DynamicSkinSupported },
                { this.RateDependentSkinCoefficientValue, record.DynamicSkinSupported },
                { this.RateDependentSkinCoefficientUnit, record.DynamicSkinSupported }
            };

            foreach (var kvp in visibilityMap)
            {
                // Visible is assigned true as well as false, so the record's flag alone decides
                // each box's state.
                kvp.Key.Visible = kvp.Value;
            }
        }

        private void SetMechanicalSkinColumnVisibility(PerforationAnalysisReportsViewModel reportsViewModel)
        {
            var mechanicalSkinCompletionTabularColumns = new System.Collections.Generic.List<TextBox>
            {
                this.MechanicalSkinHeader,
                this.MechanicalSkinValue,
            };
            // Like the gun system lookup, First throws when CompletionTabularRecords is empty.
            var completionTab = reportsViewModel.CompletionTabularRecords.First();

            foreach (var column in mechanicalSkinCompletionTabularColumns)
            {
                // Header and value take the same KCSupported value, keeping the column consistent.
                column.Visible = completionTab.KCSupported;
            }
        }

        private void SetRateDependentSkinCoefficienVisibility(PerforationAnalysisReportsViewModel reportsViewModel)
        {
            var rateDependentSkinColumnSkipreadTextBoxes = new System.Collections.Generic.List<TextBox>
            {
                this.RateDependentSkinCoefficientHeader,
                this.RateDependentSkinCoefficientUnit,
                this.RateDependentSkinCoefficientValue,
            };

            // Only the first completion record is read; its KCSupported flag drives all three
            // rate-dependent boxes, including the unit box in the header band.
            var completionTab = reportsViewModel.CompletionTabularRecords.First();

            foreach (var column in rateDependentSkinColumnSkipreadTextBoxes)
            {
                column.Visible = completionTab.KCSupported;
            }
        }

        private void SetDamagedZoneSkinVisibility(PerforationAnalysisReportsViewModel reportsViewModel)
        {
            var rateDependentSkinColumnSkipreadTextBoxes = new System.Collections.Generic.List<TextBox>
            {
                this.DamagedZoneSkinHeader,
                this.DamagedZoneSkinValue,
            };

            // These boxes follow KCSupported of the first completion record, not the
            // DamagedZoneSkinSupported flag that SetSkinComponentsVisibility uses.
            var completionTab = reportsViewModel.CompletionTabularRecords.First();

            foreach (var column in rateDependentSkinColumnSkipreadTextBoxes)
            {
                column.Visible = completionTab.KCSupported;
            }
        }

        private void SetPerforationPartialPenetrationSkinVisibility(PerforationAnalysisReportsViewModel reportsViewModel)
        {
            var rateDependentSkinColumnSkipreadTextBoxes = new System.Collections.Generic.List<TextBox>
            {
                this.PerforationPartialPenetrationSkinHeader,
                this.PerforationPartialPenetrationSkinValue,
            };

            // Same rule as above: the perforation and partial penetration column follows the first
            // completion record's KCSupported.
            var completionTab = reportsViewModel.CompletionTabularRecords.First();

            foreach (var column in rateDependentSkinColumnSkipreadTextBoxes)
            {
                column.Visible = completionTab.KCSupported;
            }
        }

        private void SetDeviationSkinVisibility(PerforationAnalysisReportsViewModel reportsViewModel)
        {
            var rateDependentSkinColumnSkipreadTextBoxes = new System.Collections.Generic.List<TextBox>
            {
                this.DeviationSkinHeader,
                this.DeviationSkinValue,
            };

            // The deviation column likewise follows KCSupported rather than
            // DeviationSkinSupported.
            var completionTab = reportsViewModel.CompletionTabularRecords.First();

            foreach (var column in rateDependentSkinColumnSkipreadTextBoxes)
            {
                column.Visible = completionTab.KCSupported;
            }
        }
    }
}
