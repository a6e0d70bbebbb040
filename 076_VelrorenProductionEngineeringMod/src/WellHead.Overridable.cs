// Written for the build: WellHead implements the overridable flow-correlation, heat-transfer and
// corrosion interfaces, whose members it does not declare. They are written as Flowline has them,
// with the well's model in place of the flowline network's model: an active override is used,
// else the model's default. DefaultBorehole, which the well's code and validators read, is the
// well's main borehole: the first that is not a sidetrack (WellHead.3 reads Boreholes[0] so).
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

    public partial class WellHead
    {
        public Borehole DefaultBorehole
        {
            get { return Boreholes.FirstOrDefault(borehole => !borehole.IsSidetrack); }
        }

        public HeatTransferOptions ActiveHeatTransferOptions
        {
            get
            {
                if ((this.OverrideTransferOptions != null && this.OverrideTransferOptions.IsActive) || this.Model == null)
                {
                    return this.OverrideTransferOptions;
                }

                return this.Model.DefaultHeatTransferOptions;
            }
        }

        public HeatTransferOptions DefaultHeatTransferOptions
        {
            get { return this.Model.DefaultHeatTransferOptions; }
        }

        public bool UseDefaultHeatTransfer
        {
            get
            {
                return !(this.OverrideTransferOptions != null && this.OverrideTransferOptions.IsActive);
            }

            set
            {
                if (this.OverrideTransferOptions != null)
                {
                    var transaction = HostingUtil.WriteAccess(this, true);
                    transaction.Lock(this.OverrideTransferOptions);
                }

                if (value)
                {
                    if (this.OverrideTransferOptions != null)
                    {
                        this.OverrideTransferOptions.IsActive = false;
                    }
                }
                else
                {
                    if (this.OverrideTransferOptions == null)
                    {
                        this.OverrideTransferOptions = Infrastructure.Toolkit.Common.FacadeAccessor.CreateVersion<HeatTransferOptions>(this.Model.DefaultHeatTransferOptions, Guid.NewGuid().ToString());
                    }

                    this.OverrideTransferOptions.IsActive = true;
                }
            }
        }

        public FlowCorrelation DefaultFlowCorrelation
        {
            get { return this.Model.DefaultFlowCorrelation; }
        }

        public bool UseDefaultCorrelation
        {
            get
            {
                return !(this.OverrideCorrelation != null && this.OverrideCorrelation.IsActive);
            }

            set
            {
                if (this.OverrideCorrelation != null)
                {
                    var transaction = HostingUtil.WriteAccess(this, true);
                    transaction.Lock(this.OverrideCorrelation);
                }

                if (value)
                {
                    if (this.OverrideCorrelation != null)
                    {
                        this.OverrideCorrelation.IsActive = false;
                    }
                }
                else
                {
                    if (this.OverrideCorrelation == null)
                    {
                        this.OverrideCorrelation = Infrastructure.Toolkit.Common.FacadeAccessor.CreateVersion<FlowCorrelation>(this.Model.DefaultFlowCorrelation, Guid.NewGuid().ToString());
                    }

                    this.OverrideCorrelation.IsActive = true;
                }
            }
        }

        public DeWaardCorrosionModel ActiveDeWaardCorrosionModel
        {
            get
            {
                if (this.OverrideDeWaardCorrosionModel != null && this.OverrideCorrosion || this.Model == null)
                {
                    return this.OverrideDeWaardCorrosionModel;
                }

                return this.Model.DefaultDeWaardCorrosionModel;
            }
        }

        public TpaCorrosionModel ActiveTpaCorrosionModel
        {
            get
            {
                if (this.OverrideTpaCorrosionModel != null && this.OverrideCorrosion || this.Model == null)
                {
                    return this.OverrideTpaCorrosionModel;
                }

                return this.Model.DefaultTpaCorrosionModel;
            }
        }
    }
}
