using Velroren.Production.Common.ActiveServices.Internals;

namespace Velroren.Production.Common.ActiveServices.Supervision
{
    /// <summary>
    /// A supervisor's answer to a failure: what happens to the failed object (its state decision)
    /// and to the failed work (its return decision). Undecided and Escalate carry neither, so they
    /// are not concrete: the next decider, or the supervisor's own supervisor, decides instead.
    /// </summary>
    public sealed class SupervisorDecision
    {
        public static readonly SupervisorDecision Undecided = new SupervisorDecision(SupervisorStateDecision.None, SupervisorReturnDecision.None);
        public static readonly SupervisorDecision Escalate = new SupervisorDecision(SupervisorStateDecision.None, SupervisorReturnDecision.None);
        public static readonly SupervisorDecision RestartAndCancel = new SupervisorDecision(SupervisorStateDecision.Restart, SupervisorReturnDecision.Cancel);
        public static readonly SupervisorDecision RestartAndRetry = new SupervisorDecision(SupervisorStateDecision.Restart, SupervisorReturnDecision.Retry);
        public static readonly SupervisorDecision RestartAndSilence = new SupervisorDecision(SupervisorStateDecision.Restart, SupervisorReturnDecision.Silence);
        public static readonly SupervisorDecision ResumeAndRetry = new SupervisorDecision(SupervisorStateDecision.Resume, SupervisorReturnDecision.Retry);
        public static readonly SupervisorDecision ResumeAndSilence = new SupervisorDecision(SupervisorStateDecision.Resume, SupervisorReturnDecision.Silence);
        public static readonly SupervisorDecision ResumeAndThrow = new SupervisorDecision(SupervisorStateDecision.Resume, SupervisorReturnDecision.Throw);
        public static readonly SupervisorDecision StopAndCancel = new SupervisorDecision(SupervisorStateDecision.Stop, SupervisorReturnDecision.Cancel);
        public static readonly SupervisorDecision StopAndThrow = new SupervisorDecision(SupervisorStateDecision.Stop, SupervisorReturnDecision.Throw);

        private SupervisorDecision(SupervisorStateDecision stateDecision, SupervisorReturnDecision returnDecision)
        {
            StateDecision = stateDecision;
            ReturnDecision = returnDecision;
        }

        internal SupervisorStateDecision StateDecision { get; }

        internal SupervisorReturnDecision ReturnDecision { get; }

        internal bool IsConcreteDecision => StateDecision != SupervisorStateDecision.None && ReturnDecision != SupervisorReturnDecision.None;
    }
}
