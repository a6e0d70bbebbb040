using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
/// <summary>
/// WellHead
/// </summary>
public partial class WellHead : Equipment, IOperationContext, IFluidSource, INuIdentifiable, IHeatTransferAndFlowCorrelations, IHeatTransferOptionsOverridable, IFlowCorrelationOverridable, ICorrosionModel, IDeWaardCorrosionModelOverridable, ITpaCorrosionModelOverridable, IParameterKeyFromSubCode, IWellHead
{
    #region Methods


    /// <summary>
    /// This is generally used to set the operating point for qualification. If needed, update the logic to find the most downstream
    /// well component that is active and qualifiable. This could work pretty well for horizontal multi-flow wells.
    /// </summary>
    /// <returns></returns>
    public FluidLink FindTopMostInflow()
    {
        var equipmentList = new List<Equipment>();
        foreach (var ws in DefaultBorehole.WellStrings)
        {
            equipmentList.AddRange(ws.DownholeEquipment);
        }

        var filterList = equipmentList.FindAll(item => item is FluidLink);
        if (filterList.Count == 0)
        {
            return null;
        }

        filterList.Sort((one, two) => ((DownholeLocation)one.Location).TopMeasuredDepth.CompareTo(((DownholeLocation)two.Location).TopMeasuredDepth));

        return filterList[0] as FluidLink;
    }

    /// <summary>
    /// This is generally used to set the operating point for qualification. Finds the highest fluid link
    /// among active completions in longest meaningful flow path ( with most nodal point ). This is general approach for
    /// all 1:N wells such as single flow multilayer, star multi wells.
    /// </summary>
    /// <returns>associated fluidLink of nodal point with highest MD valued </returns>
    public FluidLink FindDeepestActiveInflow()
    {
        var longestFlowPath = GetLongestFlowPath();
        
        //return leaf node of flow path which is deepest and active completion
        if (longestFlowPath != null && longestFlowPath.Count > 0)
        {
            return longestFlowPath[0].ParentObject as FluidLink;
        }
        return null;
    }

    /// <summary>
    /// This is generally used to set the operating point for qualification. Finds the highest fluid link
    /// among active completions in longest meaningful flow path ( with most nodal point ). This is general approach for
    /// all 1:N wells such as single flow multilayer, star multi wells.
    /// </summary>
    /// <returns>associated fluidLink of nodal point with highest MD valued </returns>
    public FluidLink FindDeepestActiveInflow(IEnumerable<FlowPath> flowPaths)
    {
        var longestFlowPath = GetLongestFlowPath(flowPaths);

        //return leaf node of flow path which is deepest and active completion
        if (longestFlowPath != null && longestFlowPath.Count > 0)
        {
            return longestFlowPath[0].ParentObject as FluidLink;
        }
        return null;
    }
    
    /// <summary>
    /// Determines whether the inflows carry more than one fluid.
    /// </summary>
    /// <returns></returns>
    public bool HasMultipleFluids()
    {
        var model = GetCurrentModel();
        return model != null && Inflows.Select(fluidLink => fluidLink.GetAssociatedFluid(model)).Distinct().Count() > 1;
    }
    
    /// <summary>
    /// Determines whether is multi completion.
    /// </summary>
    /// <returns></returns>
    public bool IsMultilayered()
    {
        var count = 0;
        foreach (var ws in Boreholes.SelectMany(x => x.WellStrings))
        {
            count += ws.DownholeEquipment.OfType<FluidLink>().Count(x => x.IsActive);
            if (count > 1)
            {
                return true;
            }
        }
        return false;
    }


      /// <summary>
    ///  Gets the horizontal well flag.
    /// </summary>
    /// <returns></returns>
    public bool CanHandleHorizontalWellLength()
    {
        var count = Boreholes.SelectMany(x => x.WellStrings).Sum(ws => ws.DownholeEquipment.OfType<FluidLink>().Count());
        return count == 1;
    }

    /// <summary>
    /// Find if passed in well has temperature correction.
    /// </summary>
    /// <returns></returns>
    public bool CanHaveTemperatureCorrection()
    {
        return WellType == WellType.Production && UseGasliftValve && !VpcFlag.IsVpcActive();
    }

