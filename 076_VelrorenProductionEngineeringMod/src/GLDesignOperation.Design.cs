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

    public partial class GLDesignOperation
    {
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
