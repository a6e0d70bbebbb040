using System.Reactive.Linq;

namespace PipesimCSLink
{
    /// <summary>
    /// A struct, so it is copied when passed to the engine calls that take it; changes made to a
    /// copy never reach the caller.
    /// </summary>
    public struct PsCompletionData
    {
        public ControlSystem controlSystem;

        public FlowControlValveShutInModes type;

        public double choke_beta;

        public double choke_cd;

        public choke_results_type autoChokeResults;

        public bool gasLift;
        public gaslift_choke_results_type gasLiftResults;

        // The controller parameter contains limited support for multi-signal strategy
        // "_limited" is added to the controller name to keep backward compatibility
        // The current FMD controller only supports one signal.
        // This multi-signal interface being exposed in PsCompletionData is to allow inclusion of other user defined algorithm controllers to the e300 model.
        public double controller1_converter;
    }
}