    /// <summary>
    /// Find if current wellhead can write temperatureCorrectionFlag .
    /// </summary>
    public bool CanWriteTemperatureCorrection()
    {
        return CanHaveTemperatureCorrection() && TemperatureCorrection;
    }

    /// <summary>
    /// Actual Temperature correction depth.
    /// </summary>
    public double ActualTemperatureCorrectionDept
    {
        get
        {
            return WellheadDepth + TempCorrectionStartingDepth + 0.3048;
        }
    }


    /// <summary>
    /// This is generally used to set the operating point for qualification. If needed, update the logic to find a 
    /// reservoir pressure for a multilateral/branched well. This could work well for single flow multilayer wells.
    /// </summary>
    /// <returns></returns>
    public double GetPressure()
    {
        var filterList = FindDeepestActiveInflow();
        return GetPressure(filterList);
    }
    
    /// <summary>
    /// Get Pressure for given inflow
    /// </summary>
    /// <param name="inflow">FluidLink</param>
    /// <returns>the pressure for given inflow</returns>
    public double GetPressure(FluidLink inflow)
    {
        if (!DataHelper.IsNullObject(inflow))
        {
            var zone = inflow.GetAssociatedZone();
            return zone != null ? zone.Pressure : inflow.ReservoirPressure;
        }
        return double.NaN;
    }

    /// <summary>
    /// This is generally used to set the operating point for qualification. If needed, update the logic to find a
    /// reservoir temperature for a multilateral/branched well. This could work well for single flow multilayer wells.
    /// </summary>
    /// <returns></returns>
    public double GetTemperature()
    {
        var filterList = FindDeepestActiveInflow();
        return GetTemperature(filterList);
    }

    /// <summary>
    /// Get Temperature for given inflow
    /// </summary>
    /// <param name="inflow">FluidLink</param>
    /// <returns>the temperature for given inflow</returns>
    public double GetTemperature(FluidLink inflow)
    {
        if (!DataHelper.IsNullObject(inflow))
        {
            var zone = inflow.GetAssociatedZone();
            return zone != null ? zone.Temperature : inflow.ReservoirTemperature;
        }
        return double.NaN;
    }

    /// <summary>
    /// This will find the pressure and flowrates of a given WellHead ( if they are defined )
    /// then figure out the boundary conditions for PipeSim.
    /// </summary>
    /// <returns> appropriate boundary conditions.</returns>
    public BoundarySpec GetBoundaryCondition()
    {
        var p = GetPressure();

        if (!double.IsNaN(GasFlowRate) || !double.IsNaN(LiquidFlowRate) || !double.IsNaN(MassFlowRate))
        {
            return double.IsNaN(p) ? BoundarySpec.conditionFlowrate : BoundarySpec.conditionPressureFlowrate;
        }
        return !double.IsNaN(p) ? BoundarySpec.conditionPressure : BoundarySpec.conditionNone;
    }
    #endregion

    #region IHeatTransferAndFlowCorrelations 

    /// <summary>
    /// Get the appropriate heat transformation options ( depending on workspace options ). 
    /// </summary>
    /// <returns></returns>
    public HeatTransferOptions GetActiveHeatTransferOptions()
    {
        var doOverride = Convert.ToBoolean(ParentModel.GetBoolOption(CoreModelOptions.UseProjectOptionsOnly));

        if (doOverride)
        {
            return ParentModel.DefaultHeatTransferOptions;
        }

        if (!DataHelper.IsNullObject(OverrideTransferOptions))
        {
            return OverrideTransferOptions;
        }

        return DataHelper.GetCurrentWorkspaceModel().DefaultHeatTransferOptions;
    }

    #endregion

    #region IFlowCorrelationOverridable

    /// <summary>
    /// Get the active flow correlations depending if override is enabled.
    /// </summary>
    /// <returns></returns>
    public FlowCorrelation GetActiveCorrelation()
    {
        if (!(DataHelper.IsNullObject(OverrideCorrelation)) && OverrideCorrelation.IsActive)
        {
            return OverrideCorrelation;
        }
        return DataHelper.GetCurrentWorkspaceModel().DefaultFlowCorrelation;
    }

