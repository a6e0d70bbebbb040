/*
 * Sets the flow direction, and in some cases the flowing position, for one branch of a concentric
 * well in five wellhead flow statuses. UpdateFlowDirectionProtected chooses a route from the
 * branch collection's FlowStatus, then from the inner, outer and casing flow types. Each route
 * ends in a private setter that writes the DirectionType and FlowingPosition inherited from
 * FlowDirectionUpdaterBase. Most setters test in the same order: perforation below the longer
 * tubing, then whether the perforation node is the last split in the short-long range, then a
 * fallback. CanHandlePerfBelowLongerBottom and IsFlowStatusSupported reuse these tests to report
 * which cases this class covers.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Helpers.Concentric {
    using FlowPathBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.DistPerfSegmentBranch;
  using System.Linq;
  using Extension.FlowPathNodes;
  using Branches;
  using PVTToolboxWrapper;

  /// <summary>
  ///   Update the flow direction for either single branch of well casing and tubings in following flow statuses
  ///   <ul>
  ///     <li><see cref="WellHead.FlowStatus.CasingAndBothTubings" /></li>
  ///     <li><see cref="WellHead.FlowStatus.CasingAndMainTubingOnly" /></li>
  ///     <li><see cref="WellHead.FlowStatus.MainAndSecondaryTubingOnly" /></li>
  ///     <li><see cref="WellHead.FlowStatus.CasingAndSecondaryTubingOnly" /></li>
  ///     <li><see cref="WellHead.FlowStatus.SecondaryTubingOnly" /> with no main flow</li>
  ///   </ul>
  ///   This class has methods to handle updating the flow direction for and perforation boundary conditions in concentric
  ///   wells.
  /// </summary>
  internal class ConcentricFlowDirectionUpdater : FlowDirectionUpdaterBase {
    /// <summary>
    ///   Initializes a new instance of the <see cref="ConcentricFlowDirectionUpdater" /> class.
    /// </summary>
    /// <param name="branch">The branch.</param>
    /// <param name="branches">The branches.</param>
    public ConcentricFlowDirectionUpdater (FlowPathBranch branch, FlowPathBranches branches) : base (
      branch, branches) { }

    /// <summary>
    /// Routes on FlowStatus; a status outside the five listed cases falls through the switch and
    /// leaves DirectionType and FlowingPosition as they were.
    /// </summary>
    protected override void UpdateFlowDirectionProtected () {
      switch (this.Branches.FlowStatus) {
      case WellHead.FlowStatus.CasingAndBothTubings: {
        var handler = HandleCasingProdCasingOuterInjInnerFlow ();
        // When Handling is false, the selector has already set the direction itself (production in
        // inner, outer and casing), so there is no action to run.
        if (handler.Handling) {
          handler.Pseudo ();
        }

        break;
      }

      case WellHead.FlowStatus.CasingAndMainTubingOnly:
        HandleCasingAndTubingFlow ();
        break;
      // This status is routed by the outer tubing's flow type with the casing's, not by the inner
      // tubing's.
      case WellHead.FlowStatus.CasingAndSecondaryTubingOnly:
        HandleMainAndCasingFlow ();
        break;

      case WellHead.FlowStatus.MainAndSecondaryTubingOnly:
        HandleSecondaryAndMainFlow ();
        break;
      case WellHead.FlowStatus.SecondaryTubingOnly:
        HandleSecondaryOnlyFlow ();
        break;
      }
    }

    /// <summary>
    /// For CasingAndBothTubings the answer is the selector's Handling flag, which is false only
    /// when inner, outer and casing all produce; evaluating it for that combination also sets the
    /// direction as a side effect. With casing and main tubing, inner production is covered here,
    /// and every other case defers to the base.
    /// </summary>
    protected override bool CanHandlePerfBelowLongerBottom () {
      if (this.Branches.FlowStatus == WellHead.FlowStatus.CasingAndBothTubings) {
        return HandleCasingProdCasingOuterInjInnerFlow ().Handling;
      }

      if (this.Branches.FlowStatus == WellHead.FlowStatus.CasingAndMainTubingOnly &&
          InnerFlowType == FlowDirectionType.Production) {
        return true;
      }

      return base.CanHandlePerfBelowLongerBottom ();
    }


    /// <summary>
    /// Because &amp;&amp; binds tighter than ||, only the last term depends on WellHasMainFlow:
    /// SecondaryTubingOnly counts only without main flow, while the other four statuses are always
    /// supported.
    /// </summary>
    protected override bool IsFlowStatusSupported =>
      this.Branches.FlowStatus == WellHead.FlowStatus.CasingAndBothTubings ||
      this.Branches.FlowStatus == WellHead.FlowStatus.CasingAndMainTubingOnly ||
      this.Branches.FlowStatus == WellHead.FlowStatus.MainAndSecondaryTubingOnly ||
      this.Branches.FlowStatus == WellHead.FlowStatus.CasingAndSecondaryTubingOnly ||
      this.Branches.FlowStatus == WellHead.FlowStatus.SecondaryTubingOnly && !this.Branches.WellHasMainFlow;

    /// <summary>
    /// Maps the inner, outer and casing flow types to one of eight direction setters and returns it
    /// unrun with Handling true, so the caller decides when to apply it. The all-production case is
    /// applied at once and returns Handling false with no action.
    /// </summary>
    private (bool Handling, System.Action Pseudo) HandleCasingProdCasingOuterInjInnerFlow () {
      switch (InnerFlowType) {
      case FlowDirectionType.Production when OuterFlowType == FlowDirectionType.Injection &&
                                             CasingFlowType == FlowDirectionType.Injection: {
        return (true, SetDirectionProductionOuterProdCasingInjInnerFlow);
      }

      case FlowDirectionType.Production when OuterFlowType == FlowDirectionType.Injection &&
                                             CasingFlowType == FlowDirectionType.Production: {
        return (true, SetDirectionProductionOuterProdCasingNoFlowInnerFlow);
      }

      case FlowDirectionType.Production when OuterFlowType == FlowDirectionType.Production &&
                                             CasingFlowType == FlowDirectionType.Injection: {
        return (true, SetDirectionProductionOuterNoFlowCasingInjInnerFlow);
      }

      case FlowDirectionType.Production when OuterFlowType == FlowDirectionType.Production &&
                                             CasingFlowType == FlowDirectionType.Production: {
        SetDirectionProductionOuterNoFlowCasingProdInnerFlow ();
        return (false, null);
      }

      case FlowDirectionType.Injection when OuterFlowType == FlowDirectionType.Injection &&
                                            CasingFlowType == FlowDirectionType.Injection: {
        return (true, SetDirectionInjectionOuterProdCasingInjInnerFlow);
      }

      case FlowDirectionType.Injection when OuterFlowType == FlowDirectionType.Injection &&
                                            CasingFlowType == FlowDirectionType.Production: {
        return (true, SetDirectionInjectionOuterProdCasingNoFlowInnerFlow);
      }

      case FlowDirectionType.Injection when OuterFlowType == FlowDirectionType.Production &&
                                            CasingFlowType == FlowDirectionType.Injection: {
        return (true, SetDirectionInjectionOuterNoFlowCasingInjInnerFlow);
      }

      case FlowDirectionType.Injection when OuterFlowType == FlowDirectionType.Production &&
                                            CasingFlowType == FlowDirectionType.Production: {
        return (true, SetDirectionInjectionOuterNoFlowCasingProdInnerFlow);
      }
      }

      // Reached only when one of the three flow types is neither Production nor Injection; the
      // result then carries Handling true and a null action.
      return (true, null);
    }

    /// <summary>
    /// Three of the four inner and casing combinations end in HandleCasingInjInjInnerFlow through
    /// forwarding methods; only production in both reaches HandleCasingProdInnerFlow.
    /// </summary>
    private void HandleCasingAndTubingFlow () {
      switch (InnerFlowType) {
      case FlowDirectionType.Production when CasingFlowType == FlowDirectionType.Injection: {
        HandleCasingInjInnerFlow ();
        return;
      }

      case FlowDirectionType.Production when CasingFlowType == FlowDirectionType.Production: {
        HandleCasingProdInnerFlow ();
        return;
      }

      case FlowDirectionType.Injection when CasingFlowType == FlowDirectionType.Production: {
        HandleCasingProdInjInnerFlow ();
        return;
      }

      case FlowDirectionType.Injection when CasingFlowType == FlowDirectionType.Injection: {
        HandleCasingInjInjInnerFlow ();
        return;
      }
      }

      // Reached only when the inner or casing flow type is neither Production nor Injection.
      throw new InvalidArgumentException (Resources.InvalidArguments);
    }

    /// <summary>
    /// Same shape as HandleCasingAndTubingFlow but keyed on the outer tubing: only outer and casing
    /// production reaches HandleCasingProdOuterFlow; the other three end in
    /// HandleCasingInjInjOuterFlow.
    /// </summary>
    private void HandleMainAndCasingFlow () {
      switch (OuterFlowType) {
      case FlowDirectionType.Production when CasingFlowType == FlowDirectionType.Injection: {
        HandleCasingInjOuterFlow ();
        return;
      }

      case FlowDirectionType.Production when CasingFlowType == FlowDirectionType.Production: {
        HandleCasingProdOuterFlow ();
        return;
      }

      case FlowDirectionType.Injection when CasingFlowType == FlowDirectionType.Production: {
        HandleCasingProdInjOuterFlow ();
        return;
      }

      case FlowDirectionType.Injection when CasingFlowType == FlowDirectionType.Injection: {
        HandleCasingInjInjOuterFlow ();
        return;
      }
      }

      throw new InvalidArgumentException (Resources.InvalidArguments);
    }

    /// <summary>
    /// Outer production uses the no-inner-flow setter, while outer injection shares the setter used
    /// for casing and outer injection.
    /// </summary>
    private void HandleSecondaryOnlyFlow () {
      switch (OuterFlowType) {
      case FlowDirectionType.Production:
        HandleOuterProdInnerNoFlow ();
        return;
      case FlowDirectionType.Injection:
        HandleCasingInjInjOuterFlow ();
        return;
      }

      throw new InvalidArgumentException (Resources.InvalidArguments);
    }

    /// <summary>
    /// Keyed on inner and outer tubing flow types; only production in both reaches
    /// HandleCasingProdInnerOuterFlow, the other three end in HandleCasingInjInjInnerOuterFlow.
    /// </summary>
    private void HandleSecondaryAndMainFlow () {
      switch (InnerFlowType) {
      case FlowDirectionType.Production when OuterFlowType == FlowDirectionType.Injection: {
        HandleCasingInjInnerOuterFlow ();
        return;
      }

      case FlowDirectionType.Production when OuterFlowType == FlowDirectionType.Production: {
        HandleCasingProdInnerOuterFlow ();
        return;
      }

      case FlowDirectionType.Injection when OuterFlowType == FlowDirectionType.Production: {
        HandleCasingProdInjInnerOuterFlow ();
        return;
      }

      case FlowDirectionType.Injection when OuterFlowType == FlowDirectionType.Injection: {
        HandleCasingInjInjInnerOuterFlow ();
        return;
      }
      }

      throw new InvalidArgumentException (Resources.InvalidArguments);
    }

    /// <summary>
    /// These forwarding methods give each flow combination its own name but share one body, so a
    /// change to the shared handler changes every route that forwards to it.
    /// </summary>
    private void HandleCasingProdInjInnerOuterFlow () {
      HandleCasingInjInjInnerOuterFlow ();
    }

    private void HandleCasingInjInnerOuterFlow () {
      HandleCasingInjInjInnerOuterFlow ();
    }

    /// <summary>
    /// Example: with the perforation above the longer tubing and the last split in range, an outer
    /// tubing bottom junction gives FromPerfToBottom when any perforation lies below the tubing and
    /// FromBottomToPerf when none does; an inner junction reverses both.
    /// </summary>
    private void HandleOuterProdInnerNoFlow () {
      if (PerfPosition == PerfPositionTypes.BelowLongerTubing) {
        DirectionType = DirectionTypes.FromPerfToBottom;
        return;
      }

      if (CheckLastSplitInLongShortFlowPath ()) {
        if (this.Branch.TubingBottomJunctionNode.IsOuterTubingBottomNode) {
          DirectionType = PerfsBelowTubing.Any () ? DirectionTypes.FromPerfToBottom : DirectionTypes.FromBottomToPerf;
        } else {
          DirectionType = PerfsBelowTubing.Any () ? DirectionTypes.FromBottomToPerf : DirectionTypes.FromPerfToBottom;
        }

        return;
      }

      DirectionType = DirectionTypes.FromBottomToPerf;
    }

    private void HandleCasingProdInjOuterFlow () {
      HandleCasingInjInjOuterFlow ();
    }

    /// <summary>
    /// Below the longer tubing the flow runs from bottom to perforation; at the last split, an
    /// inner tubing bottom junction also pins the flowing position to Bottom.
    /// </summary>
    private void HandleCasingInjInjInnerOuterFlow () {
      if (PerfPosition == PerfPositionTypes.BelowLongerTubing) {
        DirectionType = DirectionTypes.FromBottomToPerf;
        return;
      }

      if (CheckLastSplitInLongShortFlowPath ()) {
        if (this.Branch.TubingBottomJunctionNode.IsOuterTubingBottomNode) {
          DirectionType = PerfsBelowTubing.Any () ? DirectionTypes.FromPerfToBottom : DirectionTypes.FromBottomToPerf;
        } else {
          DirectionType = DirectionTypes.FromBottomToPerf;
          FlowingPosition = FlowingPositionTypes.Bottom;
        }

        return;
      }

      DirectionType = DirectionTypes.FromBottomToPerf;
    }

    /// <summary>
    /// Production in both tubings: the perforation's own flow type, or its boundary condition,
    /// decides the direction rather than the junction type.
    /// </summary>
    private void HandleCasingProdInnerOuterFlow () {
      if (PerfPosition == PerfPositionTypes.BelowLongerTubing) {
        DirectionType = DirectionTypes.FromPerfToBottom;
        // A split perforation node keeps FromPerfToBottom; otherwise the boundary condition
        // fetched from the branch collection replaces it, with Production keeping FromPerfToBottom
        // and anything else giving FromBottomToPerf.
        if (PerforationNode.IsSplit) {
          return;
        }

        var boundaryCondition = this.Branches.GetPerforationBoundaryCondition (PerforationNode);
        DirectionType = boundaryCondition.FlowDirectionType == FlowDirectionType.Production
          ? DirectionTypes.FromPerfToBottom
          : DirectionTypes.FromBottomToPerf;
        return;
      }

      if (CheckLastSplitInLongShortFlowPath ()) {
        // Example: a producing perforation at the last split gives FromPerfToBottom with position
        // Bottom; an injecting one gives FromBottomToPerf with position Top.
        if (PerforationFlowType == FlowDirectionType.Production) {
          DirectionType = DirectionTypes.FromPerfToBottom;
          FlowingPosition = FlowingPositionTypes.Bottom;
        } else {
          DirectionType = DirectionTypes.FromBottomToPerf;
          FlowingPosition = FlowingPositionTypes.Top;
        }

        return;
      }

      if (PerfPosition == PerfPositionTypes.BelowLongerTubing) {
        DirectionType = PerforationFlowType == FlowDirectionType.Production
          ? DirectionTypes.FromPerfToBottom
          : DirectionTypes.FromBottomToPerf;
        FlowingPosition = PerforationFlowType == FlowDirectionType.Production
          ? FlowingPositionTypes.Bottom
          : FlowingPositionTypes.Top;
      } else {
        // Outside the last split the mapping inverts: a producing perforation gives
        // FromBottomToPerf, anything else FromPerfToBottom.
        DirectionType = PerforationFlowType == FlowDirectionType.Production
          ? DirectionTypes.FromBottomToPerf
          : DirectionTypes.FromPerfToBottom;
      }
    }

    private void HandleCasingProdInjInnerFlow () {
      HandleCasingInjInjInnerFlow ();
    }

    private void HandleCasingInjInnerFlow () {
      HandleCasingInjInjInnerFlow ();
    }

    /// <summary>
    /// Below the longer tubing, the perforation's flow type sets both fields: Production gives
    /// FromPerfToBottom at Bottom, Injection gives FromBottomToPerf at Top, and any other value
    /// gives FromBottomToPerf at Bottom.
    /// </summary>
    private void HandleCasingProdInnerFlow () {
      if (PerfPosition == PerfPositionTypes.BelowLongerTubing) {
        DirectionType = DirectionTypes.FromPerfToBottom;
        DirectionType = PerforationFlowType == FlowDirectionType.Production
          ? DirectionTypes.FromPerfToBottom
          : DirectionTypes.FromBottomToPerf;
        FlowingPosition = PerforationFlowType == FlowDirectionType.Injection
          ? FlowingPositionTypes.Top
          : FlowingPositionTypes.Bottom;
        return;
      }

      if (CheckLastSplitInLongShortFlowPath ()) {
        // At the last split the junction type is not consulted: any perforation below the tubing
        // gives FromBottomToPerf, none gives FromPerfToBottom.
        DirectionType = PerfsBelowTubing.Any () ? DirectionTypes.FromBottomToPerf : DirectionTypes.FromPerfToBottom;
        return;
      }

      if (PerfPosition == PerfPositionTypes.BelowLongerTubing) {
        DirectionType = DirectionTypes.FromPerfToBottom;
        return;
      }

      DirectionType = DirectionTypes.FromBottomToPerf;
    }

    /// <summary>
    /// Below the longer tubing the direction is fixed at FromBottomToPerf, and only the flowing
    /// position follows the perforation (Injection at Top, otherwise Bottom).
    /// </summary>
    private void SetDirectionInjectionOuterNoFlowCasingProdInnerFlow () {
      if (PerfPosition == PerfPositionTypes.BelowLongerTubing) {
        DirectionType = DirectionTypes.FromBottomToPerf;
        FlowingPosition = PerforationFlowType == FlowDirectionType.Injection
          ? FlowingPositionTypes.Top
          : FlowingPositionTypes.Bottom;
        return;
      }

      if (CheckLastSplitInLongShortFlowPath ()) {
        // At the last split the junction alone decides: outer tubing bottom gives
        // FromBottomToPerf, inner gives FromPerfToBottom.
        DirectionType = this.Branch.TubingBottomJunctionNode.IsOuterTubingBottomNode
          ? DirectionTypes.FromBottomToPerf
          : DirectionTypes.FromPerfToBottom;
        return;
      }

      if (PerfPosition == PerfPositionTypes.BelowLongerTubing) {
        DirectionType = DirectionTypes.FromBottomToPerf;
        if (PerforationNode.IsSplit) {
          return;
        }

        var boundaryCondition = this.Branches.GetPerforationBoundaryCondition (PerforationNode);
        DirectionType = boundaryCondition.FlowDirectionType == FlowDirectionType.Production
          ? DirectionTypes.FromBottomToPerf
          : DirectionTypes.FromPerfToBottom;

        return;
      }

      DirectionType = DirectionTypes.FromBottomToPerf;
    }

    /// <summary>
    /// Makes the same decisions as HandleOuterProdInnerNoFlow, so the two must be changed together
    /// if they are to stay alike.
    /// </summary>
    private void HandleCasingInjInjInnerFlow () {
      if (PerfPosition == PerfPositionTypes.BelowLongerTubing) {
        DirectionType = DirectionTypes.FromPerfToBottom;
        return;
      }

      if (CheckLastSplitInLongShortFlowPath ()) {
        if (this.Branch.TubingBottomJunctionNode.IsOuterTubingBottomNode) {
          DirectionType = PerfsBelowTubing.Any () ? DirectionTypes.FromPerfToBottom : DirectionTypes.FromBottomToPerf;
        } else {
          DirectionType = PerfsBelowTubing.Any () ? DirectionTypes.FromBottomToPerf : DirectionTypes.FromPerfToBottom;
        }

        return;
      }

      DirectionType = DirectionTypes.FromBottomToPerf;
    }

    /// <summary>
    /// Below the longer tubing the direction is FromBottomToPerf and the position follows the
    /// perforation; at the last split it is always FromPerfToBottom whatever the junction.
    /// </summary>
    private void HandleCasingProdOuterFlow () {
      if (PerfPosition == PerfPositionTypes.BelowLongerTubing) {
        DirectionType = DirectionTypes.FromBottomToPerf;
        FlowingPosition = PerforationFlowType == FlowDirectionType.Injection
          ? FlowingPositionTypes.Top
          : FlowingPositionTypes.Bottom;
        return;
      }

      if (CheckLastSplitInLongShortFlowPath ()) {
        DirectionType = DirectionTypes.FromPerfToBottom;
        return;
      }

      if (PerfPosition == PerfPositionTypes.BelowLongerTubing) {
        DirectionType = DirectionTypes.FromPerfToBottom;
        return;
      }

      DirectionType = DirectionTypes.FromBottomToPerf;
    }

    private void HandleCasingInjOuterFlow () {
      HandleCasingInjInjOuterFlow ();
    }

    /// <summary>
    /// Injection outer, production casing, no inner flow: the junction type decides even outside
    /// the last split.
    /// </summary>
    private void SetDirectionInjectionOuterProdCasingNoFlowInnerFlow () {
      if (PerfPosition == PerfPositionTypes.BelowLongerTubing) {
        DirectionType = DirectionTypes.FromBottomToPerf;
        FlowingPosition = PerforationFlowType == FlowDirectionType.Injection
          ? FlowingPositionTypes.Top
          : FlowingPositionTypes.Bottom;
        return;
      }

      if (CheckLastSplitInLongShortFlowPath ()) {
        if (this.Branch.TubingBottomJunctionNode.IsOuterTubingBottomNode) {
          // Example: an outer tubing bottom junction with one perforation below the tubing gives
          // FromBottomToPerf; with none it gives FromPerfToBottom.
          DirectionType = PerfsBelowTubing.Any () ? DirectionTypes.FromBottomToPerf : DirectionTypes.FromPerfToBottom;
          return;
        }

        DirectionType = DirectionTypes.FromBottomToPerf;
        FlowingPosition = FlowingPositionTypes.Bottom;
        return;
      }

      // Fallback pairs each direction with a position: outer junction gives FromBottomToPerf at
      // Top, inner gives FromPerfToBottom at Bottom.
      if (this.Branch.TubingBottomJunctionNode.IsOuterTubingBottomNode) {
        DirectionType = DirectionTypes.FromBottomToPerf;
        FlowingPosition = FlowingPositionTypes.Top;
        return;
      }

      DirectionType = DirectionTypes.FromPerfToBottom;
      FlowingPosition = FlowingPositionTypes.Bottom;
    }

    /// <summary>
    /// Production in the outer tubing with producing casing and no inner flow: at the last split an
    /// outer junction gives FromPerfToBottom and an inner one FromBottomToPerf; elsewhere
    /// FromPerfToBottom.
    /// </summary>
    private void SetDirectionProductionOuterProdCasingNoFlowInnerFlow () {
      if (PerfPosition == PerfPositionTypes.BelowLongerTubing) {
        DirectionType = DirectionTypes.FromBottomToPerf;
        FlowingPosition = PerforationFlowType == FlowDirectionType.Injection
          ? FlowingPositionTypes.Top
          : FlowingPositionTypes.Bottom;
        return;
      }

      if (CheckLastSplitInLongShortFlowPath ()) {
        DirectionType = this.Branch.TubingBottomJunctionNode.IsOuterTubingBottomNode
          ? DirectionTypes.FromPerfToBottom
          : DirectionTypes.FromBottomToPerf;
        return;
      }

      DirectionType = DirectionTypes.FromPerfToBottom;
    }

    /// <summary>
    /// Same below-tubing and last-split rules as HandleCasingInjInjInnerFlow, but the fallback is
    /// FromPerfToBottom instead of FromBottomToPerf.
    /// </summary>
    private void SetDirectionProductionOuterProdCasingInjInnerFlow () {
      if (PerfPosition == PerfPositionTypes.BelowLongerTubing) {
        DirectionType = DirectionTypes.FromPerfToBottom;
        return;
      }

      if (CheckLastSplitInLongShortFlowPath ()) {
        if (this.Branch.TubingBottomJunctionNode.IsOuterTubingBottomNode) {
          DirectionType = PerfsBelowTubing.Any () ? DirectionTypes.FromPerfToBottom : DirectionTypes.FromBottomToPerf;
        } else {
          DirectionType = PerfsBelowTubing.Any () ? DirectionTypes.FromBottomToPerf : DirectionTypes.FromPerfToBottom;
        }

        return;
      }

      DirectionType = DirectionTypes.FromPerfToBottom;
    }

    /// <summary>
    /// Shared by every route that ends in outer injection or mixed outer and casing flow, including
    /// SecondaryTubingOnly with an injecting outer tubing.
    /// </summary>
    private void HandleCasingInjInjOuterFlow () {
      if (PerfPosition == PerfPositionTypes.BelowLongerTubing) {
        DirectionType = DirectionTypes.FromPerfToBottom;
        FlowingPosition = PerforationFlowType == FlowDirectionType.Injection
          ? FlowingPositionTypes.Top
          : FlowingPositionTypes.Bottom;
        return;
      }

      if (CheckLastSplitInLongShortFlowPath ()) {
        // Nested choice: an outer junction always gives FromBottomToPerf; an inner junction gives
        // FromBottomToPerf when any perforation lies below the tubing and FromPerfToBottom only
        // when none does.
        DirectionType = this.Branch.TubingBottomJunctionNode.IsOuterTubingBottomNode
          ? DirectionTypes.FromBottomToPerf
          : PerfsBelowTubing.Any () ? DirectionTypes.FromBottomToPerf : DirectionTypes.FromPerfToBottom;
        return;
      }

      DirectionType = DirectionTypes.FromBottomToPerf;
    }

    /// <summary>
    /// At the last split the junction is ignored: any perforation below the tubing gives
    /// FromPerfToBottom, none gives FromBottomToPerf.
    /// </summary>
    private void SetDirectionProductionOuterNoFlowCasingInjInnerFlow () {
      if (PerfPosition == PerfPositionTypes.BelowLongerTubing) {
        DirectionType = DirectionTypes.FromPerfToBottom;
        return;
      }

      if (CheckLastSplitInLongShortFlowPath ()) {
        DirectionType = PerfsBelowTubing.Any () ? DirectionTypes.FromPerfToBottom : DirectionTypes.FromBottomToPerf;
        return;
      }

      DirectionType = DirectionTypes.FromBottomToPerf;
    }

    /// <summary>
    /// All-production case, applied directly by the selector; an inner junction at the last split
    /// also forces position Bottom.
    /// </summary>
    private void SetDirectionProductionOuterNoFlowCasingProdInnerFlow () {
      if (PerfPosition == PerfPositionTypes.BelowLongerTubing) {
        DirectionType = DirectionTypes.FromPerfToBottom;
        FlowingPosition = PerforationFlowType == FlowDirectionType.Injection
          ? FlowingPositionTypes.Top
          : FlowingPositionTypes.Bottom;
        return;
      }

      if (CheckLastSplitInLongShortFlowPath ()) {
        if (this.Branch.TubingBottomJunctionNode.IsOuterTubingBottomNode) {
          DirectionType = PerfsBelowTubing.Any () ? DirectionTypes.FromBottomToPerf : DirectionTypes.FromPerfToBottom;
        } else {
          DirectionType = DirectionTypes.FromPerfToBottom;
          FlowingPosition = FlowingPositionTypes.Bottom;
        }

        return;
      }

      DirectionType = DirectionTypes.FromPerfToBottom;
    }

    /// <summary>
    /// At the last split the position is always Bottom while the direction follows whether any
    /// perforation lies below the tubing.
    /// </summary>
    private void SetDirectionInjectionOuterProdCasingInjInnerFlow () {
      if (PerfPosition == PerfPositionTypes.BelowLongerTubing) {
        DirectionType = DirectionTypes.FromPerfToBottom;
        FlowingPosition = PerforationFlowType == FlowDirectionType.Injection
          ? FlowingPositionTypes.Top
          : FlowingPositionTypes.Bottom;
        return;
      }

      if (CheckLastSplitInLongShortFlowPath ()) {
        DirectionType = PerfsBelowTubing.Any () ? DirectionTypes.FromBottomToPerf : DirectionTypes.FromPerfToBottom;
        FlowingPosition = FlowingPositionTypes.Bottom;
        return;
      }

      DirectionType = DirectionTypes.FromBottomToPerf;
    }

    /// <summary>
    /// Injection outer and casing, no outer flow: outside the last split the perforation's flow
    /// type and the junction type together pick the direction.
    /// </summary>
    private void SetDirectionInjectionOuterNoFlowCasingInjInnerFlow () {
      if (PerfPosition == PerfPositionTypes.BelowLongerTubing) {
        DirectionType = DirectionTypes.FromPerfToBottom;
        FlowingPosition = PerforationFlowType == FlowDirectionType.Injection
          ? FlowingPositionTypes.Top
          : FlowingPositionTypes.Bottom;
        return;
      }

      if (CheckLastSplitInLongShortFlowPath ()) {
        DirectionType = this.Branch.TubingBottomJunctionNode.IsOuterTubingBottomNode
          ? DirectionTypes.FromBottomToPerf
          : DirectionTypes.FromPerfToBottom;
        return;
      }

      // Example: a producing perforation with an outer junction gives FromPerfToBottom, with an
      // inner one FromBottomToPerf; a non-producing perforation swaps both.
      if (PerforationFlowType == FlowDirectionType.Production) {
        DirectionType = this.Branch.TubingBottomJunctionNode.IsOuterTubingBottomNode
          ? DirectionTypes.FromPerfToBottom
          : DirectionTypes.FromBottomToPerf;
        return;
      }

      DirectionType = this.Branch.TubingBottomJunctionNode.IsOuterTubingBottomNode
        ? DirectionTypes.FromBottomToPerf
        : DirectionTypes.FromPerfToBottom;
    }

    /// <summary>
    /// Every setter's second test goes through here, asking the branch collection whether the
    /// current perforation node is the last split in the short-long range.
    /// </summary>
    private bool CheckLastSplitInLongShortFlowPath () {
      return this.Branches.IsLastSplitInShortLongRange (PerforationNode);
    }
  }
}
