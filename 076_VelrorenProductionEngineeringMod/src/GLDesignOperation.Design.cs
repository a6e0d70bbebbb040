// Written for the build: the members of the gas lift design operation that its service, writers and
// validator use and that the facade written from its interfaces lacks. The well is the operation's
// context, as in the dip and response operations; the valve installer is the run-time object that the
// redesign view hands in, and what a redesign overrides is read from its redesign type; the choices of
// the operating valve follow the design method as the design report shows them (a PPO design chooses
// the operating valve type, the IPO designs offer an orifice at the operating valve location).
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;

    public partial class GLDesignOperation : Extension.IDipOperation
    {
        /// <summary>The valve catalog the design draws on, as the dip and response operations hold it; the design task hands it in.</summary>
        public IGasliftValveProvider GasliftValveProvider { get; set; }

        /// <summary>
        /// The injection gas's specific gravity for the design: the operation's gas specific gravity
        /// where the well gives its gas lift gas by specific gravity in a black oil model, as the
        /// response operation reads it; NaN otherwise.
        /// </summary>
        public double SG
        {
            get
            {
                bool isBlackOil = WellHead.GasLiftInputOption == GasLiftInputOption.UseGasSpecificGravity
                                  && WellHead.Network.Model.FluidType == FluidMode.fluidBlackOil;
                return isBlackOil ? GasSpecificGravity : double.NaN;
            }
        }

        /// <summary>
        /// The request of the engine's gas lift design service. Nothing in the model gives how the
        /// design's settings map onto the service's design request (its design, valve, spacing,
        /// temperature and transfer kinds), so the request is not made here.
        /// </summary>
        public global::Velroren.Production.EngineService.Simulation.GasLiftDesignRequestMessage GenerateGasliftDesignRequestMessage()
        {
            throw new global::System.NotSupportedException("The gas lift design request of the engine service is not available in this model.");
        }

        public WellHead WellHead
        {
            get { return Context as WellHead; }
        }

        public double WellheadDepth
        {
            get { return WellHead.WellheadDepth; }
        }

        /// <summary>The installer of the valves of a redesign; null for a new design.</summary>
        public IGasliftValveInstaller GasliftValveInstaller { get; set; }

        public bool IsRedesign
        {
            get { return GasliftValveInstaller != null; }
        }

        public IEnumerable<IGasliftValve> DesignValves
        {
            get { return GasliftValveInstaller != null ? GasliftValveInstaller.DesignValves : Enumerable.Empty<IGasliftValve>(); }
        }

        public bool OverrideDepth
        {
            get { return RedesignTypeIsOneOf(RedesignEnumType.DepthOnly, RedesignEnumType.DepthAndTemperature, RedesignEnumType.DepthAndTemperatureAndValve, RedesignEnumType.DepthAndValve); }
        }

        public bool OverrideTemperature
        {
            get { return RedesignTypeIsOneOf(RedesignEnumType.DepthAndTemperature, RedesignEnumType.DepthAndTemperatureAndValve); }
        }

        public bool OverrideValve
        {
            get { return RedesignTypeIsOneOf(RedesignEnumType.DepthAndTemperatureAndValve, RedesignEnumType.DepthAndValve, RedesignEnumType.ValveOnly); }
        }

        public bool CanChooseOperatingValveType
        {
            get { return DesignMethodType == DesignMethodType.PpoDesign; }
        }

        public bool CanUseOrificeAsOperatingValve
        {
            get { return !CanChooseOperatingValveType; }
        }

        /// <summary>The operating valve is a valve, not an orifice, so its Ptro may be adjusted.</summary>
        public bool CanUseAdjustedOpValve
        {
            get { return CanChooseOperatingValveType ? OperatingValvesType != OperatingValvesType.Orifice : !OrificeAtOpValveLoc; }
        }

        /// <summary>The operating valve is an orifice, whose discharge coefficient may be overridden.</summary>
        public bool CanShowOperatingValveCD
        {
            get { return CanChooseOperatingValveType ? OperatingValvesType == OperatingValvesType.Orifice : OrificeAtOpValveLoc; }
        }

        public bool CanOverrideDischarge
        {
            get { return CanShowOperatingValveCD && OverrideOrificeCd; }
        }

        /// <summary>The transfer gradient is the PPO design's safety factor, as the design report shows it.</summary>
        public bool CanUseTranferGradient
        {
            get { return DesignMethodType == DesignMethodType.PpoDesign; }
        }

        /// <summary>The transfer factor is the IPO designs' safety factor, the PPO design having the transfer gradient.</summary>
        public bool CanUseTranferFactor
        {
            get { return !CanUseTranferGradient; }
        }

        /// <summary>
        /// The engine's design request always carries the test rack temperature and the nitrogen
        /// correction, and nothing in the model narrows when a design uses them, so they are shown.
        /// </summary>
        public bool CanShowTestRackTemp
        {
            get { return true; }
        }

        /// <summary>The label of the operating valve's series: the series of the operating valve's type.</summary>
        public string OperatingValveLabel
        {
            get
            {
                var type = CanChooseOperatingValveType ? OperatingValvesType : (OrificeAtOpValveLoc ? OperatingValvesType.Orifice : OperatingValvesType.IPO);
                switch (type)
                {
                    case OperatingValvesType.Orifice:
                        return Properties.CoreStrings.Series_OrificeLabel;
                    case OperatingValvesType.IPO:
                        return Properties.CoreStrings.Series_IPOLabel;
                    default:
                        return Properties.CoreStrings.Series_PPOLabel;
                }
            }
        }

        public WellHead AssignTemporaryWell(out bool changeBranchEnd)
        {
            return GasliftOperationExtension.AssignTemporaryWell(this, out changeBranchEnd);
        }

        public void RestoreOriginalWell(Equipment currentWell, bool changeBranchEnd, WellHead temporaryWell)
        {
            GasliftOperationExtension.RestoreOriginalWell(this, currentWell, changeBranchEnd, temporaryWell);
        }

        public void WriteTempPstFile(string currentWorkingDirectory, string input)
        {
            GasliftOperationExtension.WriteTempPstFile(this, currentWorkingDirectory, input);
        }

        private bool RedesignTypeIsOneOf(params RedesignEnumType[] types)
        {
            return GasliftValveInstaller != null && types.Contains(GasliftValveInstaller.RedesignType);
        }
    }
}