    #endregion

    public IOrderedEnumerable<BoreholeGeothermalSurvey> GetGeoSurveys(Borehole borehole)
    {
        return borehole.GeoSurveys.OrderBy(x => x.Id);
    }

    #region Searching operation points

    /// <summary>
    /// Find the all nodal measuring equipment of given flow path
    /// </summary>
    /// <param name="flowPath"> flow path which will be searched for nodal points </param>
    public List<MeasurementPoint> FindAllMeasurementPoints(FlowPath flowPath)
    {
        var measurementPointList = new List<MeasurementPoint>();

        foreach (var node in flowPath)
        {
            if (node is NodalFlowPathNode)
            {
                measurementPointList.Add(node.ParentObject as MeasurementPoint);
            }
        }
        return measurementPointList;
    }

    /// <summary>
    /// Gets the flow paths of the default borehole.
    /// </summary>
    public IEnumerable<FlowPath> FlowPaths => DefaultBorehole.FlowPaths;

    /// <summary>
    /// Find all possible flow paths which is located well heads network.
    /// </summary>
    public void RefreshFlowPath()
    {
        DefaultBorehole.RefreshFlowPath();
    }

    /// <summary>
    /// Gets longest flow path.
    /// </summary>
    /// <returns></returns>
    public FlowPath GetLongestFlowPath()
    {
        var flowPathList = FlowPaths.ToList();
        return GetLongestFlowPath(flowPathList);
    }

    /// <summary>
    /// Finds longest meaningful flow path, 
    /// For gas lift analysis determine which flow path is active: The longest flow path with most nodal points will be target flow path.
    /// </summary>
    /// <returns> longest flow path </returns>
    public FlowPath GetLongestFlowPath(IEnumerable<FlowPath> flowPaths)
    {
        return flowPaths.Any() ? FlowPathBuilder.FindLongestFlowPathWithMostNode(flowPaths) : null;
    }
    #endregion

    /// <summary>
    /// Set first item of branch selector
    /// </summary>
    /// <param name="operation"></param>
    public void SetbranchSelectorDisplayStartName(SingleBranchOperation operation)
    {
        if (operation.Producer != this)
        {
            jlakk5z9hgd41_ovnlugi9_qldig0a0 = string.Empty;
        }

        jlakk5z9hgd41_ovnlugi9_qldig0a0 = WellType == WellType.Injection ? Name + " " + CoreResourceStrings.BranchSelector_WellHead : Name + " " + CoreResourceStrings.BranchSelector_Reservoir;
    }

    /// <summary>
    /// Set last item of branch selector
    /// </summary>
    /// <param name="operation"></param>
    public void SetbranchSelectorDisplayEndName(SingleBranchOperation operation)
    {
        if (operation is WellCalibrationOperation)
        {
            ibn1x0m6q8q9izpdlu4gjufu2m8h7 = CoreResourceStrings.BranchSelector_WellHead;
            return;
        }

        if (operation.Producer != this)
        {
            ibn1x0m6q8q9izpdlu4gjufu2m8h7 = Name + " " + CoreResourceStrings.BranchSelector_Reservoir;
            return;
        }

        ibn1x0m6q8q9izpdlu4gjufu2m8h7 = WellType == WellType.Injection ? Name + " " + CoreResourceStrings.BranchSelector_Reservoir : Name + " " + CoreResourceStrings.BranchSelector_WellHead;
    }

    #region Profile Building - Discretize

    /// <summary>
    /// Splits the building Part and Well Equipment from the nodal location available in Two different List.
    /// Please ensure that Well equipment list will be created only after creating all Flow Paths.
    /// </summary>
    /// <param name="nodalPoint">nodal location on tubing</param>
    /// <param name="inflow">Gets populated with the inflow well section components</param>
    /// <param name="outflow">Gets populated with the outflow well section components.</param>
    public void SplitWellEquipment(MeasurementPoint nodalPoint, List<NamedItem> inflow, List<NamedItem> outflow)
    {
        if (!GetAllUnfilteredInflowOutflow(nodalPoint, inflow, outflow))
        {
            return;
        }
    
        inflow.RemoveAll(item => item is TubingSection && !((TubingSection)item).WellString.IsValidTubing);
        outflow.RemoveAll(item => item is TubingSection && !((TubingSection)item).WellString.IsValidTubing);
    }

