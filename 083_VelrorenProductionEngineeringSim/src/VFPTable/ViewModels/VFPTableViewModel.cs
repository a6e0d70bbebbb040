/*
 * Presents a VFP table task built on a VFPTablesOperation and keeps the operation's settings in
 * step with what the user picks. The constructor works out the well type from the network path
 * between the producer and the branch terminator, sets the branch end, and builds the flow-rate,
 * gas/oil and gas/water sensitivity lists from the operation's current rate and ratio types. When
 * the user changes one of these selections, the setter writes the matching type back to the
 * operation inside a NuDataManager transaction. It then sets the values of the conditions that no
 * longer apply to NaN. The derived well type decides VFPTableType, which writes
 * GenerateInjectionTable and chooses between the inlet and outlet pressure labels.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Results;
using Velroren.Production.Engineering.Simulation.Controls;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Velroren.Production.Engineering.Simulation.VFPTable.ViewModels
{
	/// <summary>
	/// Also implements IContextRestorer, so GetContextStream can serialize the operation's state
	/// and restore it later.
	/// </summary>
	public class VFPTableViewModel : SingleBranchTaskViewModel, IContextRestorer
	{
		/// <summary>
		/// Kept so the change subscription stays registered for the life of the view model; it
		/// routes every change on the operation to DataSource_Changed.
		/// </summary>
		private readonly ISubscription _dataSourceSubscription;
	    private readonly VFPTablesOperation _operation;
		private SensitivityVariableDisplay _flowRateSensVar;
	    private SensitivityVariableDisplay _gasOilRatioSensVar;
	    private SensitivityVariableDisplay _gasWaterRatioSensVar;
	    private string _pressureString;
	    private List<int> _tableNumbers;
	    /// <summary>
	    /// Producer or Injector as the table is generated; it starts from the operation's
	    /// GenerateInjectionTable flag.
	    /// </summary>
	    private VfpWellType _vfpTableType;
        /// <summary>
        /// Derived from the network path by UpdateWellType and read by UpdateGenerateInjectionTable
        /// to choose VFPTableType.
        /// </summary>
        VfpWellType vfpWellType;

        static VFPTableViewModel()
        {
            // Unknown is left out, so the user can only choose Producer or Injector.
            VFPTypes = new ObservableCollection<VfpWellType>() { VfpWellType.Producer, VfpWellType.Injector };
        }

        /// <inheritdoc />
        public VFPTableViewModel(VFPTablesOperation operation)
			: base(operation)
		{
			_operation = DataSource as VFPTablesOperation;
	        // Assigned to the field directly, so the operation is not written to during
	        // construction.
	        _vfpTableType = operation.GenerateInjectionTable ? VfpWellType.Injector : VfpWellType.Producer;
	        // Must run before PopulateEndEquipments, because that call ends in
	        // UpdateGenerateInjectionTable, which reads vfpWellType.
	        vfpWellType = UpdateWellType();
			InitializeTableNumbers();
			PopulateEndEquipments();
			_dataSourceSubscription = RegisterSubscription(new DomainObjectChangedSubscription(DataSource, DataSource_Changed));

            // The task is queued for validation only when the data source really is a
            // VFPTablesOperation and the base class supplies a validation service.
            if (_operation != null && validationService != null)
            {
                RegisterContent(validationService.QueueInActiveRootItemList(_operation));
            }

            // Runs last and sets the backing fields directly rather than the setters, so building
            // the lists clears no sensitivity values.
            FillPhaseRatioSensitivities();
		}

	    /// <summary>
	    /// Gets the VFP Table types.
	    /// </summary>
	    public static ObservableCollection<VfpWellType> VFPTypes { get; private set; }

	    public SensitivityGridControlViewModel ArtificialLiftSensitivity
	    {
		    get
		    {
				// A new grid view model is built on every read; when the producer has no
				// qualifying lift equipment, this read also resets the first sensitivity entry and
				// returns null.
				return GetArtLiftSensitivityControlViewModel(_operation.SensitivityList[0], CoreStrings.ArtificialLift);
		    }
	    }

        /// <summary>
        /// Gets or sets the flow rate sens var.
        /// </summary>
        public SensitivityVariableDisplay FlowRateSensVar
		{
            get { return _flowRateSensVar; }
			set
			{
                // A change is taken only when the new value and the current value are both
                // non-null and differ, so if FillPhaseRatioSensitivities left the field null, this
                // setter never changes it.
                if (value != null && _flowRateSensVar != null && _flowRateSensVar != value)
                {
                    _flowRateSensVar = value;

                    // Switches the operation's rate type and rebuilds the gas/oil choices before
                    // the change is announced.
                    RefreshGasRatioSensitivites(_flowRateSensVar);
                    OnPropertyChanged("FlowRateSensVar");
                }
			}
		}

        /// <summary>
        /// Gets or sets the flow rate sens vars.
        /// </summary>
        public ObservableCollection<SensitivityVariableDisplay> FlowRateSensVars { get; private set; }

        public List<FlowRateType> FlowRateTypeEnum { get; set; }

        /// <summary>
        /// Gets or sets the gas oil ratio sens variable.
        /// </summary>
        public SensitivityVariableDisplay GasOilRatioSensVar
        {
            get { return _gasOilRatioSensVar; }
            set
            {
                // Null is ignored here, as in FlowRateSensVar and GasWaterRatioSensVar, which
                // also ignore the call while their current value is null.
                if (value != null && _gasOilRatioSensVar != value)
                {
                    _gasOilRatioSensVar = value;

                    // Writes the ratio type to the operation and clears both ratios of the current
                    // rate family, so values typed for the old ratio are not kept.
                    RefreshGasOilRatioCondition(_gasOilRatioSensVar);
                    OnPropertyChanged("GasOilRatioSensVar");
                }
            }
        }

        /// <summary>
        /// Gets or sets the collection of derived gas oil ratio conditions.
        /// </summary>
        public ObservableCollection<SensitivityVariableDisplay> GasOilRatioSensVars { get; private set; }

        /// <summary>
        /// Gets or sets the gas water ratio sens variable.
        /// </summary>
        public SensitivityVariableDisplay GasWaterRatioSensVar
        {
            get { return _gasWaterRatioSensVar; }
            set
            {
                // Follows the same rule as FlowRateSensVar: nothing happens while the current
                // value is null.
                if (value != null && _gasWaterRatioSensVar != null && _gasWaterRatioSensVar != value)
                {
                    _gasWaterRatioSensVar = value;

                    RefreshGasWaterRatioCondition(_gasWaterRatioSensVar);
                    OnPropertyChanged("GasWaterRatioSensVar");
                }
            }
        }

        /// <summary>
        /// Gets or sets the gas/water derived variable.
        /// </summary>
        public ObservableCollection<SensitivityVariableDisplay> GasWaterRatioSensVars { get; private set; }

	    public override ImageSource Image
	    {
			get { return ImageKey.TaskVFPTables.ToImageSource(ImageSizes.Normal16); }
		}

        /// <summary>
        /// Gets an indication if the "Include Temperature" check box should be read only.
        /// The "Include Temperature" check box will be read-only if there is a profile selected, or
        /// if the generate injection check box is checked.
        /// </summary>
        public bool IsIncludeTemperatureReadOnly
        {
            // Any table type other than Standard, or a set injection flag, makes it read-only;
            // DataSource_Changed raises the change notice when either property changes.
            get { return _operation.TableType != ReservoirTableType.Standard || _operation.GenerateInjectionTable; }
        }

	    /// <summary>
	    /// Gets an indication whether the task can be saved from model.
	    /// </summary>
	    public override bool IsPopulateFromModelAllowed
	    {
		    get { return false; }
	    }

	    /// <summary>
	    /// Gets an indication whether the task can update back to model.
	    /// </summary>
	    public override bool IsUpdateBackToModelAllowed
	    {
		    get { return false; }
	    }

        /// <summary>
        /// Gets the maximum number of sensitivity values.
        /// </summary>
	    public int MaxSensitivityValues
	    {
	        get { return _operation.MaxSensitivityValues; }
	    }

        /// <summary>
        /// Gets or sets the output pressure sensitivity variable.
        /// </summary>
	    public SensitivityVariableDisplay OutletPressureSensVar { get; private set; }

	    /// <summary>
	    /// Gets the Inlet pressure string.
	    /// </summary>
	    public string PressureString
	    {
		    get { return _pressureString; }

		    private set
		    {
			    if (_pressureString != value)
			    {
				    _pressureString = value;
				    OnPropertyChanged("PressureString");
			    }
		    }
	    }

        public string RunCmdToolTip { get { return "TestMsg"; } }

        /// <summary>
        /// Gets or sets the Selected Branch Terminator.
        /// </summary>
        /// <value>The selected Branch Terminator name.</value>
        public NamedItem SelectedBranchTerminator
        {
            get { return _operation.BranchTerminator; }
            set
            {
                // A value that is not an Equipment reaches SetValue as null because of the "as"
                // cast.
                if (_operation.BranchTerminator != value)
                {
                    // The terminator change and the rebuild of the branch validation statuses are
                    // committed together in one transaction.
                    using (var tx = NuDataManager.NewTransaction())
                    {
                        SetValue("BranchTerminator", value as Equipment);
                        RebuildBranchItemValidationStatusDictionary();
                        tx.Commit();
                    }

                    // Runs after the commit. vfpWellType is not derived again here, so only the
                    // unknown case looks up the path again, this time with the new terminator.
                    UpdateGenerateInjectionTable();
                }
            }
        }

        /// <summary>
        /// Gets the enumeration of table numbers that can be assigned to the VFP table.
        /// </summary>
        public IEnumerable<int> TableNumbers
        {
            get { return _tableNumbers; }
        }

	    /// <inheritdoc />
	    public override string Title
	    {
		    get { return CoreStrings.VFPTable; }
	    }

        /// <summary>
        /// Gets or sets the VFP Table type.
        /// </summary>
        public VfpWellType VFPTableType
		{
			get { return _vfpTableType; }
			set
			{
				// The operation is written only on a real change, and both injection flags get the
				// same value.
				if (_vfpTableType != value)
				{
					_vfpTableType = value;
					OnPropertyChanged("VFPTableType");
					SetValue("IsUserAskingForInjectionWell", value == VfpWellType.Injector);
					SetValue("GenerateInjectionTable", value == VfpWellType.Injector);
				}

				// Runs even when the type is unchanged, so the label always matches the current
				// type.
				PressureString = (VFPTableType == VfpWellType.Injector) ? CoreStrings.InletPressure : CoreStrings.OutletPressure;

			}
		}

        /// <summary>
        /// Gets or sets the VFP well type.
        /// </summary>
        public VfpWellType VfpWellType
        {
            get { return vfpWellType; }
            set
            {

                // Writes the operation's WellType; VFPTableType is not recomputed from here.
                if (vfpWellType != value)
                {
                    vfpWellType = value;
                    SetValue("WellType", value);
                    OnPropertyChanged("WellType");
                }
            }
        }

        /// <summary>
        /// Gets the context stream which allows the VFP context to be restored at a later time.
        /// </summary>
        /// <returns>The context that can be serialized at a later time in order to restore the VFP context.</returns>
        public byte[] GetContextStream()
        {
            // Wraps the operation in a VFPTableModelContext and serializes it; the bytes are what
            // the caller keeps in order to restore the context later.
            return StreamSerializer.Serialize(new VFPTableModelContext(_operation));
        }

        /// <summary>
        /// All three model sync capabilities are switched off, and the matching handlers below do
        /// nothing.
        /// </summary>
        protected override bool CanPopulateTaskFromModel() { return false; }
        protected override bool CanRestartTask() { return false; }
        protected override bool CanUpdateBackFromTaskToModel() { return false; }

        protected override void OnPopulateTaskFromModel() { }
        protected override void OnUpdateBackFromTaskToModel() { }

	    private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
	    {
            // Only these two properties affect IsIncludeTemperatureReadOnly, so other changes
            // raise no notice.
            if (e.PropertyNames.Contains("TableType") || e.PropertyNames.Contains("GenerateInjectionTable"))
            {
                OnPropertyChanged("IsIncludeTemperatureReadOnly");
            }
	    }

        private void FillPhaseRatioSensitivities()
        {
            // The flow rate and gas/water lists are the same in every rate mode; only the gas/oil
            // list depends on RateType.
            FlowRateSensVars = new ObservableCollection<SensitivityVariableDisplay>()
            {
                new SensitivityVariableDisplay(_operation.LiquidRateCondition, CoreStrings.LiquidFlowrate),
                new SensitivityVariableDisplay(_operation.GasRateCondition, CoreStrings.GasFlowrate)
            };

            GasWaterRatioSensVars = new ObservableCollection<SensitivityVariableDisplay>()
            {
                new SensitivityVariableDisplay(_operation.WaterCutCondition, CoreStrings.WaterCut),
                new SensitivityVariableDisplay(_operation.WGRCondition, CoreStrings.GasWaterRatioType_WGR),
                new SensitivityVariableDisplay(_operation.GWRCondition, CoreStrings.GasWaterRatioType_GWR)
            };

            // If RateType is neither Liquid nor GasFlowRate, the flow rate selection, the gas/oil
            // list and its selection all stay null.
            if (_operation.RateType == FlowRateType.Liquid)
            {
                _flowRateSensVar = FlowRateSensVars.FirstOrDefault(x => x.SensitivityVariable == _operation.LiquidRateCondition);
                GasOilRatioSensVars = new ObservableCollection<SensitivityVariableDisplay>()
                {
                    new SensitivityVariableDisplay(_operation.GORCondition, CoreStrings.GasOilRatioTypes_GOR),
                    new SensitivityVariableDisplay(_operation.GLRCondition, CoreStrings.GasOilRatioTypes_GLR)
                };

                // In liquid mode, any ratio type other than GLR selects GOR, including a gas-mode
                // type left over on the operation.
                switch (_operation.GLRatioType)
                {
                    case GasOilRatioType.GLR:
                        _gasOilRatioSensVar = GasOilRatioSensVars.FirstOrDefault(x => x.SensitivityVariable == _operation.GLRCondition);
                        break;

                    case GasOilRatioType.GOR:
                        _gasOilRatioSensVar = GasOilRatioSensVars.FirstOrDefault(x => x.SensitivityVariable == _operation.GORCondition);
                        break;
                    default:
                        _gasOilRatioSensVar = GasOilRatioSensVars.FirstOrDefault(x => x.SensitivityVariable == _operation.GORCondition);
                        break;
                }
            }
            else if (_operation.RateType == FlowRateType.GasFlowRate)
            {
                _flowRateSensVar = FlowRateSensVars.FirstOrDefault(x => x.SensitivityVariable == _operation.GasRateCondition);
                GasOilRatioSensVars = new ObservableCollection<SensitivityVariableDisplay>()
                {
                    new SensitivityVariableDisplay(_operation.LGRCondition, CoreStrings.GasOilRatioTypes_LGR),
                    new SensitivityVariableDisplay(_operation.OGRCondition, CoreStrings.GasOilRatioTypes_OGR)
                };

                // In gas mode, any ratio type other than LGR selects OGR.
                switch (_operation.GLRatioType)
                {
                    case GasOilRatioType.LGR:
                        _gasOilRatioSensVar = GasOilRatioSensVars.FirstOrDefault(x => x.SensitivityVariable == _operation.LGRCondition);
                        break;

                    case GasOilRatioType.OGR:
                        _gasOilRatioSensVar = GasOilRatioSensVars.FirstOrDefault(x => x.SensitivityVariable == _operation.OGRCondition);
                        break;
                    default:
                        _gasOilRatioSensVar = GasOilRatioSensVars.FirstOrDefault(x => x.SensitivityVariable == _operation.OGRCondition);
                        break;
                }
            }

            // There is no default case: a gas/water ratio type outside these three leaves the
            // selection null, which then blocks GasWaterRatioSensVar from ever changing.
            switch (_operation.GWRatioType)
            {
                case GasWaterRatioType.WGR:
                    _gasWaterRatioSensVar = GasWaterRatioSensVars.FirstOrDefault(x => x.SensitivityVariable == _operation.WGRCondition);
                    break;

                case GasWaterRatioType.GWR:
                    _gasWaterRatioSensVar = GasWaterRatioSensVars.FirstOrDefault(x => x.SensitivityVariable == _operation.GWRCondition);
                    break;

                case GasWaterRatioType.WaterCut:
                    _gasWaterRatioSensVar = GasWaterRatioSensVars.FirstOrDefault(x => x.SensitivityVariable == _operation.WaterCutCondition);
                    break;
            }

            // Built once for the pressure grid; it is never replaced after construction.
            OutletPressureSensVar = new SensitivityVariableDisplay(_operation.PressureCondition, CoreStrings.Pressure);
        }

        private SensitivityGridControlViewModel GetArtLiftSensitivityControlViewModel(SensitivityVariable sensitivityVariable, string sensitivityVariableName)
        {
            List<NamedItem> namedItemList = new List<NamedItem>();

            // Only the first borehole of a WellHead producer is searched, and only tubing strings
            // marked valid are included.
            if (_operation.Producer is WellHead)
            {
                foreach (WellString p in (_operation.Producer as WellHead).Boreholes[0].WellStrings.Where(x => x.IsValidTubing))
                {
                    // Only active gas lift injection, ESP and PCP equipment count as artificial
                    // lift choices.
                    foreach (Equipment equipment in p.DownholeEquipment.Where(eq => (eq is GasLiftInjection || eq is ESP || eq is PCP) && eq.IsActive))
                    {
                        namedItemList.Add(equipment);
                    }
                }
            }

            if (namedItemList.Any())
            {
                WellHead producer = _operation.Producer as WellHead;
                // The gas lift sensitivity entry is added only when at least one lift item was
                // found and the producer uses gas lift valves and has gas lift injections.
                if (producer != null && producer.UseGasliftValve && producer.GasliftInjections.Any())
                {
                    namedItemList.Add(_operation.GasliftSensitivity);
                }
                return new SensitivityGridControlViewModel(namedItemList, sensitivityVariable, sensitivityVariableName, _operation.Model);
            }

            // With no lift equipment, the first sensitivity entry is emptied in one transaction:
            // its owner, base object, names and unit are cleared and every value becomes NaN, so
            // no old lift data remains.
            using (var tx = NuDataManager.NewTransaction())
            {
                var sv = _operation.SensitivityList.First();
                // Each object is locked before it is changed; every value in the list is locked as
                // well, inside the loop.
                tx.Lock(sv);
                sv.PropertyOwner = null;
                sv.BaseObject = null;
                sv.DisplayName = null;
                sv.PropertyName = null;
                sv.UnitMeasurementName = null;
                foreach (var dv in sv.ValuesList)
                {
                    tx.Lock(sv,dv);
                    dv.Value = double.NaN;
                }
                tx.Commit();
            }
            return null;
            
        }

        private GasOilRatioType GetGasOilRatioType(SensitivityVariable sensitivityVariable)
        {
            // Maps by property name, and any name not listed falls to OGR; for example "GLR" gives
            // GLR, while "OGR" or an unknown name both give OGR.
            switch (sensitivityVariable.PropertyName)
            {
                case "GLR":
                    return GasOilRatioType.GLR;
                case "GOR":
                    return GasOilRatioType.GOR;
                case "LGR":
                    return GasOilRatioType.LGR;
                default:
                    return GasOilRatioType.OGR;
            }
        }

        private GasWaterRatioType GetGasWaterRatioType(SensitivityVariable sensitivityVariable)
        {
            // Any name other than WGR or GWR, the water cut condition's name included, maps to
            // WaterCut.
            switch (sensitivityVariable.PropertyName)
            {
                case "WGR":
                    return GasWaterRatioType.WGR;
                case "GWR":
                    return GasWaterRatioType.GWR;
                default:
                    return GasWaterRatioType.WaterCut;
            }
        }

        private void InitializeTableNumbers()
        {
            _tableNumbers = new List<int>();

            // Gives the numbers 1 to 99 inclusive, so 99 entries in ascending order.
            for (int i = 1; i <= 99; ++i)
            {
                _tableNumbers.Add(i);
            }
        }

	    private void PopulateEndEquipments()
	    {
            var eq = EndEquipments;
			using (var tx = NuDataManager.NewTransaction())
			{
			    // The operation is locked before SetBranchEnd so the branch end is changed and
			    // committed in one transaction.
			    tx.Lock(_operation);

                _operation.SetBranchEnd();

				tx.Commit();
			}
            // Runs after the commit so that VFPTableType and the pressure label match the
            // operation after its branch end has been set.
            UpdateGenerateInjectionTable();
	    }

        private void RefreshGasOilRatioCondition(SensitivityVariableDisplay sensitivityVariableDisplay)
        {
            using (var tx = NuDataManager.NewTransaction())
            {
                tx.Lock(_operation);
                _operation.GLRatioType = GetGasOilRatioType(sensitivityVariableDisplay.SensitivityVariable);
                tx.Commit();
            }

            // Both ratio conditions of the active rate family are cleared, not only the one that
            // was left; for example, choosing GLR in liquid mode sets GLRatioType to GLR and sets
            // every GOR and GLR value to NaN.
            if (_operation.RateType == FlowRateType.Liquid)
            {
                SetFlowRateValuesToEmpty(new[] {_operation.GORCondition, _operation.GLRCondition});
            }
            else
            {
                SetFlowRateValuesToEmpty(new[] {_operation.OGRCondition, _operation.LGRCondition });
            }
        }

        private void RefreshGasRatioSensitivites(SensitivityVariableDisplay sensitivityVariableDisplay)
        {
            if (sensitivityVariableDisplay.SensitivityVariable == _operation.LiquidRateCondition)
            {
                // Switching to liquid clears the gas rate and all four gas/oil ratio conditions,
                // so no value is carried across families.
                SetValue("RateType", FlowRateType.Liquid);
                SetFlowRateValuesToEmpty(new[]
                {
                    _operation.GasRateCondition,
                    _operation.GORCondition,
                    _operation.GLRCondition,
                    _operation.OGRCondition,
                    _operation.LGRCondition
                });
                // FirstOrDefault returns null when the entry is missing, and
                // Collection.Remove(null) then just returns false, so this is harmless when the
                // list already holds the liquid pair.
                GasOilRatioSensVars.Remove(GasOilRatioSensVars.FirstOrDefault(x => x.SensitivityVariable == 
                    _operation.OGRCondition));
                GasOilRatioSensVars.Remove(GasOilRatioSensVars.FirstOrDefault(x => x.SensitivityVariable ==
                    _operation.LGRCondition));
                // The adds check first, so running the switch twice cannot add an entry twice;
                // after a switch from gas mode, the list reads GOR then GLR.
                if (GasOilRatioSensVars.All(x => x.SensitivityVariable != _operation.GORCondition))
                {
                    GasOilRatioSensVars.Add(new SensitivityVariableDisplay(_operation.GORCondition, CoreStrings.GasOilRatioTypes_GOR));
                }
                if (GasOilRatioSensVars.All(x => x.SensitivityVariable != _operation.GLRCondition))
                {
                    GasOilRatioSensVars.Add(new SensitivityVariableDisplay(_operation.GLRCondition, CoreStrings.GasOilRatioTypes_GLR));
                }

            }
            else
            {
                // Any selection other than the liquid rate condition is treated as gas flow rate.
                SetValue("RateType", FlowRateType.GasFlowRate);
                SetFlowRateValuesToEmpty(new[]
                {
                    _operation.LiquidRateCondition,
                    _operation.GORCondition,
                    _operation.GLRCondition,
                    _operation.OGRCondition,
                    _operation.LGRCondition
                });
                GasOilRatioSensVars.Remove(GasOilRatioSensVars.FirstOrDefault(x => x.SensitivityVariable ==
                    _operation.GORCondition));
                GasOilRatioSensVars.Remove(GasOilRatioSensVars.FirstOrDefault(x => x.SensitivityVariable ==
                    _operation.GLRCondition));
               if (GasOilRatioSensVars.All(x => x.SensitivityVariable != _operation.OGRCondition))
                {
                    GasOilRatioSensVars.Add(new SensitivityVariableDisplay(_operation.OGRCondition, CoreStrings.GasOilRatioTypes_OGR));
                }
                if (GasOilRatioSensVars.All(x => x.SensitivityVariable != _operation.LGRCondition))
                {
                    GasOilRatioSensVars.Add(new SensitivityVariableDisplay(_operation.LGRCondition, CoreStrings.GasOilRatioTypes_LGR));
                }
            }
            // The first entry is set through the setter, so when it differs from the old
            // selection, RefreshGasOilRatioCondition stores the new type; for example, going from
            // OGR in gas mode to liquid selects GOR and sets GLRatioType to GOR.
            GasOilRatioSensVar = GasOilRatioSensVars.First();
        }

        private void RefreshGasWaterRatioCondition(SensitivityVariableDisplay sensitivityVariableDisplay)
        {
            using (var tx = NuDataManager.NewTransaction())
            {
                tx.Lock(_operation);
                // All three gas/water conditions are then cleared, including the one just chosen,
                // so the user starts that ratio with empty values.
                _operation.GWRatioType = GetGasWaterRatioType(sensitivityVariableDisplay.SensitivityVariable);
                tx.Commit();
            }
          
            SetFlowRateValuesToEmpty(new[]
            {
                    _operation.WGRCondition,
                    _operation.WaterCutCondition,
                    _operation.GWRCondition
            });
        }

        private void SetFlowRateValuesToEmpty(SensitivityVariable[] sensitivityVars)
        {
            foreach (var sensitivityVar in sensitivityVars)
            {
                // A variable whose values are already all NaN, or which has no values, is skipped
                // and no transaction is opened for it.
                if (!sensitivityVar.ValuesList.All(x => double.IsNaN(x.Value)))
                {
                    // Each variable that needs clearing gets its own transaction, so variables
                    // cleared earlier stay committed even if a later one fails.
                    using (var tx = NuDataManager.NewTransaction())
                    {
                        tx.Lock(sensitivityVar);

                        foreach (var value in sensitivityVar.ValuesList)
                        {
                            tx.Lock(sensitivityVar, value);
                            value.Value = double.NaN;
                        }

                        tx.Commit();
                    }
                }
            }
        }

	    private void UpdateGenerateInjectionTable()
	    {
		    // Compares the well type's integer value: 1 sets Injector and 0 sets Producer, while
		    // -1 looks up the path; any other value leaves VFPTableType unchanged.
		    switch ((int)vfpWellType)
		    {
			    case 1:
						VFPTableType = VfpWellType.Injector;
						break;

				case 0:
						VFPTableType = VfpWellType.Producer;
						break;

				case -1:
						UpdateVFPTableTypeWhenWellTypeUnknown();
						break;
		    }

			// Repeats the setter's label update so the label is set even when the switch did not
			// touch VFPTableType.
			PressureString = (VFPTableType == VfpWellType.Injector) ? CoreStrings.InletPressure : CoreStrings.OutletPressure;
	    }

	    private void UpdateVFPTableTypeWhenWellTypeUnknown()
	    {
		    // Looks at the nodes on the paths that FindPathsConnectingNodes returns between the
		    // producer and the branch terminator.
		    var path = new List<NamedItem>(DataSource.Model.DefaultNetwork.FindPathsConnectingNodes(_operation.Producer,
			    _operation.BranchTerminator));

		    var count = path.Count(x => x is WellHead);
		    // Only a path with exactly one wellhead decides the type; with none or with several,
		    // VFPTableType stays as it was.
		    if (count == 1)
		    {
			    VFPTableType = (((WellHead) path.First(x => x is WellHead)).IsInjection) ? VfpWellType.Injector : VfpWellType.Producer;
		    }
	    }

        private VfpWellType UpdateWellType()
        {
            // Uses the same path lookup as UpdateVFPTableTypeWhenWellTypeUnknown, but this one
            // also requires that the producer itself is a WellHead.
            var path = new List<NamedItem>(DataSource.Model.DefaultNetwork.FindPathsConnectingNodes(_operation.Producer, _operation.BranchTerminator));
            int Count = path.Count(x => x is WellHead);
            // For example, a path with one wellhead whose producer is not a WellHead gives
            // Unknown, and so does a path with two wellheads.
            if (Count == 1)
            {
                if (_operation.Producer is WellHead)
                {
                    if ((_operation.Producer as WellHead).IsInjection)
                        return VfpWellType.Injector;
                    else
                        return VfpWellType.Producer;
                }
                else
                    return VfpWellType.Unknown;
            }
            return VfpWellType.Unknown;
      }
	}
}
