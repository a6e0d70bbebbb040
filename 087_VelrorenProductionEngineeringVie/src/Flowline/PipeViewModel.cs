/*
 * Presents a pipe's geometry to the UI by passing each diameter, thickness, roughness and flow
 * flag through to the wrapped Pipe model, and creates a child view model for its heat transfer
 * data. The numeric setters skip values almost equal to the current ones, write through SetValue
 * by model property name, and then raise notifications for the edited property plus the related
 * dimensions, so the bound fields read the model again together. Both diameter entry options read
 * and write the model's single EnterOD flag.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Flowline
{
    /// <summary>
    /// Pipe view model.
    /// </summary>
    public class PipeViewModel : DomainObjectPropertyBagViewModel<Pipe>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PipeViewModel"/> class.
        /// </summary>
        /// <param name="pipe">pipe model.</param>
        public PipeViewModel(Pipe pipe)
            : base(pipe)
        {
            // The heat transfer view model wraps the pipe's HeatTransfer object and is passed to
            // RegisterContent.
            this.PipeHeatTransferViewModel = RegisterContent(new PipeHeatTransferViewModel(this.DataSource.HeatTransfer));
        }

        /// <summary>
        /// Gets or sets the display unit measurement for outer diameter
        /// </summary>
        public OuterDiameterOptions EnterOuterDiameter
        {
            get
            {
                // EnterOD true maps to OuterDiameter; false maps to InnerDiameter.
                return this.DataSource.EnterOD ? OuterDiameterOptions.OuterDiameter : OuterDiameterOptions.InnerDiameter;
            }

            set
            {
                // Only the OuterDiameter option stores true; any other option stores false. Unlike
                // the numeric setters, this one writes even when the value is unchanged.
                this.SetValue(GetPropertyName(() => this.DataSource.EnterOD), value == OuterDiameterOptions.OuterDiameter);
                this.OnPropertyChanged(() => this.EnterOuterDiameter);
            }
        }

        /// <summary>
        /// Gets or sets the display option to (outer) pipe of pipe in-pipe.
        /// </summary>
        public OuterPipeOutsideDiameterOptions EnterOuterPipeOutsideDiameter
        {
            get
            {
                // Reads the same EnterOD flag as EnterOuterDiameter, so both options always show
                // the same choice for a given pipe.
                return this.DataSource.EnterOD ? OuterPipeOutsideDiameterOptions.OuterDiameter : OuterPipeOutsideDiameterOptions.InnerDiameter;
            }

            set
            {
                // Writes the shared EnterOD flag, so EnterOuterDiameter reads the new choice as
                // well.
                this.SetValue(GetPropertyName(() => this.DataSource.EnterOD), value == OuterPipeOutsideDiameterOptions.OuterDiameter);
                this.OnPropertyChanged(() => this.EnterOuterPipeOutsideDiameter);
            }
        }

        /// <summary>
        /// Gets or sets PipeHeatTransferViewModel
        /// </summary>
        public PipeHeatTransferViewModel PipeHeatTransferViewModel { get; set; }

        /// <summary>
        /// Gets or sets outer diameter.
        /// </summary>
        [UnitMeasurement("Inside_Diameter")]
        public double OuterDiameter
        {
            get
            {
                return this.DataSource.OuterDiameter;
            }

            set
            {
                // Notifications for InnerDiameter and WallThickness are raised along with
                // OuterDiameter, so their bound fields read the model again after the outer
                // diameter changes.
                if (!DataHelper.AlmostEqual(value, this.OuterDiameter))
                {
                    this.SetValue(GetPropertyName(() => DataSource.OuterDiameter), value);
                    this.OnPropertyChanged(() => this.InnerDiameter);
                    this.OnPropertyChanged(() => this.WallThickness);
                    this.OnPropertyChanged(() => this.OuterDiameter);
                }
            }
        }

        /// <summary>
        /// Gets or sets inner diameter.
        /// </summary>
        public double InnerDiameter
        {
            get
            {
                return this.DataSource.InnerDiameter;
            }

            set
            {
                // Raises OuterDiameter again so its field reads the model; WallThickness is not
                // raised again here.
                if (!DataHelper.AlmostEqual(value, this.InnerDiameter))
                {
                    this.SetValue(GetPropertyName(() => DataSource.InnerDiameter), value);
                    this.OnPropertyChanged(() => this.InnerDiameter);
                    this.OnPropertyChanged(() => this.OuterDiameter);
                }
            }
        }

        /// <summary>
        /// Gets or sets tube wall thickness.
        /// </summary>
        [UnitMeasurement("Tube_Wall_Thickness")]
        public double WallThickness
        {
            get
            {
                return this.DataSource.WallThickness;
            }

            set
            {
                // A wall thickness edit also raises OuterDiameter again, which pairs with the
                // OuterDiameter setter that raises WallThickness.
                if (!DataHelper.AlmostEqual(value, this.WallThickness))
                {
                    this.SetValue(GetPropertyName(() => DataSource.WallThickness), value);
                    this.OnPropertyChanged(() => this.WallThickness);
                    this.OnPropertyChanged(() => this.OuterDiameter);
                }
            }
        }

        /// <summary>
        /// Gets or sets the (inner) pipe diameter.
        /// </summary>
        public double InnerPipeOutsideDiameter
        {
            get
            {
                return this.DataSource.InnerPipeOutsideDiameter;
            }

            set
            {
                // The outer pipe's inside diameter is raised again along with the inner pipe's
                // outside diameter.
                if (!DataHelper.AlmostEqual(value, this.InnerPipeOutsideDiameter))
                {
                    this.SetValue(GetPropertyName(() => DataSource.InnerPipeOutsideDiameter), value);
                    this.OnPropertyChanged(() => this.InnerPipeOutsideDiameter);
                    this.OnPropertyChanged(() => this.OuterPipeInsideDiameter);
                }
            }
        }

        /// <summary>
        /// Gets or sets the outer (pipe) pipe inside diameter.
        /// </summary>
        public double OuterPipeInsideDiameter
        {
            get
            {
                return this.DataSource.OuterPipeInsideDiameter;
            }

            set
            {
                // Raises OuterPipeOutsideDiameter again along with the edited value.
                if (!DataHelper.AlmostEqual(value, this.OuterPipeInsideDiameter))
                {
                    this.SetValue(GetPropertyName(() => DataSource.OuterPipeInsideDiameter), value);
                    this.OnPropertyChanged(() => this.OuterPipeInsideDiameter);
                    this.OnPropertyChanged(() => this.OuterPipeOutsideDiameter);
                }
            }
        }

        /// <summary>
        /// Gets or sets the outer (pipe) pipe outside diameter.
        /// </summary>
        public double OuterPipeOutsideDiameter
        {
            get
            {
                return this.DataSource.OuterPipeOutsideDiameter;
            }

            set
            {
                // Works like OuterDiameter, but for the outer pipe: its inside diameter and wall
                // thickness are raised again before the edited value.
                if (!DataHelper.AlmostEqual(value, this.OuterPipeOutsideDiameter))
                {
                    this.SetValue(GetPropertyName(() => DataSource.OuterPipeOutsideDiameter), value);
                    this.OnPropertyChanged(() => this.OuterPipeInsideDiameter);
                    this.OnPropertyChanged(() => this.OuterPipeWallThickness);
                    this.OnPropertyChanged(() => this.OuterPipeOutsideDiameter);
                }
            }
        }

        /// <summary>
        /// Gets or sets the outer (pipe) pipe wall thickness.
        /// </summary>
        public double OuterPipeWallThickness
        {
            get
            {
                return this.DataSource.OuterPipeWallThickness;
            }

            set
            {
                // Raises OuterPipeOutsideDiameter again with the edited thickness, matching the
                // single-pipe WallThickness setter.
                if (!DataHelper.AlmostEqual(value, this.OuterPipeWallThickness))
                {
                    this.SetValue(GetPropertyName(() => DataSource.OuterPipeWallThickness), value);
                    this.OnPropertyChanged(() => this.OuterPipeWallThickness);
                    this.OnPropertyChanged(() => this.OuterPipeOutsideDiameter);
                }
            }
        }

        /// <summary>
        /// Gets or sets roughness.
        /// </summary>
        public double Roughness
        {
            get
            {
                return this.DataSource.Roughness;
            }

            set
            {
                // Only roughness itself is raised again; no other dimension is tied to it here.
                if (!DataHelper.AlmostEqual(value, this.Roughness))
                {
                    this.SetValue(GetPropertyName(() => DataSource.Roughness), value);
                    this.OnPropertyChanged(() => this.Roughness);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether AnnulusFlow
        /// </summary>
        public bool AnnulusFlow
        {
            get
            {
                return this.DataSource.AnnulusFlow;
            }

            set
            {
                // The flag is written and raised on every set, with no equality check.
                this.SetValue(GetPropertyName(() => DataSource.AnnulusFlow), value);
                this.OnPropertyChanged(() => this.AnnulusFlow);
            }
        }
    }
}