    /// <summary>
    /// Gets all inflow and outflow items including invalid tubings
    /// </summary>
    /// <param name="nodalPoint"></param>
    /// <param name="inflow"></param>
    /// <param name="outflow"></param>
    /// <returns></returns>
    public bool GetAllUnfilteredInflowOutflow(MeasurementPoint nodalPoint, List<NamedItem> inflow, List<NamedItem> outflow)
    {
        var bottomflow = new List<NamedItem>();
        var topflow = new List<NamedItem>();
        var flowPathList = FlowPaths.ToList();

        // If I do not have any flow path then return false.
        if (!flowPathList.Any())
        {
            return false;
        }

        // Get the Flow Path that has the Nodal point in it.
        var nodalPointPath = flowPathList.FirstOrDefault(
        x => x.Any(y => y.ParentObject == (NamedItem)nodalPoint));

        // If Nodal point is not associated with any flow path, then it is not qualified for splitting.
        if (nodalPointPath == null)
        {
            return false;
        }

        // Find NodalNode in the FlowPath
        var nodalNode =
            (NodalFlowPathNode)nodalPointPath.FirstOrDefault(
                x => x.ParentObject == (NamedItem)nodalPoint);

        // If no nodal node is not present in flow path; break.
        if (nodalNode == null)
        {
            return false;
        }

        foreach (var flowPath in flowPathList)
        {
            var branch = GetBranchForFlowPath(flowPath, nodalNode, nodalPointPath);
            GetAllUnfilteredInflowOutflow(branch, nodalNode, bottomflow, topflow, false);
        }

        if (WellType == WellType.Injection)
        {
            var temp = new List<NamedItem>(topflow);
            topflow.Clear();
            topflow.AddRange(bottomflow);
            bottomflow.Clear();
            bottomflow.AddRange(temp);
        }
        inflow.AddRange(bottomflow);
        outflow.AddRange(topflow);
        return true;
    }

    /// <summary>Gets the well equipment list.</summary>
    /// <returns>The sorted well equipment list.</returns>
    public IList<NamedItem> GetWellEquipmentList()
    {
        var allJunctions = GetAllUnfilteredWellEquipmentList();
        allJunctions.RemoveAll(item => item is TubingSection && !((TubingSection)item).WellString.IsValidTubing);
        return allJunctions;
    }

    /// <summary>Gets the all unfiltered well equipment list.</summary>
    /// <returns>The unfiltered associated items.</returns>
    public List<NamedItem> GetAllUnfilteredWellEquipmentList()
    {
        var pathList = FlowPaths;
        var bottomflow = new List<NamedItem>();
        var topflow = new List<NamedItem>();
        foreach (var item in pathList)
        {
            GetAllUnfilteredInflowOutflow(item, null, bottomflow, topflow, true);
        }

        if (WellType == WellType.Injection)
        {
            bottomflow.Reverse();
        }

        return bottomflow;
    }

    /// <summary>
    /// Get only gas lift, esp, pcp equipments from first item tubing well string eq list
    /// </summary>
    public List<NamedItem> GetVFPALQEquimentList()
    {
        return Boreholes[0].WellStrings.Where(x => x.IsValidTubing).SelectMany(ws => ws.DownholeEquipment.Where(eq => (eq is GasLiftInjection || eq is ESP || eq is PCP) && eq.IsActive)).Cast<NamedItem>().ToList();
    }

    /// <summary>The downhole equipment of type T on the well's tubing strings.</summary>
    public List<T> GetTubingEquipment<T>() where T : NamedItem
    {
        return Boreholes.SelectMany(borehole => borehole.WellStrings).Where(ws => ws.IsValidTubing).SelectMany(ws => ws.DownholeEquipment).OfType<T>().ToList();
    }

    #endregion


