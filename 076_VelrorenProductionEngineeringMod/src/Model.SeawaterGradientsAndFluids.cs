/*
 * Keeps a production model's wells, seawater gradients, fluids and operations in step, and creates
 * new fluids and operations with the model as their owner. Well edits are first passed through
 * several feature gates. They are then recorded with the modified-wells handler and stamped onto
 * matching optimizer boundary conditions inside a data transaction. Seawater gradient rows come
 * either from the user's geothermal table or from templates loaded from an XML resource. A depth
 * window is filled by interpolating new rows at its ends. Most create methods check write access,
 * build the object through FacadeAccessor on this model's DataSource, set Model and a trimmed
 * name, and return it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
using Velroren.Production.Engineering.Model.StandardDomain.ModifiedWells;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class Model : ModelItem, ICorrosionModel, IDeWaardCorrosionModelOverridable, ITpaCorrosionModelOverridable, IMAOPModelSupport, Specification.IModel
    {
        /// <summary>
        /// Reacts to a change on a single well. The call does nothing while the model is not good,
        /// while tracking is disabled, while PwiAsNeededFeature is off, or when the well is null.
        /// Any exception is logged and not rethrown, so callers never see a failure here.
        /// </summary>
        public void WellPropertyChanged(WellHead well)
        {
            try
            {
                if (!this.IsGood)
                {
                    return;
                }

                if (DisableWellChangeTracking)
                {
                    return;
                }

                if (!PwiAsNeededFeature)
                {
                    return;
                }

                if (well == null)
                {
                    return;
                }

                // The event is recorded before the transaction opens, so it stays recorded even if
                // the stamping below fails.
                _modifiedWellsHandler.AddEvent(well, WellChangedAction.Updated, well.Name);

                using (var transaction = NuDataManager.NewTransaction())
                {
                    // Only good operations that are well optimizers are scanned. For each one, the
                    // first boundary pair whose node has this well's DurableId is stamped, and the
                    // rest are left alone.
                    foreach (WellOptimizerOperation o in Operations.Where(o => o.IsGood).OfType<WellOptimizerOperation>())
                    {
                        BoundaryPair bp = o.BoundaryConditions.FirstOrDefault(b => b.BoundaryNode.DurableId == well.DurableId);
                        if (bp != null)
                        {
                            // The operation and the pair are locked before the write so the new
                            // LastChanged time is part of this transaction's commit.
                            transaction.Lock(o);
                            transaction.Lock(bp);
                            bp.LastChanged = DateTime.UtcNow;
                        }
                    }
                    transaction.Commit();
                }
            }
            catch (Exception ex)
            {
                NuLogger.Error(Infrastructure.Messages.ModelMessages.ERR_UPDATING_WELL_CHANGES, ex);
            }
        }

        /// <summary>
        /// Does nothing while well change tracking is disabled. Otherwise it writes LastPwiSaved
        /// inside the operation's own transaction.
        /// </summary>
        public void ForceRegeneratePwiFiles(WellOptimizerOperation op)
        {
            if (DisableWellChangeTracking)
            {
                return;
            }

            op.InsideTransaction(t =>
            {
                // The fixed early UTC time is earlier than any DateTime.UtcNow stamp that
                // WellPropertyChanged writes to LastChanged.
                op.LastPwiSaved = new DateTime(1999, 1, 1, 1, 1, 1, DateTimeKind.Utc);
            });
        }

        /// <summary>
        /// Matches by reference equality on WellHead. System performance operations re-derive their
        /// boundary conditions and calibration operations refresh. Passing null matches operations
        /// whose WellHead is null.
        /// </summary>
        public void UpdateOperationsAfterModelChange(WellHead changedWell)
        {
            foreach (var op in Operations.OfType<SystemPerformanceOperation>()
                .Where(p => changedWell == p.WellHead))
            {
                op.AdjustBoundaryConditions();
            }

            foreach (WellCalibrationOperation op in Operations.OfType<WellCalibrationOperation>()
                .Where(p => changedWell == p.WellHead))
            {
                op.Refresh();
            }
        }

        /// <summary>
        /// Each of these helper properties builds a new RiskLimitsValidationHelper on every read,
        /// so no helper state carries over between calls.
        /// </summary>
        private RiskLimitsValidationHelper erosionLimitsValidationHelper => new RiskLimitsValidationHelper(this, ErosionLimits, PipelineIntegrityType.Erosion);
        private RiskLimitsValidationHelper tpaCorrosionLimitsValidationHelper => new RiskLimitsValidationHelper(this, TpaCorrosionLimits, PipelineIntegrityType.Corrosion);
        private RiskLimitsValidationHelper corrosionLimitsValidationHelper => new RiskLimitsValidationHelper(this, CorrosionLimits, PipelineIntegrityType.Corrosion);
        private RiskLimitsValidationHelper maopLimitsValidationHelper => new RiskLimitsValidationHelper(this, MAOPLimits, PipelineIntegrityType.MAOP);

        /// <summary>
        /// Merges erosion, corrosion and MAOP limit issues into the shared dictionary. The key is
        /// root item, property owner and property. TryAdd keeps whichever issue arrived first for a
        /// key, so issues already in the dictionary, and then erosion issues, win over later ones
        /// with the same key.
        /// </summary>
        public void AddRiskLimitsValidations(ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues)
        {
            void Push(ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issueList, IEnumerable<ValidationIssue> newIssues)
            {
                foreach (var issue in newIssues)
                {
                    var key = new ValidationIssueKey(issue.RootItem, issue.PropertyOwner, issue.Property);
                    issueList.TryAdd(key, issue);
                }
            }
            Push(issues, this.erosionLimitsValidationHelper.GetIssues());
            // The corrosion issues come from the TPA limits only when CorrosionModel is Tpa. Every
            // other model value uses CorrosionLimits, so only one of the two sets is ever checked.
            Push(issues, this.CorrosionModel == CorrosionModel.Tpa ? this.tpaCorrosionLimitsValidationHelper.GetIssues() :
                this.corrosionLimitsValidationHelper.GetIssues());
            Push(issues, this.maopLimitsValidationHelper.GetIssues());
        }

        /// <summary>
        /// Creates the categories helper lazily, once. Repeated calls keep the existing instance.
        /// </summary>
        public void InitializeOptimizerCategories()
        {
            if (this._categoriesHelper == null)
            {
                this._categoriesHelper = new WellOptimizerCategoriesHelper();
            }
        }

        /// <summary>
        /// Detaches TheChanging from Changing right away. The returned DisposableToken wraps the
        /// action that re-adds it, and that action has not run at this point.
        /// </summary>
        public IDisposable SuspendChangingSubscription()
        {
            var action = new Action(() => this.Changing += this.TheChanging);
            this.Changing -= this.TheChanging;
            return new DisposableToken(action);
        }

        /// <summary>
        /// Sorts the currently selected gradient rows by DepthMSL and then narrows them to the
        /// window between the two depths.
        /// </summary>
        public IEnumerable<SeawaterGradientData> GetReadOnlySelectedSeawaterGradientData(double topDepth, double bottomDepth)
        {
            var orderedSeawaterGradients = this.GetReadOnlySelectedSeawaterGradientData().OrderBy(x => x.DepthMSL);
            return GetSelectedSeawaterGradientData(orderedSeawaterGradients, topDepth, bottomDepth);
        }

        /// <summary>
        /// The two depths may come in either order because only their min and max are used. An
        /// empty input or a NaN depth gives an empty result. A single row is returned as-is
        /// whatever the window, since interpolation needs two rows.
        /// </summary>
        public IEnumerable<SeawaterGradientData> GetSelectedSeawaterGradientData(IOrderedEnumerable<SeawaterGradientData> orderedSeawaterGradients, double topDepth, double bottomDepth)
        {
            // ToList makes a private copy, so the rows appended by interpolation never reach the
            // caller's collection or the template's list.
            var allSeawaterData = orderedSeawaterGradients.ToList();
            if (!allSeawaterData.Any() || double.IsNaN(topDepth) || double.IsNaN(bottomDepth))
            {
                return Enumerable.Empty<SeawaterGradientData>();
            }

            if (allSeawaterData.Count == 1)
            {
                return new[] { allSeawaterData.First() };
            }

            var topAndBottom = new List<double> { topDepth, bottomDepth };
            // Example: rows at 0, 100 and 200 with depths 150 and 50 give min 50 and max 150. Rows
            // are interpolated at 50 and 150, and the filter below returns 50, 100 and 150. The
            // almost-comparisons let rows that sit within tolerance of the ends through.
            allSeawaterData = this.AddAllRequiredMissingRows(topAndBottom.Min(), topAndBottom.Max(), allSeawaterData);
            return allSeawaterData
                .Where(data => DataHelper.AlmostGreaterThanOrEqualTo(data.DepthMSL, topAndBottom.Min()) &&
                               DataHelper.AlmostLessThanOrEqualTo(data.DepthMSL, topAndBottom.Max()))
                .OrderBy(s => s.DepthMSL);
        }

        /// <summary>
        /// Runs the extremes step before the in-range step. Once min or max has been added beyond
        /// the ends, its row exists at exactly that depth, and the binary search below finds it
        /// instead of stepping outside the list.
        /// </summary>
        public List<SeawaterGradientData> AddAllRequiredMissingRows(double minDepth, double maxDepth, List<SeawaterGradientData> orderedSeawaterGradients)
        {
            orderedSeawaterGradients = this.AddRequiredRowsAtExtremes(minDepth, maxDepth, orderedSeawaterGradients);
            orderedSeawaterGradients = this.AddRowAtDepthIfRequired(minDepth, orderedSeawaterGradients);
            orderedSeawaterGradients = this.AddRowAtDepthIfRequired(maxDepth, orderedSeawaterGradients);
            return orderedSeawaterGradients.OrderBy(g => g.DepthMSL).ToList();
        }

        /// <summary>
        /// Extends the table past its ends by interpolating from the outermost pair of rows.
        /// Example: rows at 10, 20 and 30 with max 40 give Count-2 = 1, so rows 20 and 30 supply
        /// the values at 40. A min below the first row uses rows 0 and 1 in the same way.
        /// </summary>
        private List<SeawaterGradientData> AddRequiredRowsAtExtremes(double minDepth, double maxDepth, List<SeawaterGradientData> orderedSeawaterGradients)
        {
            if (DataHelper.AlmostLessThan(minDepth, orderedSeawaterGradients.First().DepthMSL))
            {
                orderedSeawaterGradients = this.CalculateNewInterpolatedSeawaterGradientItemAtDepth(0, minDepth, orderedSeawaterGradients);
            }

            if (DataHelper.AlmostGreaterThan(maxDepth, orderedSeawaterGradients.Last().DepthMSL))
            {
                // Last() is read after any row added for the min, so the count used here already
                // includes that row.
                orderedSeawaterGradients = this.CalculateNewInterpolatedSeawaterGradientItemAtDepth(orderedSeawaterGradients.Count - 2, maxDepth, orderedSeawaterGradients);
            }

            return orderedSeawaterGradients.OrderBy(g => g.DepthMSL).ToList();
        }

        /// <summary>
        /// The list must be sorted by DepthMSL because BinarySearch on the depth list needs that
        /// order. An exact match leaves the rows unchanged.
        /// </summary>
        private List<SeawaterGradientData> AddRowAtDepthIfRequired(double depth, List<SeawaterGradientData> orderedSeawaterGradients)
        {
            List<double> depths = orderedSeawaterGradients.Select(s => s.DepthMSL).ToList();
            int existingDepthIndex = depths.BinarySearch(depth);
            if (existingDepthIndex >= 0)
            {
                return orderedSeawaterGradients.OrderBy(g => g.DepthMSL).ToList();
            }

            // The complement of a negative BinarySearch result is the index of the first larger
            // depth. Subtracting one gives the row just above the gap. Example: for depths 0, 100
            // and 200, searching for 50 returns ~1, so rows 0 and 1 are used.
            int negativeIndex = ~existingDepthIndex;
            return this.CalculateNewInterpolatedSeawaterGradientItemAtDepth(negativeIndex - 1, depth, orderedSeawaterGradients);
        }

        /// <summary>
        /// Appends the interpolated row to the list passed in and then returns a new list sorted by
        /// depth, so callers must use the returned list.
        /// </summary>
        private List<SeawaterGradientData> CalculateNewInterpolatedSeawaterGradientItemAtDepth(int indexBeforeHoleDepthValue, double holeDepthValue, List<SeawaterGradientData> orderedSeawaterGradients)
        {
            var upperSeawaterGradient = orderedSeawaterGradients[indexBeforeHoleDepthValue];
            var lowerSeawaterGradient = orderedSeawaterGradients[indexBeforeHoleDepthValue + 1];
            var newGradientData = CalculateNewInterpolatedSeawaterGradientItemAtDepth(upperSeawaterGradient, lowerSeawaterGradient, holeDepthValue);
            orderedSeawaterGradients.Add(newGradientData);
            return orderedSeawaterGradients.OrderBy(g => g.DepthMSL).ToList();
        }

        /// <summary>
        /// Returns null when either neighbour is missing. Temperature and current velocity are each
        /// interpolated against DepthMSL between the two rows, and the new row takes the requested
        /// depth exactly.
        /// </summary>
        private static SeawaterGradientData CalculateNewInterpolatedSeawaterGradientItemAtDepth(
            SeawaterGradientData upperVal,
            SeawaterGradientData lowerVal,
            double newDepth)
        {
            if (lowerVal == null || upperVal == null)
            {
                return null;
            }

            var newTemperature = DataHelper.InterpolateBFromA(newDepth, upperVal.DepthMSL, upperVal.SeawaterTemperature, lowerVal.DepthMSL, lowerVal.SeawaterTemperature);
            var newCurrentVelocity = DataHelper.InterpolateBFromA(newDepth, upperVal.DepthMSL, upperVal.CurrentVelocity, lowerVal.DepthMSL, lowerVal.CurrentVelocity);
            return new SeawaterGradientData()
            {
                CurrentVelocity = newCurrentVelocity,
                DepthMSL = newDepth,
                SeawaterTemperature = newTemperature,
            };
        }

        /// <summary>
        /// Reads Resources/SeawaterGradients.xml from the folder of the executing assembly. A null
        /// result from deserialization becomes an empty list, so callers always get a list.
        /// </summary>
        public List<SeawaterGradientDataTemplate> LoadAllSeawaterGradientDataTemplates()
        {
            var pathWithAssemblyAndStandardDomainFolders = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var seawaterTempPath = Path.Combine(pathWithAssemblyAndStandardDomainFolders + Path.DirectorySeparatorChar, "Resources", @"SeawaterGradients.xml");
            var allSeawaterGradients = DataHelper.DeserializeFromXMLFile<List<SeawaterGradientDataTemplate>>(seawaterTempPath);
            return allSeawaterGradients ?? new List<SeawaterGradientDataTemplate>();
        }

        public IEnumerable<SeawaterGradientData> GetReadOnlySelectedSeawaterGradientData()
        {
            return this.GetReadOnlySelectedSeawaterGradientData(this.SeaWaterGradientType);
        }

        /// <summary>
        /// UserDefined rows are converted from SeawaterGeothermalTable on each call. Every other
        /// type needs the loaded templates: a null task, a null result or an empty result all give
        /// an empty sequence.
        /// </summary>
        public IEnumerable<SeawaterGradientData> GetReadOnlySelectedSeawaterGradientData(SeaWaterGradient seaWaterGradientType)
        {
            if (seaWaterGradientType == SeaWaterGradient.UserDefined)
            {
                return DataHelper.ConvertGeothermalSurveysToSeawaterGradientDataTable(this.SeawaterGeothermalTable);
            }

            if (this._seawaterGradientTemplatesTask == null || this._seawaterGradientTemplatesTask.Result == null || this._seawaterGradientTemplatesTask.Result.Any() == false)
            {
                return Enumerable.Empty<SeawaterGradientData>();
            }

            // If several templates share a gradient type, the first one in the file wins.
            var seaWaterGradient = this._seawaterGradientTemplatesTask.Result.FirstOrDefault(x => x.SeaWaterGradientType == seaWaterGradientType);
            if (seaWaterGradient == null)
            {
                return Enumerable.Empty<SeawaterGradientData>();
            }
            return seaWaterGradient.SeawaterGradients;
        }

        /// <summary>
        /// Copies the default environment's atmospheric pressure into the model. This happens only
        /// when that service is registered and the workspace's default source is this model's own
        /// DataSource.
        /// </summary>
        private void UpdateAtmosphericPressureFromDefaultEnvironment()
        {
            if (NuSystem.GetService<IDefaultEnvironmentalDataService>() is IDefaultEnvironmentalDataService s)
            {
                if (ProductionWorkspace.CurrentWorkspace.DefaultSource.Id != this.DataSource.Id)
                {
                    // the IDefaultEnvironmentalDataService used is not associated with this Model so do not update Model.AtmosphericPressure as it will be wrong
                    return;
                }
                using (var t = NuDataManager.NewTransaction())
                {
                    t.Lock(this);
                    this.AtmosphericPressure = s.AtmosphericPressure;
                    t.Commit();
                }
            }
        }

        /// <summary>
        /// Reading this property can write data. When the model has no network, one is created and
        /// committed in its own transaction, so repeated reads after that return the first network.
        /// </summary>
        public Network DefaultNetwork
        {
            get
            {
                var value = this.Networks.FirstOrDefault();
                if (value == null)
                {
                    using (var transaction = NuDataManager.NewTransaction())
                    {
                        value = CreateDefaultNetwork();
                        transaction.Commit();
                    }
                }
                return value;
            }
        }

        /// <summary>
        /// Deletes the content of the model without destroying the Model object
        /// </summary>
        public void Clear()
        {
            // Everything below runs in one transaction, so the deletes and the re-linked flow
            // correlation are committed together.
            using (var t = NuDataManager.NewTransaction())
            {
                // Remove the network from the default flow correlation so it does not get deleted below
                FlowCorrelation defaultFlowCorrelationClone = null;
                if (DefaultFlowCorrelation != null && DefaultFlowCorrelation.IsGood)
                {
                    // The clone is detached from its network before the networks are deleted, so
                    // deleting them cannot take the clone with them.
                    defaultFlowCorrelationClone = FacadeAccessor.CreateVersion(DefaultFlowCorrelation, Guid.NewGuid().ToString());
                    defaultFlowCorrelationClone.Network = null;
                }

                // Each loop runs over a copy of the collection, so it can change as items are
                // deleted. Networks are cleared before they are deleted.
                new List<Network>(this.Networks).ForEach(x =>
                {
                    t.Lock(x);
                    x.Clear();
                    FacadeAccessor.Delete(x);
                });
                new List<Fluid>(this.Fluids).ForEach(x =>
                {
                    // Built-in template fluids are kept and every other fluid is deleted.
                    if (x.IsBuiltinTemplate == false)
                    {
                        t.Lock(x);
                        FacadeAccessor.Delete(x);
                    }
                });
                new List<Operation>(this.Operations).ForEach(x =>
                {
                    t.Lock(x);
                    FacadeAccessor.Delete(x);
                });

                // reconnect the DefaultFlowCorrelation to the newly created network if that object wasn't deleted as part of the above process
                if (defaultFlowCorrelationClone != null && (DefaultFlowCorrelation == null || DefaultFlowCorrelation.IsGood == false))
                {
                    t.Lock(defaultFlowCorrelationClone);
                    // Every network was deleted above, so reading DefaultNetwork here creates a
                    // new one for the clone to attach to.
                    defaultFlowCorrelationClone.Network = this.DefaultNetwork;
                    DefaultFlowCorrelation = defaultFlowCorrelationClone;
                }

                t.Commit();
            }
        }

        /// <summary>
        /// Looks up the concrete fluid class for the mode in typeMapping. Modes with no entry
        /// return null and create nothing. A blank name is replaced by get_unique_name before
        /// trimming.
        /// </summary>
        public Fluid CreateFluid(FluidMode fluidType, string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                name = get_unique_name();
            }

            if (this.typeMapping.TryGetValue(fluidType, out System.Type fluidTypeEnum))
            {
                var f = (Fluid)FacadeAccessor.Create(fluidTypeEnum, this.DataSource);
                f.Model = this;
                f.Name = name.Trim();
                return f;
            }
            else
            {
                return null;
            }
        }

        public BlackOilFluid CreateBlackOilFluid()
        {
            return CreateBlackOilFluid(null);
        }

        public BlackOilFluid CreateBlackOilFluid(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                name = get_unique_name();
            }
            // Write access to the model is checked before the object is created, and the same
            // order holds in the other create methods that call WriteAccess.
            Util.WriteAccess(this, false);
            BlackOilFluid blackOilFluid = FacadeAccessor.Create<BlackOilFluid>(this.DataSource);
            blackOilFluid.Model = this;
            blackOilFluid.Name = name.Trim();
            return blackOilFluid;
        }

        /// <summary>
        /// A null component leaves that side of the coefficient unset, while the coefficient value
        /// is always written.
        /// </summary>
        public FluidBinaryCoefficient CreateBinaryCoefficient(FluidComponent component1, FluidComponent component2, double coefficient)
        {
            Infrastructure.Hosting.HostingUtil.WriteAccess(this, false);
            FluidBinaryCoefficient fluidBin = FacadeAccessor.Create<FluidBinaryCoefficient>(this.DataSource);

            fluidBin.Model = this;

            if (component1 != null)
            {
                fluidBin.Component1 = component1;
            }
            if (component2 != null)
            {
                fluidBin.Component2 = component2;
            }
            fluidBin.Coefficient = coefficient;

            return fluidBin;
        }


        public CompositionalFluid CreateCompositionalFluid()
        {
            return CreateCompositionalFluid(null);
        }

        /// <summary>
        /// The new compositional fluid is marked as neither a template nor a built-in template, so
        /// Clear will delete it.
        /// </summary>
        public CompositionalFluid CreateCompositionalFluid(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                name = get_unique_name();
            }
            Util.WriteAccess(this, false);
            CompositionalFluid compoFluid = FacadeAccessor.Create<CompositionalFluid>(this.DataSource);
            compoFluid.Model = this;
            compoFluid.Name = name.Trim();
            compoFluid.IsTemplate = false;
            compoFluid.IsBuiltinTemplate = false;
            return compoFluid;
        }

        public FileBasedFluid CreateFileBasedFluid(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                name = get_unique_name();
            }
            Util.WriteAccess(this, false);
            FileBasedFluid fileBasedFluid = FacadeAccessor.Create<FileBasedFluid>(this.DataSource);
            fileBasedFluid.Model = this;
            fileBasedFluid.Name = name.Trim();
            return fileBasedFluid;
        }

        /// <summary>
        /// A blank name comes from generate_unique_name here, not from get_unique_name as in the
        /// other create methods.
        /// </summary>
        public FluidComponent CreateFluidComponent(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                name = generate_unique_name();
            }
            Util.WriteAccess(this, false);
            FluidComponent fluidComponent = FacadeAccessor.Create<FluidComponent>(this.DataSource);
            fluidComponent.Name = name.Trim();
            fluidComponent.Model = this;
            return fluidComponent;
        }


        public SteamFluid CreateSteamFluid(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                name = get_unique_name();
            }
            Util.WriteAccess(this, false);
            SteamFluid steamFluid = FacadeAccessor.Create<SteamFluid>(this.DataSource);

            steamFluid.Model = this;
            steamFluid.Name = name.Trim();
            return steamFluid;
        }

        /// <summary>
        /// The fluid's Name is the file name without folder or extension. Actualize errors are
        /// gathered and thrown as one AggregateException before any file bytes are copied.
        /// </summary>
        public PVTFluid CreatePVTFluid(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName))
            {
                fileName = get_unique_name();
            }
            Util.WriteAccess(this, false);
            PVTFluid fluid = FacadeAccessor.Create<PVTFluid>(this.DataSource);
            fluid.Model = this;
            fluid.FluidFileName = fileName;
            fluid.Name = System.IO.Path.GetFileNameWithoutExtension(fileName);

            FacadeAccessor.Actualize(fluid, out System.Collections.Generic.IList<Exception> exceptions);
            if (exceptions != null && exceptions.Any())
            {
                throw new AggregateException(exceptions);
            }

            // The file is copied over the fluid's data stream from its start. SetLength then cuts
            // off any leftover tail: an old 100-byte stream given a 60-byte file ends at 60 bytes.
            using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            using (Stream s = fluid.FluidData)
            {
                s.Seek(0, SeekOrigin.Begin);
                fs.CopyTo(s);
                s.SetLength(s.Position);
            }

            fluid.IsTemplate = false;
            fluid.IsBuiltinTemplate = false;

            return fluid;
        }

        /// <summary>
        /// Works like CreatePVTFluid, except that emulsion data, when present, is actualized first.
        /// A failure there throws before the fluid itself is actualized.
        /// </summary>
        public MFLFluid CreateMFLFluid(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName))
            {
                fileName = get_unique_name();
            }
            Util.WriteAccess(this, false);
            MFLFluid fluid = FacadeAccessor.Create<MFLFluid>(this.DataSource);
            fluid.Model = this;
            fluid.FluidFileName = fileName;
            fluid.Name = System.IO.Path.GetFileNameWithoutExtension(fileName);

            // Actualize the fluid as a check for a valid fluid (eg its not a pvt file)
            if (fluid.EmulsionData != null)
            {
                FacadeAccessor.Actualize(fluid.EmulsionData, out System.Collections.Generic.IList<Exception> exceptions);
                if (exceptions != null && exceptions.Any())
                {
                    throw new AggregateException(exceptions);
                }
            }

            FacadeAccessor.Actualize(fluid, out System.Collections.Generic.IList<Exception> exceptions2);
            if (exceptions2 != null && exceptions2.Any())
            {
                throw new AggregateException(exceptions2);
            }

            using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            using (Stream s = fluid.FluidData)
            {
                s.Seek(0, SeekOrigin.Begin);
                fs.CopyTo(s);
                s.SetLength(s.Position);
            }

            fluid.IsTemplate = false;
            fluid.IsBuiltinTemplate = false;

            return fluid;
        }

        /// <summary>
        /// Creates the operation with fixed defaults for borehole fluid, formation fluid and rock.
        /// SetDominoReferences is called before the defaults are set.
        /// </summary>
        public PerforationAnalysisOperation CreatePerforationAnalysisOperation()
        {
            var operation = FacadeAccessor.Create<PerforationAnalysisOperation>(this.DataSource);
            this.SetDominoReferences(operation);

            operation.BoreholeFluidType = BoreholeFluidType.Brine;
            // BoreholeFluidType is set on the line above because this density lookup is keyed by
            // it.
            operation.BoreholeFluidDensity = Constants.DefaultBoreholeFluidDensities[operation.BoreholeFluidType];
            operation.FormationFluidType = FormationFluidType.Oil;

            operation.RockType = RockType.Sandstone;
            operation.Porosity = 0.20;
            operation.BulkDensity = 2500;
            operation.RockStrength = 29992194.29;

            return operation;
        }
    }

    internal static partial class Constants
    {
        /// <summary>The density (kg/m3) a perforation analysis starts with for each borehole fluid; no values are held in this repository.</summary>
        internal static readonly Dictionary<BoreholeFluidType, double> DefaultBoreholeFluidDensities = new Dictionary<BoreholeFluidType, double>();
    }
}
