/*
 * Chooses the flow direction and the point where flow is taken for a branch in a well with two
 * concentric tubings, from the wellhead flow status and whether the inner tubing, outer tubing and
 * casing produce or inject. The overrides plug into the base updater and share its state.
 * DefinePrfPosition may mark the perforations as AboveOuter, and the setter methods read
 * PerfPosition, PerfsBelowTubing and PerforationFlowType to write DirectionType and
 * FlowingPosition. Only two flow statuses are handled. GetCasingAndTubingsHandler serves both the
 * update and CanHandlePerfBelowLongerBottom, so both agree on which casing-and-tubings
 * combinations are handled.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches;
using System;
using System.Linq;
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Helpers.Concentric;
using SystemPerformanceBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.DistPerfSegmentBranch;

internal class ConcentricBranchFlow : FlowDirectionUpdaterBase
{
    public ConcentricBranchFlow(SystemPerformanceBranch branch, WellBranches branches) : base(branch, branches)
    {
    }
    protected override void UpdateFlowDirectionProtected()
    {
        // Only MainAndSecondaryTubingOnly and CasingAndBothTubings do work, matching
        // IsFlowStatusSupported. Every other status, including None, throws
        // ArgumentOutOfRangeException.
        switch (Branches.FlowStatus)
        {
            case WellHead.FlowStatus.None:
                throw new ArgumentOutOfRangeException();
            case WellHead.FlowStatus.CasingOnly:
                throw new ArgumentOutOfRangeException();
            case WellHead.FlowStatus.MainTubingOnly:
                throw new ArgumentOutOfRangeException();
            case WellHead.FlowStatus.SecondaryTubingOnly:
                throw new ArgumentOutOfRangeException();
            case WellHead.FlowStatus.MainAndSecondaryTubingOnly:
                UpdateTubingsOnlyFlowDirection();
                break;
            case WellHead.FlowStatus.CasingAndMainTubingOnly:
                throw new ArgumentOutOfRangeException();
            case WellHead.FlowStatus.CasingAndSecondaryTubingOnly:
                throw new ArgumentOutOfRangeException();
            case WellHead.FlowStatus.CasingAndBothTubings:
                var result = GetCasingAndTubingsHandler();
                // bool.CompareTo(false) returns 1 for true and 0 for false, so this test passes
                // only when a handler was found. Without it, the (false, null) result would lead
                // to invoking a null delegate.
                if (0 < result.Item1.CompareTo(false))
                {
                    result.Item2.Invoke();
                }
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    protected override void DefinePrfPosition()
    {
        // Perforations count as AboveOuter when the top is almost less than the longer tubing's
        // bottom and the bottom is almost at or above it. For example, with the bottom at 2000,
        // TopPerf 1800 and BottomPerf 1950 give AboveOuter. A BottomPerf of 2050 leaves
        // PerfPosition as it was.
        var innerBottomDepth = TubingInfo.BottomLongerTubing;
        if (DataHelper.AlmostLessThan(TopPerf, innerBottomDepth) && DataHelper.AlmostLessThanOrEqualTo(BottomPerf, innerBottomDepth))
        {
            PerfPosition = PerfPositionTypes.AboveOuter;
        }
    }

    protected override bool IsFlowStatusSupported => Branches.FlowStatus == WellHead.FlowStatus.MainAndSecondaryTubingOnly || Branches.FlowStatus == WellHead.FlowStatus.CasingAndBothTubings;

    private void UpdateTubingsOnlyFlowDirection()
    {
        // Any inner or outer value other than Production or Injection falls through all cases, so
        // DirectionType and FlowingPosition stay unchanged.
        switch (this.InnerFlowType)
        {
            case FlowDirectionType.Production:
                switch (this.OuterFlowType)
                {
                    case FlowDirectionType.Production:
                        this.SetBothTubingsProduction();
                        break;
                    case FlowDirectionType.Injection:
                        this.SetInnerProductionOuterInjection();
                        break;
                }

                break;
            case FlowDirectionType.Injection:
                switch (this.OuterFlowType)
                {
                    case FlowDirectionType.Production:
                        this.SetInnerInjectionOuterProduction();
                        break;
                    case FlowDirectionType.Injection:
                        this.SetBothTubingsInjection();
                        break;
                }

                break;
        }
    }
    /// <summary>
    /// Same three-step rule as both-production and both-injection. AboveOuter flows from the
    /// perforations to the bottom, taken at the bottom. Otherwise, any perforation below the tubing
    /// reverses to bottom-to-perforation at the bottom. Otherwise flow goes from the perforations
    /// downward, taken at the top.
    /// </summary>
    private void SetInnerProductionOuterInjection()
    {
        // The AboveOuter check comes first, so PerfsBelowTubing is consulted only when
        // DefinePrfPosition did not mark the perforations above the outer bottom.
        if (this.PerfPosition == PerfPositionTypes.AboveOuter)
        {
            this.DirectionType = DirectionTypes.FromPerfToBottom;
            this.FlowingPosition = FlowingPositionTypes.Bottom;
        }
        else if (this.PerfsBelowTubing.Any())
        {
            this.DirectionType = DirectionTypes.FromBottomToPerf;
            this.FlowingPosition = FlowingPositionTypes.Bottom;
        }
        else
        {
            this.DirectionType = DirectionTypes.FromPerfToBottom;
            this.FlowingPosition = FlowingPositionTypes.Top;
        }
    }
    private void SetBothTubingsProduction()
    {
        if (this.PerfPosition == PerfPositionTypes.AboveOuter)
        {
            this.DirectionType = DirectionTypes.FromPerfToBottom;
            this.FlowingPosition = FlowingPositionTypes.Bottom;
        }
        else if (this.PerfsBelowTubing.Any())
        {
            this.DirectionType = DirectionTypes.FromBottomToPerf;
            this.FlowingPosition = FlowingPositionTypes.Bottom;
        }
        else
        {
            this.DirectionType = DirectionTypes.FromPerfToBottom;
            this.FlowingPosition = FlowingPositionTypes.Top;
        }
    }
    private void SetBothTubingsInjection()
    {
        if (this.PerfPosition == PerfPositionTypes.AboveOuter)
        {
            this.DirectionType = DirectionTypes.FromPerfToBottom;
            this.FlowingPosition = FlowingPositionTypes.Bottom;
        }
        else if (this.PerfsBelowTubing.Any())
        {
            this.DirectionType = DirectionTypes.FromBottomToPerf;
            this.FlowingPosition = FlowingPositionTypes.Bottom;
        }
        else
        {
            this.DirectionType = DirectionTypes.FromPerfToBottom;
            this.FlowingPosition = FlowingPositionTypes.Top;
        }
    }

    /// <summary>
    /// With casing and both tubings flowing, support depends only on whether the inner, outer and
    /// casing combination has an entry in GetCasingAndTubingsHandler. Other statuses defer to the
    /// base rule.
    /// </summary>
    protected override bool CanHandlePerfBelowLongerBottom()
    {
        if (Branches.FlowStatus == WellHead.FlowStatus.CasingAndBothTubings)
        {
            return GetCasingAndTubingsHandler().Item1;
        }
        return base.CanHandlePerfBelowLongerBottom();
    }
    /// <summary>
    /// Maps the inner, outer and casing flow types to a setter, returning true with it when found.
    /// Seven combinations have entries. For example, inner Production, outer Injection and casing
    /// Production has none and yields (false, null), so the update does nothing and
    /// CanHandlePerfBelowLongerBottom returns false.
    /// </summary>
    private (bool,Action) GetCasingAndTubingsHandler()
    {
        switch (this.InnerFlowType)
        {
            case FlowDirectionType.Production:
                switch (this.OuterFlowType)
                {
                    case FlowDirectionType.Production:
                        switch (this.CasingFlowType)
                        {
                            case FlowDirectionType.Production:
                                return (true, SetAllProduction);
                            case FlowDirectionType.Injection:
                                return (true, SetTubingsProductionCasingInjection);
                        }
                        break;
                    case FlowDirectionType.Injection:
                        switch (this.CasingFlowType)
                        {
                            case FlowDirectionType.Injection:
                                // With inner production and outer injection, only casing injection
                                // is accepted. Its handler changes nothing but still reports the
                                // case as handled.
                                return (true, KeepFlowDirection);
                        }
                        break;
                }
                break;
            case FlowDirectionType.Injection:
                switch (this.OuterFlowType)
                {
                    case FlowDirectionType.Production:
                        switch (this.CasingFlowType)
                        {
                            case FlowDirectionType.Production:
                                return (true, SetInnerInjectionOuterAndCasingProduction);
                            case FlowDirectionType.Injection:
                                return (true, SetInnerInjectionOuterProductionCasingInjection);
                        }
                        break;
                    case FlowDirectionType.Injection:
                        switch (this.CasingFlowType)
                        {
                            case FlowDirectionType.Production:
                                return (true, SetTubingsInjectionCasingProduction);
                            case FlowDirectionType.Injection:
                                return (true, SetAllInjection);
                        }
                        break;
                }
                break;
        }
        return (false, null);
    }
    /// <summary>
    /// Leaves DirectionType and FlowingPosition as they were. Returning it with true lets the
    /// inner-production, outer-injection, casing-injection case count as supported without changing
    /// the direction.
    /// </summary>
    private void KeepFlowDirection()
    {
    }
    /// <summary>
    /// Direction is perforation-to-bottom in both branches. Only the AboveOuter case lets the
    /// perforation flow type choose the position: injection takes flow at the bottom, and any other
    /// type at the top.
    /// </summary>
    private void SetInnerInjectionOuterProductionCasingInjection()
    {
        if (this.PerfPosition == PerfPositionTypes.AboveOuter)
        {
            this.DirectionType = DirectionTypes.FromPerfToBottom;
            this.FlowingPosition = ((this.PerforationFlowType == FlowDirectionType.Injection) ? FlowingPositionTypes.Bottom : FlowingPositionTypes.Top);
        }
        else
        {
            this.DirectionType = DirectionTypes.FromPerfToBottom;
            this.FlowingPosition = FlowingPositionTypes.Top;
        }
    }
    /// <summary>
    /// Unlike most setters, AboveOuter here flows bottom-to-perforation, with the position picked
    /// by the perforation flow type. The below-tubing and default branches follow the common rule.
    /// </summary>
    private void SetTubingsInjectionCasingProduction()
    {
        if (this.PerfPosition == PerfPositionTypes.AboveOuter)
        {
            this.DirectionType = DirectionTypes.FromBottomToPerf;
            this.FlowingPosition = ((this.PerforationFlowType == FlowDirectionType.Injection) ? FlowingPositionTypes.Bottom : FlowingPositionTypes.Top);
        }
        else if (this.PerfsBelowTubing.Any())
        {
            this.DirectionType = DirectionTypes.FromBottomToPerf;
            this.FlowingPosition = FlowingPositionTypes.Bottom;
        }
        else
        {
            this.DirectionType = DirectionTypes.FromPerfToBottom;
            this.FlowingPosition = FlowingPositionTypes.Top;
        }
    }
    /// <summary>
    /// For perforations below the tubing, the perforation flow type picks the branch. Production
    /// flows from the perforations down, taken at the top. Any other type reverses to
    /// bottom-to-perforation, taken at the bottom.
    /// </summary>
    private void SetAllProduction()
    {
        if (this.PerfPosition == PerfPositionTypes.AboveOuter)
        {
            this.DirectionType = DirectionTypes.FromPerfToBottom;
            this.FlowingPosition = ((this.PerforationFlowType == FlowDirectionType.Injection) ? FlowingPositionTypes.Bottom : FlowingPositionTypes.Top);
        }
        else if (this.PerfsBelowTubing.Any())
        {
            // Only an exact Production perforation type takes this branch. Every other value falls
            // to the reversed bottom-to-perforation case.
            if (this.PerforationFlowType == FlowDirectionType.Production)
            {
                this.DirectionType = DirectionTypes.FromPerfToBottom;
                this.FlowingPosition = FlowingPositionTypes.Top;
            }
            else
            {
                this.DirectionType = DirectionTypes.FromBottomToPerf;
                this.FlowingPosition = FlowingPositionTypes.Bottom;
            }
        }
        else
        {
            this.DirectionType = DirectionTypes.FromPerfToBottom;
            this.FlowingPosition = FlowingPositionTypes.Top;
        }
    }
    /// <summary>
    /// Like SetAllProduction, except a non-production perforation below the tubing keeps the top
    /// position even though the direction reverses. So in this setter every non-AboveOuter case
    /// ends at Top.
    /// </summary>
    private void SetTubingsProductionCasingInjection()
    {
        if (this.PerfPosition == PerfPositionTypes.AboveOuter)
        {
            this.FlowingPosition = ((this.PerforationFlowType == FlowDirectionType.Injection) ? FlowingPositionTypes.Bottom : FlowingPositionTypes.Top);
            this.DirectionType = DirectionTypes.FromPerfToBottom;
        }
        else if (this.PerfsBelowTubing.Any())
        {
            if (this.PerforationFlowType == FlowDirectionType.Production)
            {
                this.DirectionType = DirectionTypes.FromPerfToBottom;
                this.FlowingPosition = FlowingPositionTypes.Top;
            }
            else
            {
                this.DirectionType = DirectionTypes.FromBottomToPerf;
                this.FlowingPosition = FlowingPositionTypes.Top;
            }
        }
        else
        {
            this.DirectionType = DirectionTypes.FromPerfToBottom;
            this.FlowingPosition = FlowingPositionTypes.Top;
        }
    }
    /// <summary>
    /// AboveOuter follows the perforation type for position as in SetAllProduction. Perforations
    /// below the tubing always reverse to bottom-to-perforation at the bottom, whatever the
    /// perforation type.
    /// </summary>
    private void SetAllInjection()
    {
        if (this.PerfPosition == PerfPositionTypes.AboveOuter)
        {
            this.DirectionType = DirectionTypes.FromPerfToBottom;
            this.FlowingPosition = ((this.PerforationFlowType == FlowDirectionType.Injection) ? FlowingPositionTypes.Bottom : FlowingPositionTypes.Top);
        }
        else if (this.PerfsBelowTubing.Any())
        {
            this.DirectionType = DirectionTypes.FromBottomToPerf;
            this.FlowingPosition = FlowingPositionTypes.Bottom;
        }
        else
        {
            this.DirectionType = DirectionTypes.FromPerfToBottom;
            this.FlowingPosition = FlowingPositionTypes.Top;
        }
    }
    /// <summary>
    /// Ignores PerfPosition and the perforations entirely. With only the tubings flowing, inner
    /// injection and outer production always give perforation-to-bottom flow taken at the top.
    /// </summary>
    private void SetInnerInjectionOuterProduction()
    {
        this.DirectionType = DirectionTypes.FromPerfToBottom;
        this.FlowingPosition = FlowingPositionTypes.Top;
    }
    /// <summary>
    /// AboveOuter flows bottom-to-perforation, with injection perforations taken at the bottom and
    /// any other type at the top. Every other position, including perforations below the tubing,
    /// gets perforation-to-bottom at the top.
    /// </summary>
    private void SetInnerInjectionOuterAndCasingProduction()
    {
        if (this.PerfPosition == PerfPositionTypes.AboveOuter)
        {
            this.DirectionType = DirectionTypes.FromBottomToPerf;
            this.FlowingPosition = ((this.PerforationFlowType == FlowDirectionType.Injection) ? FlowingPositionTypes.Bottom : FlowingPositionTypes.Top);
        }
        else
        {
            this.DirectionType = DirectionTypes.FromPerfToBottom;
            this.FlowingPosition = FlowingPositionTypes.Top;
        }
    }
}