    /// <summary>
    /// Determine whether this well can be solved or not. If the function returns false it will set 
    /// the reason why.
    /// </summary>
    /// <returns></returns>
    public bool IsSolvable(out string reason)
    {
        var result = DefaultBorehole.IsSolvable;
        reason = DefaultBorehole.WellNotSolvableBecause ?? string.Empty;
        return result;
    }

    #region NodalPoint


    /// <summary>
    ///  Finds the associated node of highest located completions in the well.
    /// </summary>
    /// <param name="nodeOnMainPath">associated node</param>
    /// <returns> Depth of the given node's location depth </returns>
    public double FindNewNodalPointLocation(ref FlowPathNode nodeOnMainPath)
    {
        var flowPathList = FlowPaths.ToList();

        FlowPathNode nodalNode = null;
        FlowPath nodalFlowPath = null;
        FindFirstPossiblePerforationNode(ref nodalNode, ref nodalFlowPath);
        if (!(nodalNode is PerforationFlowPathNode))
        {
            throw new Exception("No perforation flow path found. There needs to at least be a perforation present in the well");
        }

        var mainFlowPath = FlowPathBuilder.FindLongestFlowPathWithMostNode(flowPathList);

        // Find out which well string the nodal point needs to be a part of and then which completion 
        // in that well string the nodal point should be associated with.

        // Start at the back of the mainFlowPath to find which if there are any nodes at the same depth is the nodal one. We will job back out until nodeOnMainPath is set.
        for (var i = mainFlowPath.Count - 1; i >= 0; i--)
        {
            if (!DataHelper.AlmostEqual(mainFlowPath[i].MD, nodalNode.MD))
            {
                if (nodeOnMainPath != null)
                {
                    break;
                }
                continue;
            }

            // A node on a string that is not a valid tubing is taken at once.
            if (mainFlowPath[i].ParentString != null && !mainFlowPath[i].ParentString.IsValidTubing)
            {
                nodeOnMainPath = mainFlowPath[i];
                break;
            }

            // This represents a safety, in case there are no backup nodes available. Always set it to the last available node at nodal node depth.
            if (nodeOnMainPath == null)
            {
                nodeOnMainPath = mainFlowPath[i];
            }
        }

        var perfObj = nodalNode.ParentObject as Perforation;
        if (perfObj == null)
        {
            return double.NaN;
        }

        var location = perfObj.Location as DownholeLocation;
        if (location == null)
        {
            return double.NaN;
        }

        // if the perforation is distributed, then we need to check which side is connected according to the flow direction.
        var flowDirection = nodalFlowPath.GetFlowDirectionFromNode(nodalNode);
        if (!flowDirection.HasValue)
        {
            return location.TopMeasuredDepth;
        }

        if (perfObj.IsDistributedCompletion())
        {
            if (!flowDirection.Value)
            {
                return location.BottomMeasuredDepth;
            }
            return location.TopMeasuredDepth;
        }

        // If the flow in the perforation is going in reverse ( bottom up ), then all flow is coming in at the top of the perf which generally has a
        // z-0.0508 component. ( ie, it is above the nodal point ). Defaulting to top depth makes the most sense at this point.
        if (!flowDirection.Value)
        {
            return location.TopMeasuredDepth + 0.0508;
        }
        return location.TopMeasuredDepth;
    }

    private void FindFirstPossiblePerforationNode(ref FlowPathNode nodalNode, ref FlowPath nodalFlowPath)
    {
        //Find the potential location to put the nodal point that connects to the perforation.
        var maximumItemFromTDToMd = double.PositiveInfinity;
        foreach (var path in FlowPaths)
        {
            var firstNodeInPath = path.GetLastFlowSourceNode();

            if (firstNodeInPath == null)
            {
                continue;
            }

            var firstItemMdFromTd = path.GetTotalLength() - path.GetMeasuredLengthFromStartNode(firstNodeInPath);

            if (maximumItemFromTDToMd > firstItemMdFromTd)
            {
                maximumItemFromTDToMd = firstItemMdFromTd;
                nodalNode = firstNodeInPath;
                nodalFlowPath = path;
            }
        }
    }

    /// <summary>
    /// Creates a node at the well head where the new node should reside with respect to the equipment.
    /// </summary>
    /// <param name="position">Where relative to the wellhead the new node shall reside</param>
    /// <returns></returns>
    public NodalMeasurementPoint CreateNodalPoint(WellNodalPointPosition position)
    {
        if (position == WellNodalPointPosition.Undefined)
        {
            throw new InvalidOperationException("No location supplied");
        }

        var network = Network;

        if (network == null)
        {
            return null;
        }

        var nodeName = DataHelper.GenerateUniqueName(CoreResourceStrings.ModelItemType_NodalPoint_SN, network.MeasurementPoints.Select(item => item.Name).ToList());

        switch (position)
        {
            case WellNodalPointPosition.WellHead:
                DataHelper.LockForWrite(network);

                try
                {
                    var connections = GetConnections().ToList();
                    if (connections.Count >= 1)
                    {
                        return network.CreateNodalPoint(this, nodeName);
                    }
                    // Create a simple junction link to make the well head visible
                    Junction exposingJunction;
                    using (var trans = NuDataManager.NewTransaction())
                    {
                        exposingJunction = network.CreateJunction();
                        network.CreateConnection(this, 0, exposingJunction, -1);

                        // Set the coordinates
                        var cri = new ItemViewAccessor.QueryCriteria { NetworkView = network.DefaultView, AssociatedNode = this };
                        var wiv = FacadeAccessor.Query<ItemView>(DataSource, cri).FirstOrDefault();

                        if (wiv != null)
                        {
                            var junctionView = FacadeAccessor.Create<ItemView>(DataSource);
                            junctionView.Name = exposingJunction.Name;
                            junctionView.AssociatedNode = exposingJunction;
                            junctionView.NetworkView = network.DefaultView;
                            junctionView.X = wiv.X + 100;
                            junctionView.X1 = wiv.X1 + 100;
                            junctionView.Y = wiv.Y;
                            junctionView.Y1 = wiv.Y1;
                            junctionView.AnnotationOptions = wiv.AnnotationOptions;
                        }

                        var validation = ServiceDirectory.GetService<IValidationService>();
                        validation.QueueWithTransaction(exposingJunction, trans);
                        validation.QueueWithTransaction(this, trans);

                        trans.Commit();
                    }

                    var mp = network.CreateNodalPoint(this, nodeName);

                    var naars = ServiceDirectory.GetService<INodesAddedRemovedService>();
                    naars?.FireNodesAddedRemovedEvent(new NodesAddedRemovedEventArgs(new[] { exposingJunction }, Enumerable.Empty<IDomainObject>()));
                    
                    return mp;
                }
                catch (InvalidOperationException e)
                {
                    NuLogger.Error(CoreResourceStrings.Error_FailedToCreateNodalPointWellHeadWithExistingNodalPoint);
                    NuLogger.Debug(e.Message);
                }
                break;
            case WellNodalPointPosition.BottomHole:
                if (!FlowPaths.Any())
                {
                    NuLogger.Warn("No Paths found.");
                    return null;
                }

                var nodalPoint = FacadeAccessor.Create<NodalMeasurementPoint>(DataSource);
                DataHelper.LockForWrite(nodalPoint);
                nodalPoint.IsActive = true;
                nodalPoint.Name = nodeName;
                FlowPathNode nodelNode = null;
                var location = FindNewNodalPointLocation(ref nodelNode);
                var bnlocation = FacadeAccessor.Create<DownholeLocation>(DataSource);
                bnlocation.TopMeasuredDepth = location;
                nodalPoint.Location = bnlocation;
                nodalPoint.WellString = nodelNode == null ? DefaultBorehole.WellStrings.FirstOrDefault(x => x.IsValidTubing) : nodelNode.ParentString;
                return nodalPoint;
        }
        return null;
    }

    #endregion

    /// <summary>
    /// Determines if the well is VPC or Multi-pointing.
    /// </summary>
    public bool VpcOrMultiPointing()
    {
        return VpcFlag.IsVpcActive() || IsMultiPointing;
    }
}
}
