/*
 * Defines the abstract Operation facade. Its persisted properties read and write an
 * IImplOperation, and every write calls Util.WriteAccess first. Model references are converted
 * between facade and implementation objects through the host's Admin. Boundary conditions
 * (BoundaryPair) are built from network elements: wells, inflows, sources, junctions, sinks,
 * injectors and zones. Pressures and flow rates are copied across, and fluid ratios come from an
 * override, a black-oil fluid, or a compositional flash at standard conditions, with an optional
 * cache. The class also validates sensitivity variables and well VPC or multi-pointing settings,
 * and exposes virtual keyword hooks whose base versions return empty or neutral values.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;
    using Velroren.Production.Engineering.Model.StandardDomain.Validators;
    using Velroren.Production.Engineering.Model.StandardDomain.Sensitivity;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
    using Velroren.Production.Engineering.Model.StandardDomain.Export;

    [System.Serializable]
	[System.ComponentModel.Description("")]
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public abstract partial class Operation : ModelItem, IHasModelContext, IOperationExtension, IOperation
    {
        #region properties
        /// <summary>
        /// The implementation interface type that backs this facade, exposed as a static value for
        /// code that works from the facade type.
        /// </summary>
        public static System.Type InterfaceType { get { return typeof(IImplOperation); } }
        /// <summary>
        /// The getter converts the stored implementation item to a facade. The setter converts the
        /// facade back with ToImpl and casts it to IImplModelItem, so the value must map to an
        /// implementation of that kind.
        /// </summary>
        [System.ComponentModel.Description("")]
        public Velroren.Production.Engineering.Model.StandardDomain.ModelItem Context { get { return this.FacadeAccessor.Host.Admin.ToFacade<Velroren.Production.Engineering.Model.StandardDomain.ModelItem>(this.OperationImpl.Context); } set { Util.WriteAccess(this); this.OperationImpl.Context = (IImplModelItem)this.FacadeAccessor.Host.Admin.ToImpl(value); } }
        /// <summary>
        /// Returns the implementation-level boundary collection directly from OperationImpl.
        /// Facade-typed counterparts are held in the matching fields below.
        /// </summary>
        private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplBoundaryPair> GetBoundaryConditionsImpl()
        {
            return OperationImpl.BoundaryConditions;
        }
        /// <summary>
        /// Holds the facade-typed boundary collection. OnUncache sets it back to null.
        /// </summary>
        private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<Velroren.Production.Engineering.Model.StandardDomain.BoundaryPair> _boundaryConditions;
        
        private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplRateConstraintItem> GetRateConstraintsImpl()
        {
            return OperationImpl.RateConstraints;
        }
        /// <summary>
        /// Holds the facade-typed rate constraint collection. OnUncache sets it back to null.
        /// </summary>
        private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<Velroren.Production.Engineering.Model.StandardDomain.RateConstraintItem> _rateConstraints;
        
        private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplSensitivityVariable> GetSensitivityListImpl()
        {
            return OperationImpl.SensitivityList;
        }
        /// <summary>
        /// Holds the facade-typed sensitivity collection. OnUncache sets it back to null.
        /// </summary>
        private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<Velroren.Production.Engineering.Model.StandardDomain.SensitivityVariable> _sensitivityList;
        
		[System.ComponentModel.Description("Operation Description")]
        public System.String Description
        {
            get { return this.OperationImpl.Description; }
            // WriteAccess runs before the value reaches the implementation, like every other
            // setter in this class.
            set { Util.WriteAccess(this); this.OperationImpl.Description = value; }
        }
        
		[System.ComponentModel.Description("Flowrate condition")]
        public Velroren.Production.Engineering.Model.StandardDomain.FlowRateCondition FlowRateCondition
        {
            get { return this.OperationImpl.FlowRateCondition; }
            set { Util.WriteAccess(this); this.OperationImpl.FlowRateCondition = value; }
        }
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Pressure")]
		[System.ComponentModel.Description("Flowrate condition pressure")][System.ComponentModel.DefaultValue(101352.93)][Validator(GreaterThanOrEqualTo=0)]
        public System.Double FlowRateConditionPressure
        {
            get { return this.OperationImpl.FlowRateConditionPressure; }
            set { Util.WriteAccess(this); this.OperationImpl.FlowRateConditionPressure = value; }
        }
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Temperature")]
		[System.ComponentModel.Description("Flowrate condition temperature")][System.ComponentModel.DefaultValue(288.70556)][Validator(GreaterThanOrEqualTo=0)]
        public System.Double FlowRateConditionTemperature
        {
            get { return this.OperationImpl.FlowRateConditionTemperature; }
            set { Util.WriteAccess(this); this.OperationImpl.FlowRateConditionTemperature = value; }
        }
        
		[System.ComponentModel.Description("")]
        public Velroren.Production.Engineering.Model.StandardDomain.Model Model
        {
            get { return this.FacadeAccessor.Host.Admin.ToFacade<Velroren.Production.Engineering.Model.StandardDomain.Model>(this.OperationImpl.Model); }
            // The facade is converted to its implementation with ToImpl and cast to IImplModel
            // before it is stored.
            set { Util.WriteAccess(this); this.OperationImpl.Model = (IImplModel)this.FacadeAccessor.Host.Admin.ToImpl(value); }
        }
        [Validator(Required=true)]
		[System.ComponentModel.Description("Operation Name")]
        public System.String Name
        {
            get { return this.OperationImpl.Name; }
            set { Util.WriteAccess(this); this.OperationImpl.Name = value; }
        }
        
		[System.ComponentModel.Description("Operation ID")]
        /// <summary>
        /// The key the engine's command line names the operation by. Nothing in the model gives it
        /// another form than the operation's id, so it is that.
        /// </summary>
        public string OperationKey
        {
            get { return OperationID; }
        }

        /// <summary>
        /// Initialize fills this with a new GUID string when the operation is created. OperationKey
        /// reads it unchanged.
        /// </summary>
        public System.String OperationID
        {
            get { return this.OperationImpl.OperationID; }
            set { Util.WriteAccess(this); this.OperationImpl.OperationID = value; }
        }
        
		[System.ComponentModel.Description("")]
        public Velroren.Production.Engineering.Model.StandardDomain.OptionCollection Options
        {
            get { return this.FacadeAccessor.Host.Admin.ToFacade<Velroren.Production.Engineering.Model.StandardDomain.OptionCollection>(this.OperationImpl.Options); }
            // The facade is stored as its IImplOptionCollection implementation. GetOrCreateOption
            // later searches this collection's Options by name.
            set { Util.WriteAccess(this); this.OperationImpl.Options = (IImplOptionCollection)this.FacadeAccessor.Host.Admin.ToImpl(value); }
        }
        
		[System.ComponentModel.Description("")]
        public Velroren.Production.Engineering.Model.StandardDomain.Study Study
        {
            get { return this.FacadeAccessor.Host.Admin.ToFacade<Velroren.Production.Engineering.Model.StandardDomain.Study>(this.OperationImpl.Study); }
            set { Util.WriteAccess(this); this.OperationImpl.Study = (IImplStudy)this.FacadeAccessor.Host.Admin.ToImpl(value); }
        }
        
		[System.ComponentModel.Description("Use Phase Ratio")]
        public System.Boolean UsePhaseRatio
        {
            get { return this.OperationImpl.UsePhaseRatio; }
            set { Util.WriteAccess(this); this.OperationImpl.UsePhaseRatio = value; }
        }
        #endregion
        #region reflection


        /// <summary>
        /// Registers a getter for each exposed property, including the three collections. Add is
        /// used, so a key that is already present raises an exception instead of being replaced.
        /// The base class adds its own entries after these.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<System.String, OdtDictionaryBase.Getter> dict)
        {
            dict.Add("OperationID", me => (me as Operation).OperationID);
            dict.Add("Name", me => (me as Operation).Name);
            dict.Add("Description", me => (me as Operation).Description);
            dict.Add("UsePhaseRatio", me => (me as Operation).UsePhaseRatio);
            dict.Add("FlowRateCondition", me => (me as Operation).FlowRateCondition);
            dict.Add("FlowRateConditionTemperature", me => (me as Operation).FlowRateConditionTemperature);
            dict.Add("FlowRateConditionPressure", me => (me as Operation).FlowRateConditionPressure);
            dict.Add("Model", me => (me as Operation).Model);
            dict.Add("Context", me => (me as Operation).Context);
            dict.Add("Study", me => (me as Operation).Study);
            dict.Add("Options", me => (me as Operation).Options);
            dict.Add("BoundaryConditions", me => (me as Operation).BoundaryConditions);
            dict.Add("RateConstraints", me => (me as Operation).RateConstraints);
            dict.Add("SensitivityList", me => (me as Operation).SensitivityList);
            base.GetAttributeValue(dict);
        }

        /// <summary>
        /// Clears the three collection fields so that no facade collection obtained before the
        /// uncache is kept by this object.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            _boundaryConditions = null;
            _rateConstraints = null;
            _sensitivityList = null;
        }

        /// <summary>
        /// Registers setters for the scalar and reference properties only; the three collections
        /// get no setter. Each lambda unboxes with an exact cast, so a boxed int passed for
        /// FlowRateConditionPressure throws InvalidCastException rather than becoming 5.0. The
        /// indexer replaces any existing entry for a key.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<System.String, OdtDictionaryBase.Setter> dict)
        {
            dict["OperationID"] = (me, value) => (me as Operation).OperationID = (System.String)value;
            dict["Name"] = (me, value) => (me as Operation).Name = (System.String)value;
            dict["Description"] = (me, value) => (me as Operation).Description = (System.String)value;
            dict["UsePhaseRatio"] = (me, value) => (me as Operation).UsePhaseRatio = (System.Boolean)value;
            dict["FlowRateCondition"] = (me, value) => (me as Operation).FlowRateCondition = (Velroren.Production.Engineering.Model.StandardDomain.FlowRateCondition)value;
            dict["FlowRateConditionTemperature"] = (me, value) => (me as Operation).FlowRateConditionTemperature = (System.Double)value;
            dict["FlowRateConditionPressure"] = (me, value) => (me as Operation).FlowRateConditionPressure = (System.Double)value;
            dict["Model"] = (me, value) => (me as Operation).Model = (Velroren.Production.Engineering.Model.StandardDomain.Model)value;
            dict["Context"] = (me, value) => (me as Operation).Context = (Velroren.Production.Engineering.Model.StandardDomain.ModelItem)value;
            dict["Study"] = (me, value) => (me as Operation).Study = (Velroren.Production.Engineering.Model.StandardDomain.Study)value;
            dict["Options"] = (me, value) => (me as Operation).Options = (Velroren.Production.Engineering.Model.StandardDomain.OptionCollection)value;
            base.SetAttributeValue(dict);
        }
        #endregion reflection
        #region Equals
        
        /// <summary>
        /// Returns false when o is a non-null object of another type. Otherwise both sides go to
        /// the == operator, so a null o is compared as a null Operation.
        /// </summary>
        public override bool Equals(Object o)
        {
            Operation casted = o as Operation;
            if (o != null && (object)casted == null)
            {
                return false;
            }
            return (this == casted);
        }
        
        /// <summary>
        /// Hashes on DurableId so that two facades for the same durable object give the same hash
        /// code.
        /// </summary>
        public override int GetHashCode()
        {
            return ((OdtDomainObjectBase)this).DurableId.GetHashCode();
        }
        #endregion Equals
        
        #region operators
        
        public static bool operator ==(Velroren.Production.Engineering.Model.StandardDomain.Operation operation1, Velroren.Production.Engineering.Model.StandardDomain.Operation operation2)

        {

            // Defers to the shared domain-object helper, so identity is decided there rather than
            // by reference equality.
            return Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.OdtDomainObjectBase.OperatorEqualEqualHelper(operation1, operation2 );
        }

        
        public static bool operator !=(Velroren.Production.Engineering.Model.StandardDomain.Operation operation1, Velroren.Production.Engineering.Model.StandardDomain.Operation operation2)

        {
            // Defined as the exact negation of ==, so the two operators can never disagree.
            return !(operation1 == operation2);
        }
        #endregion Operators
        #region constructor

        internal Operation(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
        { }

        /// <summary>
        /// Passes a null facade accessor to the base constructor.
        /// </summary>
        internal Operation(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl)
        { }

        /// <summary>
        /// Every persisted property goes through this cast of Implementation, so the backing object
        /// must implement IImplOperation.
        /// </summary>
        private IImplOperation OperationImpl { get { return (IImplOperation)this.Implementation; } }

        private Operation NullFacade { get { return this.FacadeAccessor.Host.Admin.ToFacade<Operation>(null); } }
        #endregion constructor
    }

	// Operation.cs
	public abstract partial class Operation
	{
		
		/// <summary>
		/// Walks SensitivityList. Variables with no base object or no property name are skipped.
		/// For each remaining one, the displayable sensitivities for its object and type are
		/// regenerated for this model and operation, and the variable is reset unless an entry
		/// matches both its PropertyName and its BaseObject. For example, if an entry matches the
		/// property name but refers to another object, the variable is still reset.
		/// </summary>
		public void ValidateSensitivityVariables()
		{
			foreach(var sensVariable in this.SensitivityList)
			{
			    // We dont need to validate the sensitivity variable if its empty
			    if(sensVariable.BaseObject == null || string.IsNullOrEmpty(sensVariable.PropertyName))
			    {
			       continue;
			    }

				var sensVariableDisplayList = DisplaySensitivitiesHelper.GenerateDisplaySensitivityList(sensVariable.BaseObject, sensVariable.VariableType, this.Model, this, false, null);

				// Reset this sensitivity if its property is not supported by the Operation (i.e. because of active equipment)
				if (!sensVariableDisplayList.Any(sensVarDisplay => sensVarDisplay.PropertyName == sensVariable.PropertyName && 
                                                                   sensVarDisplay.BaseObject == sensVariable.BaseObject))
				{
					sensVariable.Reset();
				}
			}
		}

		/// <summary>
		/// Virtual so that a derived operation can raise or lower the cap from the default of 100.
		/// </summary>
		public virtual int MaxSensitivityValues => 100;
		
		/// <summary>
		/// Formats the limit message with the current MaxSensitivityValues, so an override of the
		/// cap is reflected in the text.
		/// </summary>
		public string MaxSensitivityValuesValidationMessage => string.Format(CoreResourceStrings.Validation_SimulationSensitivity_ValuesNumberLimit, MaxSensitivityValues);

		/// <summary>
		/// True when at least one variable has both an owner property and a value. An empty
		/// sequence gives false.
		/// </summary>
		public bool HasValidSensitivity => SensitivityVariables.Any(s => s.OwnerPropertyAndValueSpecified());
		/// <summary>
		/// Virtual so that a derived operation can change which variables HasValidSensitivity
		/// checks. The base uses the persisted SensitivityList.
		/// </summary>
		public virtual IEnumerable<SensitivityVariable> SensitivityVariables => SensitivityList;
		/// <summary>
		/// The base returns an empty string for every input. The keyword and line hooks that follow
		/// are also virtual and return empty or neutral values unless a derived operation overrides
		/// them.
		/// </summary>
		public virtual string InletLine(NamedItem deepestCompletion)
		{
			return string.Empty;
		}
		
		public virtual string GetPwStaticLine(NamedItem completion)
		{
			return string.Empty;
		}

		public virtual string GetTemperatureLine(NamedItem completion)
		{
			return string.Empty;
		}

		public virtual string GetCompletionModelKeywordText(NamedItem completion, string subCode)
		{
			return string.Empty;
		}

		public virtual string GetEspKeywordText(Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine.IImplESPDescription espDescription, string subCode)
		{
			return string.Empty;
		}

		public virtual string GetPcpKeywordText( PCP pcp, string subCode )
		{
			return string.Empty;
		}

		public virtual string GetGLPortKeywordText(GasLiftInjection gasLiftInjection, string subCode)
		{
			return string.Empty;
		}

		public virtual string GetKeywordText(NamedItem namedItem, string subCode)
		{
			return string.Empty;
		}

		/// <summary>
		/// The base reports no sensitivity on any property.
		/// </summary>
		public virtual bool HasSensitivityOnProperty(NamedItem namedItem, string propertyName)
		{
			return false;
		}
		/// <summary>
		/// The base returns null for every item and sub-code.
		/// </summary>
		public virtual object GetKeywordValue(NamedItem namedItem, string subCode)
		{
			return null;
		}

		public virtual string GetGLInjectionValveSystemKeywordText(WellHead well, string subCode)
		{
			return string.Empty;
		}
		/// <summary>
		/// The base operation reports no pressure iteration.
		/// </summary>
		public virtual bool isPressureIteration()
		{
			return false;
		}
		public virtual string GetFluidOverrideLine(IFluidSource fluidSource)
		{
			return string.Empty;
		}
		/// <summary>
		/// The base leaves the node list unchanged.
		/// </summary>
		public virtual void ModifyFlowLineNodesForTemperatureAndPressure(Flowline flowLine, List<string> nodes)
		{

		}

		/// <summary>
		/// Includes only non-null wells of the default network whose IsGood is true.
		/// </summary>
		public virtual IEnumerable<WellHead> OperationWells =>
			Model.DefaultNetwork.Wells.Where(w => w != null && w.IsGood);

		/// <summary>
		/// Membership is tested on the exact runtime type, so a class derived from a listed
		/// operation type is not included unless it is added to the set itself.
		/// </summary>
		public bool SupportsGLDiag => _operationSupportingGlDiagnostics.Contains(this.GetType());

		public bool SupportsCorrosion => _operationSupportingCorrosion.Contains(this.GetType());

		public bool SupportsVPC => _operationSupportingVpcValve.Contains(this.GetType());

		/// <summary>
		/// Lists the operation types for which SupportsVPC is true. GLDiagnosticsOperation is
		/// listed here but not in the gas-lift diagnostics set, and NodalAnalysisOperation is the
		/// reverse.
		/// </summary>
		protected static readonly HashSet<Type> _operationSupportingVpcValve = new HashSet<Type>
		{
			typeof(PressureTempProfileOperation),
			typeof(SystemAnalysisOperation),
			typeof(GLDiagnosticsOperation),
			typeof(DataComparisonOperation),
			typeof(WellCalibrationOperation)
		};
		
		/// <summary>
		/// Lists the operation types for which SupportsGLDiag is true. ValidateWellMultiPointing
		/// also uses this set to decide whether a multi-pointing well needs a warning.
		/// </summary>
		private static readonly HashSet<Type> _operationSupportingGlDiagnostics = new HashSet<Type>
		{
			typeof(PressureTempProfileOperation),
			typeof(SystemAnalysisOperation),
			typeof(DataComparisonOperation),
			typeof(NodalAnalysisOperation),
			typeof(WellCalibrationOperation)
		};

		/// <summary>
		/// Lists the operation types for which SupportsCorrosion is true. Matching is by exact
		/// type.
		/// </summary>
		private static readonly HashSet<Type> _operationSupportingCorrosion = new HashSet<Type>()
		{
            typeof(PressureTempProfileOperation),
			typeof(SystemAnalysisOperation),
			typeof(NetworkSimOperation),
			typeof(SystemPerformanceOperation),
			typeof(NodalAnalysisOperation),
			typeof(WellCalibrationOperation)
		};

		#region Ignore Inactive Completions
		/// <summary>
		/// Held on this facade rather than on OperationImpl, and absent from the attribute
		/// dictionaries, unlike the persisted properties.
		/// </summary>
		private bool _ignoreInactive;
		public virtual bool IgnoreInactive
		{
			get { return _ignoreInactive; }
			set { _ignoreInactive = value; }
		}

		#endregion
		

		#region Retrieve Partial Results
		/// <summary>
		/// Like IgnoreInactive, this is a plain field of this object rather than a value stored
		/// through OperationImpl.
		/// </summary>
		private bool _retrievePartialResults;
		public bool RetrievePartialResults
		{
			get { return _retrievePartialResults; }
			set { _retrievePartialResults = value; }
		}

		#endregion

		public virtual ICollection<Branch> GetAllBranches()
		{
			return Model.DefaultNetwork.GetAllBranches();
		}

		#region WellImport

		/// <summary>
		/// The transaction argument is not passed on. Only the two wells and the warning sink reach
		/// the copy logic.
		/// </summary>
		public virtual void OnWellImported(WellHead original, WellHead imported, 
			INuTransaction t, IImportWarnings importWarnings)
		{
			UpdateOperationStandardProperties(original, imported, importWarnings);
		}

		/// <summary>
		/// Copies boundary values from the original well to the imported one in two passes. First,
		/// the well-level pairs are matched by their position in BoundaryConditions, and the counts
		/// must be equal or a warning is raised and the method stops. Then perforations are matched
		/// by name. The first perforation that has a boundary pair but no same-named counterpart
		/// raises a warning and ends the method, so later perforations are not copied.
		/// </summary>
		private void UpdateOperationStandardProperties(WellHead original, WellHead imported,
			IImportWarnings warnings)
		{
			var orig = original;
			var copy = imported;
			var origBCs = BoundaryConditions.Where(bc => bc.BoundaryNode.Id == orig.Id).ToList();
			var copyBCs = BoundaryConditions.Where(bc => bc.BoundaryNode.Id == copy.Id).ToList();
			if (origBCs.Count != copyBCs.Count)
			{
				warnings.AddWarning(
					string.Format(
						CoreResourceStrings.Operation_Import_Update_Perforations_Different_Number_of_Boundary)
				);
				return;
			}

			// Pairs are matched by index, so the order of BoundaryConditions decides which
			// original pair goes to which copy.
			for (var i = 0; i < origBCs.Count; i++)
				CopyBoundaryCondition(origBCs[i], copyBCs[i]);

			var origPerfs = orig.AllEquipments<Perforation>().ToList();
			var copyPerfs = copy.AllEquipments<Perforation>().ToList();

			// A differing perforation count stops the method with a warning, even though the
			// well-level pairs were already copied above.
			if (origPerfs.Count != copyPerfs.Count)
			{
				warnings.AddWarning(
					string.Format(
						CoreResourceStrings.Operation_Import_Update_Perforations_Number_Different1_Name_Well,
						Name, imported.Name
					)
				);
				return;
			}

			foreach (var perf in origPerfs)
			{
				// Perforations with no boundary pair in this operation are skipped without a
				// warning.
				var origPerfBc = BoundaryConditions.FirstOrDefault(bc => bc.BoundaryNode.Id == perf.Id);
				if (origPerfBc == null)
					continue;

				var importedPerf = copyPerfs.FirstOrDefault(p => p.Name == perf.Name);
				if (importedPerf == null)
				{
					warnings.AddWarning(string.Format(
						CoreResourceStrings.Operation_Import_Update_Perforations_Cant_Find_In_New_Well, Name, perf.Name, imported.Name)
					);
					return;
				}

				// If the imported perforation has no boundary pair, nothing is copied and the loop
				// continues.
				var importedPerfBC = BoundaryConditions.FirstOrDefault(bc => bc.BoundaryNode.Id == importedPerf.Id);
				if (importedPerfBC != null)
					CopyBoundaryCondition(origPerfBc, importedPerfBC);
			}

		}

		/// <summary>
		/// Copies each public property that is readable and writable and not excluded, from orig to
		/// imported. For example, a readable and writable Pressure is copied, while Name, Id and
		/// BoundaryNode keep the imported pair's own values.
		/// </summary>
		protected void CopyBoundaryCondition(BoundaryPair orig, BoundaryPair imported)
		{
			foreach (var p in _ImportCopyableBoundaryConditionProperties)
			{
				if (p.CanRead && p.CanWrite && p.MemberType == System.Reflection.MemberTypes.Property)
				{
					var value = p.GetValue(orig);
					p.SetValue(imported, value);
				}
			}
		}
		#endregion
		/// <summary>
		/// Builds the property sequence on first use and keeps it in a static field, so
		/// GetProperties runs once. The Where filter is deferred, so the exclusion test runs again
		/// on each enumeration.
		/// </summary>
		private static IEnumerable<System.Reflection.PropertyInfo> _ImportCopyableBoundaryConditionProperties
		{
			get
			{
				if (_importCopyableBoundaryConditionProperties == null)
					_importCopyableBoundaryConditionProperties = CollectImportCopyableBoundaryConditionProperties();
				return _importCopyableBoundaryConditionProperties;
			}
		}

		private static IEnumerable<System.Reflection.PropertyInfo> _importCopyableBoundaryConditionProperties;

		private static IEnumerable<System.Reflection.PropertyInfo> CollectImportCopyableBoundaryConditionProperties()
		{
			// Names excluded from the import copy: identity, the links to the node, operation and
			// completion, and their string forms. These must keep the imported pair's own values.
			var forbiddenProps = new HashSet<string>
			{
				"Id",
				"DomainClass",
				"Name",
				"BoundaryNode",
				"BoundaryNodeString",
				"BoundaryNodeWellString",
				"Operation",
				"OperationString",
				"CompletionName",
				"CompletionNameString"
			};
			var properties = typeof(BoundaryPair).GetProperties()
				.Where(p => !forbiddenProps.Contains(p.Name));
			return properties;
		}

		#region Blackout Source

		/// <summary>
		/// Returns true for a well head, a source, or a junction marked TreatAsSource. Any other
		/// object, including null, gives false.
		/// </summary>
		public bool IsValidContextForBranchOperations(object context)
		{
			if (context is WellHead || context is Source)
				return true;

			var junc = context as Junction;
			if (junc != null && junc.TreatAsSource)
				return true;

			return false;
		}
		#endregion
		
		/// <summary>
		/// With the VPC flag on, only SupportsVPC matters and the well is not read. With the flag
		/// off, the well must be multi-pointing and the operation must support gas-lift
		/// diagnostics.
		/// </summary>
		public bool VpcOrMultiPointing(WellHead well) => (VpcFlag.IsVpcActive() && SupportsVPC) ||
		                                  (!VpcFlag.IsVpcActive() && well.IsMultiPointing && SupportsGLDiag);

		/// <summary>
		/// Returns a warning only when the VPC flag is off, the well is non-null and
		/// multi-pointing, and this exact operation type is not in the gas-lift diagnostics set. In
		/// every other case it returns null.
		/// </summary>
		public ValidationIssue ValidateWellMultiPointing(WellHead well)
		{
			if (VpcFlag.IsVpcActive())
				return null;
			if (well == null ||
				!well.IsMultiPointing ||
				_operationSupportingGlDiagnostics.Contains(GetType()))
				return null;

			// Builds the well label, adding the colon and the well's name only when the name is
			// not empty.
			string pathPrefix = $"{CoreResourceStrings.Validation_Well}{(string.IsNullOrEmpty(well.Name) ? "" : $"{CoreResourceStrings.Validation_Colon}{well.Name}")}";
			// The navigation path ends at the multi-pointing setting of the well's first gas-lift
			// injection. GetPath joins the parts with the resource path separator.
			var path = new List<string>
			{
				pathPrefix, 
				CoreResourceStrings.Validation_ArtificialLiftEquipment, 
				well.GasliftInjections.First().Name, 
				CoreResourceStrings.Validation_EnableMultiPointing
			};
			var title = $"{CoreResourceStrings.ValidationHeading} {CoreResourceStrings.MultiPointingWarning}";
			var issue = new ValidationIssue(GetPath(path), 
				this, "VpcOrMultiPointing", well, null, ValidationMessageType.Others, title)
			{
				RedirectTo = well
			};

			// Raised as a warning level, and RedirectTo points at the well rather than at the
			// operation.
			issue.setValidationIssueLevel(ValidationIssueLevel.ValidationWarning);
			return issue;
		}

		/// <summary>
		/// Yields only for network operations, and yields nothing otherwise. Flagged flowlines come
		/// first, then flagged wells. When neither yields anything, the model-level heat and
		/// correlation item is returned as the single element. The method is an iterator, so the
		/// checks run only when the result is enumerated.
		/// </summary>
		public virtual IEnumerable<IHeatTransferAndFlowCorrelations> GetWellsAndFlowlinesForTpaValidation()
		{
			
			var op = this as INetworkOperation;
			if (op == null)
			{
				yield break;
			}
			var foundAnItem = false;

			foreach (var flowLine in Model.DefaultNetwork.Flowlines.Where(f => f.ShouldCheckForTpaValidation))
			{
				foundAnItem = true;
				yield return flowLine;
			}

			foreach (var well in Model.DefaultNetwork.Wells.Where(f => f.ShouldCheckForTpaValidation))
			{
				foundAnItem = true;
				yield return well;
			}

			if (!foundAnItem)
			{
				yield return OperationTpaValidator.ModelHeatAndCorrelationItem;
			}
		}

		public virtual string VpcWarningPropertyName => CoreStrings.UseVPCForGasLift;

		/// <summary>
		/// The gate is the opposite of ValidateWellMultiPointing: this warns only when the VPC flag
		/// is on and a non-null well uses a gas-lift valve. The issue redirects to the model, and
		/// its path leads to the advanced simulation option named by VpcWarningPropertyName.
		/// </summary>
		public virtual ValidationIssue ValidateWellVpc(WellHead well)
		{
			if (!VpcFlag.IsVpcActive())
				return null;
			if (well == null ||
				!well.UseGasliftValve)
				return null;

			var path = GetPath(new List<string>
			{
				CoreResourceStrings.Validation_SimulationSettings, 
				CoreResourceStrings.Validation_SimulationSettings_AdvancedOptions,
				VpcWarningPropertyName
			});
			var title = $"{CoreResourceStrings.ValidationHeading} {CoreResourceStrings.VpcWarning}";
			var issue = new ValidationIssue(path,
											this,
											VpcWarningPropertyName,
				this, null, ValidationMessageType.Others, title)
			{
				RedirectTo = Model
			};

			issue.setValidationIssueLevel(ValidationIssueLevel.ValidationWarning);
			return issue;
		}
		
		/// <summary>
		/// Joins the elements with the localized separator. For example, the parts A, B and C with
		/// separator " &gt; " give "A &gt; B &gt; C".
		/// </summary>
		protected static string GetPath(IEnumerable<string> elements)
		{
			return string.Join(CoreResourceStrings.Validation_PathSeparator, elements);
		}

		#region SuspendBoundaryNodeOperations
		public bool NoBoundaryNode { get; private set; }
		/// <summary>
		/// Sets NoBoundaryNode to true until the returned token is disposed, which sets it back to
		/// false. It is meant to be used in a using block around the work that must not create
		/// boundary nodes.
		/// </summary>
		public IDisposable SuspendBoundaryNodeCreation()
		{
			Action dispose = () => NoBoundaryNode = false;
			NoBoundaryNode = true;
			return new DisposableToken(dispose);
		}
		#endregion

		/// <summary>
		/// Rejects only the pairing of a Python-calculated variable with FlowRateCondition. For
		/// example, Python with FlowRateCondition gives false, while Python with a null variable
		/// gives true because the property name becomes empty.
		/// </summary>
		public virtual bool CanAddSensitivityVariableToList(SensitivityVariableDisplay sensitivityVariable,
			CalcVariableType calculatedVariableType)
		{
			var propertyName = sensitivityVariable != null ? sensitivityVariable.PropertyName : string.Empty;
			return calculatedVariableType != CalcVariableType.Python || propertyName != "FlowRateCondition";
		}

		public virtual string GetNodePressureAndTemperatureForKeywordWriter(double md, bool isInletOutletEquipment = false)
		{
			return string.Empty;
		}

		public virtual IEnumerable<double> GetExtraNodeDepthsForKeywordWriter()
		{
			return Enumerable.Empty<double>();
		}

		#region IOperationExtension

		/// <summary>
		/// The base initialization runs first. On creation, the operation gets a new GUID as its
		/// id. A fresh option collection is created only when the object is not a clone, so a
		/// cloned create receives a new id but no new options from this method.
		/// </summary>
		public override void Initialize(bool isCreate, bool isClone)
		{	
			base.Initialize(isCreate, isClone);

			if (isCreate)
			{
				OperationID = Guid.NewGuid().ToString();
				if (!isClone)
				{
					var domainObjectHost = NuSystem.GetService<IDomainObjectHost>();
					Options = OptionCollectionAccessor.GetFacadeAccessor(domainObjectHost).Create(this.DataSource);
				}
			}
		}

		/// <summary>
		/// The explicit interface member returns the runtime type of this object, matching
		/// object.GetType.
		/// </summary>
		Type IOperationExtension.GetType()
		{
			return GetType();
		}
		#endregion

		#region ChasingRules

		/// <summary>
		/// Chasing is decided by the shared rule helper from the two static tables below.
		/// </summary>
		public override ChasingTechnique GetChasingTechnique(string propertyName, object cloningContext)
		{
			return GetChasingTechniqueFromRules(
				propertyName, 
				cloningContext,
				_chasingContextRules,
				_chasingSpecialProperties);
		}

		/// <summary>
		/// Properties given special chasing treatment, each with a null type collection.
		/// </summary>
		private static readonly IDictionary<string, ICollection<Type>> _chasingSpecialProperties =
			new Dictionary<string, ICollection<Type>>
			{
				{"Context", null},
				{"Study", null}
			};

		/// <summary>
		/// Maps each context-like property name to the owner types handed to the rule helper. Model
		/// allows the workspace root and the model, while the context entries also allow the
		/// network.
		/// </summary>
		private static readonly IDictionary<string, ICollection<Type>> _chasingContextRules =
			new Dictionary<string, ICollection<Type>>
			{
				{
					"Context", new HashSet<Type>()
					{
						typeof(WorkspaceDataRoot),
						typeof(Model),
						typeof(Network)
					}
				},
				{
					"OperationContextString", new HashSet<Type>()
					{
						typeof(WorkspaceDataRoot),
						typeof(Model),
						typeof(Network)
					}
				},
				{
					"WellHeadContext", new HashSet<Type>()
					{
						typeof(WorkspaceDataRoot),
						typeof(Model),
						typeof(Network)
					}
				},
				{
					"ElementContext", new HashSet<Type>()
					{
						typeof(WorkspaceDataRoot),
						typeof(Model),
						typeof(Network)
					}
				},
				{
					"Model", new HashSet<Type>()
					{
						typeof(WorkspaceDataRoot),
						typeof(Model)
					}
				}
			};

		#endregion

		/// <summary>
		/// Every operation counts as a validation context item.
		/// </summary>
		public override bool IsValidationContextItem()
		{
			return true;
		}

		#region LiveDataVisualization

		public virtual IEnumerable<IOutputVariable> AdditionalOutputVariables
		{
			get
			{
				return Enumerable.Empty<IOutputVariable>();
			}
		}

		public virtual IEnumerable<Tuple<string, string, double>> AdditionalScalarResults
		{
			get { return Enumerable.Empty<Tuple<string, string, double>>(); }
		}
		#endregion
		
		/// <summary>
		/// Each pair's node is cast three ways; a failed cast yields null, and the matching
		/// overload returns at once on null. So only the overload for the node's actual kind
		/// refreshes the pair, and a node of none of these kinds is left untouched.
		/// </summary>
		public void UpdateBoundaryConditionsFromModel()
		{
			foreach (var bc in BoundaryConditions)
			{
				var source = bc.BoundaryNode;
				UpdateBoundaryConditionsFromModel(bc, source as FluidLink);
				UpdateBoundaryConditionsFromModel(bc, source as Source);
				UpdateBoundaryConditionsFromModel(bc, source as Junction);				
			}
		}

		#region StudyWizard
		
		/// <summary>
		/// Acts only for junctions that are treated as sources. Values come from the junction's
		/// SimpleSource, while the name and active state come from the junction itself.
		/// </summary>
		private void UpdateBoundaryConditionsFromModel(BoundaryPair boundaryPair, Junction junction)
		{
			if (junction == null)
			{
				return;
			}

			if (!junction.TreatAsSource)
			{
				return;
			}

			boundaryPair.InsideTransaction(transaction =>
			{
				CopySourceProperties(junction.SimpleSource, junction, boundaryPair);
			});
		}

		private void UpdateBoundaryConditionsFromModel(BoundaryPair boundaryPair, Source source)
		{
			if (source == null)
			{
				return;
			}

			boundaryPair.InsideTransaction(transaction =>
			{
				CopySourceProperties(source, source, boundaryPair);
			});
		}

		/// <summary>
		/// Follows the inflow to its well head through the well string and borehole, then recopies
		/// flows, pressure, temperature and ratios inside a transaction on the pair.
		/// </summary>
		private void UpdateBoundaryConditionsFromModel(BoundaryPair boundaryPair, FluidLink fluidLink)
		{
			if (fluidLink == null)
			{
				return;
			}
			
			boundaryPair.InsideTransaction(transaction =>
			{
				CopyWellHeadStreamAndReservoirProperties(fluidLink.WellString.Borehole.WellHead, fluidLink,
					boundaryPair);
			});
		}
		#endregion
		
		#region Option
		
		protected void SetIntegerOption(string optionName, int value)
		{
			var option = GetOrCreateOption<IntegerOption>(optionName);
			option.Value = value;
		}

		protected void SetDoubleOption(string optionName, double value)
		{
			var option = GetOrCreateOption<DoubleOption>(optionName);
			option.Value = value;
		}

		/// <summary>
		/// Returns the option with the given name if one exists; otherwise it creates a new option
		/// and attaches it with that name. The (T) cast throws InvalidCastException if an option
		/// with the same name exists but is of another type. For example, SetIntegerOption("N", 5)
		/// called twice creates the option once and then updates it.
		/// </summary>
		private T GetOrCreateOption<T>(string name) where T : Option
		{
			var result = (T)Options.Options.FirstOrDefault(x => x.Name == name);
			if (result == null)
			{
				result = Infrastructure.Toolkit.Common.FacadeAccessor.Create<T>(this.DataSource);
				result.Collection = Options;
				result.Name = name;
			}
			return result;
		}
		#endregion

		public void DeleteEmptyBoundaryConditions()
		{
			// BoundaryConditions get deleted when the unit changes. 
			// This results in the BC having a null proxy object and a null data object.
			// It causes exceptions elsewhere in the app, but are non-fatal.
			// (The rest of the BC's operate fine.)
			
			BoundaryConditions.ToList().ForEach(n =>
			{
				if(n.IsEmpty()) 
					DeleteBoundaryCondition(n);
			});	
		}

		/// <summary>
		/// Takes the transaction from HostingUtil.CheckTransaction and locks the pair in it before
		/// the facade delete.
		/// </summary>
		public void DeleteBoundaryCondition(BoundaryPair boundaryPair)
		{
			var trans = Infrastructure.Hosting.HostingUtil.CheckTransaction();
			trans.Lock(new object[] { boundaryPair });
			Infrastructure.Toolkit.Common.FacadeAccessor.Delete(boundaryPair);
		}

		public void DeleteExistingBoundaryConditions()
		{
			// Works from a list snapshot, since each deletion removes an entry from
			// BoundaryConditions.
			BoundaryConditions.ToList().ForEach(DeleteBoundaryCondition);
		}
		
		public virtual void AddAdditionalVariablesToResults(List<string> systemVarList)
		{
			// By Default, it does nothing. Some operation class should implement it.
		}

		public virtual void LoadBoundaryConditionsFromModel(Func<INuTransaction> transFactory, 
			[JetBrains.Annotations.NamedParameter] ICollection<BoundaryPair> boundaryPairs)
		{
			// by default, do nothing
		}
		
		/// <summary>
		/// The new pair is added to the caller's collection as well as returned.
		/// </summary>
		public virtual BoundaryPair CreateInflowBoundaryCondition(WellHead well, FluidLink inflow, 
			[JetBrains.Annotations.NamedParameter] ICollection<BoundaryPair> boundaryPairs)
		{
			return CreateBoundaryPair(well, inflow, boundaryPairs);
		}
		
		private BoundaryPair CreateBoundaryPair(
			WellHead well, 
			FluidLink inflow,
			ICollection<BoundaryPair> boundaryPairs)
		{
			var boundaryPair = Infrastructure.Toolkit.Common.FacadeAccessor.Create<BoundaryPair>(DataSource);
			CopyWellHeadStreamAndReservoirProperties(well, inflow, boundaryPair);
			boundaryPairs.Add(boundaryPair);
			return boundaryPair;
		}

		/// <summary>
		/// Copies flows from the well and ties the pair to the inflow. The pair is active only if
		/// both the well and the inflow are active. When the inflow has an associated zone, its
		/// pressure, temperature and fluid are used with no override source. Otherwise the inflow's
		/// reservoir values are used, and the inflow can override the fluid ratios.
		/// </summary>
		private void CopyWellHeadStreamAndReservoirProperties(WellHead well, FluidLink inflow, BoundaryPair boundaryPair)
		{
			boundaryPair.Operation = this;
			boundaryPair.UsePQCurve = false;
			boundaryPair.BoundaryNode = inflow;
			boundaryPair.Name = well.Name;
			boundaryPair.CompletionName = inflow.Name;
			boundaryPair.IsActive = well.IsActive && inflow.IsActive;

			boundaryPair.GasFlowRate = well.GasFlowRate;
			boundaryPair.LiquidFlowRate = well.LiquidFlowRate;
			boundaryPair.MassFlowRate = well.MassFlowRate;
			boundaryPair.FlowRateType = well.FlowRateType;

			var zone = inflow.GetAssociatedZone();
			if (zone == null)
			{
				boundaryPair.Pressure = inflow.ReservoirPressure;
				boundaryPair.Temperature = inflow.ReservoirTemperature;
				SetRatiosFromFluid(boundaryPair, inflow.GetAssociatedFluid(well.Network.Model), inflow);
				return;
			}

			boundaryPair.Pressure = zone.Pressure;
			boundaryPair.Temperature = zone.Temperature;
			SetRatiosFromFluid(boundaryPair, zone.GetAssociatedFluid(well.Network.Model));
		}

        #region Fluid ratio types
        /// <summary>
        /// By default, phase ratio overrides follow the persisted UsePhaseRatio flag.
        /// </summary>
        public virtual bool SupportsPhaseRatioOverride() => UsePhaseRatio;

        /// <summary>
        /// With no ratios supplied, GOR is the default gas-oil ratio type. Otherwise the ratios'
        /// own UseGasRatio is returned.
        /// </summary>
        public virtual GasOilRatioType GetGasOilRatioType(IFluidRatios fluidRatios = null)
		{
			return fluidRatios != null ?
				fluidRatios.UseGasRatio : GasOilRatioType.GOR;
		}

		/// <summary>
		/// With no ratios supplied, WaterCut is the default water ratio type. Otherwise the ratios'
		/// own UseWaterRatio is returned.
		/// </summary>
		public virtual GasWaterRatioType GetGasWaterRatioType(IFluidRatios fluidRatios = null)
		{
			return fluidRatios != null ?
				fluidRatios.UseWaterRatio : GasWaterRatioType.WaterCut;
		}
        #endregion

        #region copy boundarypairs
        /// <summary>
        /// A null fluid sets every ratio to NaN. An override source whose UseFluidOverrides is on
        /// wins over the fluid. Otherwise a black-oil fluid is copied through the IFluidRatios
        /// overload, and a flash fluid is flashed. If a fluid is both kinds, both run, and the
        /// flash values are written last.
        /// </summary>
        internal void SetRatiosFromFluid(BoundaryPair condition, Fluid fluid, IOverrideFluidSource overrideFluid = null)
		{
			if (fluid == null)
			{
				ResetAllRatios(condition);
				return;
			}
			
			if (overrideFluid != null && overrideFluid.UseFluidOverrides)
			{
				SetFluidRatios(condition, (IFluidRatios)overrideFluid);
			}
			else
			{
				var blackOilFluid = fluid as BlackOilFluid;
				if (blackOilFluid != null)
				{
					// The cast selects the IFluidRatios overload, so the black-oil ratios are
					// copied directly instead of being flashed.
					SetFluidRatios(condition, (IFluidRatios)blackOilFluid);
				}

				var compositionalFluid = fluid as IFlashFluid;
				if (compositionalFluid != null)
				{
					SetFluidRatios(condition, compositionalFluid);
				}
			}
		}

		/// <summary>
		/// NaN marks each ratio as having no value. The ratio type flags are left as they were.
		/// </summary>
		private void ResetAllRatios(BoundaryPair condition)
		{
			condition.GOR = double.NaN;
			condition.OGR = double.NaN;
			condition.GLR = double.NaN;
			condition.LGR = double.NaN;
			condition.WaterCut = double.NaN;
			condition.GWR = double.NaN;
			condition.WGR = double.NaN;
		}

		#region flash caching
		/// <summary>
		/// Maps a flash fluid to its results. When the map is null, nothing is cached and every
		/// call flashes again. Keys compare by the fluid's own equality.
		/// </summary>
		protected virtual Dictionary<IFlashFluid, FluidFlashResults> FluidFlashResultsMap { get; set; }

		/// <summary>
		/// Holds the seven ratios from one flash. They can be read only by writing them into a
		/// boundary pair.
		/// </summary>
		protected class FluidFlashResults
		{
			public FluidFlashResults(double glr, double gor, double lgr, double ogr, 
									 double waterCut, double gwr, double wgr)
			{
				WaterCut = waterCut;
				GWR = gwr;
				WGR = wgr;
				GLR = glr;
				GOR = gor;
				LGR = lgr;
				OGR = ogr;
			}

			private double WaterCut { get; set; }
			private double GWR { get; set; }
			private double WGR { get; set; }

			private double GLR { get; set; }
			private double GOR { get; set; }
			private double LGR { get; set; }
			private double OGR { get; set; }

			public void PopulateBoundaryCondition(BoundaryPair condition)
			{
				condition.WaterCut = WaterCut;
				condition.GOR = GOR;
				condition.OGR = OGR;
				condition.GLR = GLR;
				condition.LGR = LGR;
				condition.GWR = GWR;
				condition.WGR = WGR;
			}
		}

		/// <summary>
		/// Returns false when there is no map or no entry for this fluid. On a hit, the cached
		/// ratios are copied into the pair and no flash takes place.
		/// </summary>
		private bool TryUseCachedFluidFlashResults(
			BoundaryPair condition,
			IFlashFluid compositionalFluid)
		{
			FluidFlashResults fluidFlashResults;
			if (FluidFlashResultsMap == null ||
				!FluidFlashResultsMap.TryGetValue(compositionalFluid, out fluidFlashResults))
				return false;

			fluidFlashResults.PopulateBoundaryCondition(condition);
			return true;
		}
		#endregion

		/// <summary>
		/// Flashes the fluid at the model's standard pressure and temperature, parses the gas-oil
		/// and water ratios, and writes them to the pair. The results are stored in the map only
		/// when a map exists, so a repeat call with the same fluid then reuses them.
		/// </summary>
		protected void SetFluidRatios(BoundaryPair condition, IFlashFluid compositionalFluid)
		{
		    if (TryUseCachedFluidFlashResults(condition, compositionalFluid))
		    {
                return;
		    }
			
			double pressure, temperature;
			Model.StandardConditionPressureTemperature(out pressure, out temperature);

			var flashResults = compositionalFluid.Flash(pressure, temperature);

			double glr, gor, lgr, ogr;
			FlashResultsHelper.ParseGasOilRatios(flashResults, out glr, out gor, out lgr, out ogr);
			
			double waterCut, gwr, wgr;
			FlashResultsHelper.ParseWaterRatios(flashResults, out waterCut, out gwr, out wgr);
			
			var fluidFlashResults = new FluidFlashResults(glr, gor, lgr, ogr, waterCut, gwr, wgr);
			fluidFlashResults.PopulateBoundaryCondition(condition);
			if (FluidFlashResultsMap != null)
				FluidFlashResultsMap[compositionalFluid] = fluidFlashResults;
		}

		/// <summary>
		/// Copies both ratio type selectors with their values, so the pair keeps which ratio of
		/// each group is meant to apply.
		/// </summary>
		protected virtual void SetFluidRatios(BoundaryPair condition, IFluidRatios overrideFluid)
		{
			condition.UseGasRatio = overrideFluid.UseGasRatio;
			condition.GOR = overrideFluid.GOR;
			condition.OGR = overrideFluid.OGR;
			condition.GLR = overrideFluid.GLR;
			condition.LGR = overrideFluid.LGR;

			condition.UseWaterRatio = overrideFluid.UseWaterRatio;
			condition.WaterCut = overrideFluid.WaterCut;
			condition.GWR = overrideFluid.GWR;
			condition.WGR = overrideFluid.WGR;
		}
		#endregion

		#region createwellboundarycondition
		/// <summary>
		/// A null well is ignored. Advanced well types hand the work to a manager that is given
		/// this class's private source and inflow creators as callbacks. Other wells get one pair
		/// per inflow, followed by the outlet hook, which does nothing in the base class.
		/// </summary>
		public virtual void CreateWellBoundaryCondition(WellHead well, 
			[JetBrains.Annotations.NamedParameter] ICollection<BoundaryPair> boundaryPairs)
		{
			if (well == null)
				return;

			if (well.IsAdvancedType())
			{
				var bcManager = new AdvancedWellBoundaryConditionsManager(
					well,
					CreateSourceBoundaryPair,
					CreateBoundaryPair,
					isNetwork: true
				);
				bcManager.CreateWellBoundaryCondition(well, boundaryPairs);
			}
			else
			{
				foreach (var inflow in well.Inflows)
				{
					CreateInflowBoundaryCondition(well, inflow, boundaryPairs);
				}
				CreateWellStreamOutletBoundaryCondition(well, boundaryPairs);
			}
		}

		/// <summary>
		/// Runs only when the well is this operation's Context. It adds a pair for each inflow
		/// whose DurableId matches no existing boundary node. It then deletes each existing pair
		/// whose node matches none of the well's inflows, judged across all of BoundaryConditions.
		/// </summary>
		internal void UpdateWellBoundaryCondition(WellHead well, [JetBrains.Annotations.NamedParameter] ICollection<BoundaryPair> boundaryPairs)
		{
			if (well == null || (ModelItem) well != Context) return;
			foreach (var inflow in well.Inflows)
			{
				var isExisted = BoundaryConditions
					.Any(bc => bc.BoundaryNode.DurableId == inflow.DurableId);
				if (!isExisted)
				{
					CreateInflowBoundaryCondition(well, inflow, boundaryPairs);
				}
			}
			foreach (var boundaryCondition in BoundaryConditions)
			{
				{
					var isExisted = well.Inflows
						.Any(e => boundaryCondition.BoundaryNode.DurableId == e.DurableId);
					if (!isExisted)
					{
						DeleteBoundaryCondition(boundaryCondition);
					}
				}

			}
		}
		#endregion

		#region createwellstreamoutletboundarycondition
		public virtual void CreateWellStreamOutletBoundaryCondition(WellHead well, 
			[JetBrains.Annotations.NamedParameter] ICollection<BoundaryPair> boundaryPairs) { }
		#endregion

		#region CreateSourceBoundaryCondition

		/// <summary>
		/// A null source is ignored. Otherwise the source serves as both the value source and the
		/// boundary node.
		/// </summary>
		public void CreateSourceBoundaryCondition(Source source, 
			[JetBrains.Annotations.NamedParameter] ICollection<BoundaryPair> boundaryPairs)
		{
			if (source == null)
			{
				return;
			}
			CreateSourceBoundaryCondition(source, source, boundaryPairs);
		}
		#endregion
		
		#region ConstraintManagement
		/// <summary>
		/// A null item throws. The method returns an existing constraint whose ConstraintName
		/// equals the item's Name; otherwise it creates one bound to this operation and the item in
		/// its own committed transaction.
		/// </summary>
		public RateConstraintItem CreateConstraintItem(NamedItem item, string constraintName)
		{
			if (item == null)
			{
				throw new InvalidOperationException("Boundary Node cannot be empty");
			}

			var result = RateConstraints.FirstOrDefault(x => x.ConstraintName == item.Name);
			if (result != null)
				return result;

			using (var transaction = NuDataManager.NewTransaction())
			{
				result = Infrastructure.Toolkit.Common.FacadeAccessor.Create<RateConstraintItem>(DataSource);
				result.Operation = this;
				result.ConstraintName = constraintName;
				result.BoundaryNode = item;
				transaction.Commit();
			}
			return result;
		}
		#endregion
		
		protected virtual BoundaryPair CreateSourceBoundaryCondition(Source source, Equipment equip,
			[JetBrains.Annotations.NamedParameter] ICollection<BoundaryPair> boundaryPairs)
		{
			return CreateSourceBoundaryPair(source, equip, boundaryPairs);
		}

		/// <summary>
		/// Returns null for a null source without touching the collection. Otherwise it builds the
		/// pair and adds it to the collection.
		/// </summary>
		private BoundaryPair CreateSourceBoundaryPair(Source source, Equipment equip,
			ICollection<BoundaryPair> boundaryPairs)
		{
			
			if (source == null)
			{
				return null;
			}
			var sourceBoundaryCondition = CreateSourceBoundaryCondition(source, equip);
			boundaryPairs.Add(sourceBoundaryCondition);
			return sourceBoundaryCondition;
		}

		private BoundaryPair CreateSourceBoundaryCondition(Source source, NamedItem item)
		{
			var sourceBoundaryCondition = Infrastructure.Toolkit.Common.FacadeAccessor.Create<BoundaryPair>(DataSource);
			CopySourceProperties(source, item, sourceBoundaryCondition);
			return sourceBoundaryCondition;
		}

		/// <summary>
		/// The name, active state and boundary node come from the item, and all the physical values
		/// from the source. For a junction treated as a source, the item is the junction and the
		/// source is its SimpleSource. The source can also override the fluid ratios.
		/// </summary>
		private void CopySourceProperties(Source source, NamedItem item, BoundaryPair sourceBoundaryCondition)
		{
			sourceBoundaryCondition.Operation = this;
			sourceBoundaryCondition.Name = item.Name;
			sourceBoundaryCondition.IsActive = item.IsActive;
			sourceBoundaryCondition.Temperature = source.Temperature;
			sourceBoundaryCondition.UsePQCurve = source.UsePQCurve;
			sourceBoundaryCondition.BoundaryNode = item;
			sourceBoundaryCondition.Pressure = source.Pressure;

			sourceBoundaryCondition.GasFlowRate = source.GasFlowRate;
			sourceBoundaryCondition.LiquidFlowRate = source.LiquidFlowRate;
			sourceBoundaryCondition.MassFlowRate = source.MassFlowRate;
			sourceBoundaryCondition.FlowRateType = source.SelectedRateType;
			SetRatiosFromFluid(sourceBoundaryCondition, source.GetAssociatedFluid(Model), source);
		}

		/// <summary>
		/// A non-empty pair already bound to the equipment is kept and returned. An empty one is
		/// deleted and replaced by a freshly built pair, which is added to the collection. When
		/// there is no pair at all, a new one is created.
		/// </summary>
		protected BoundaryPair ResetSourceBoundaryCondition(Source source, Equipment equip,
			[JetBrains.Annotations.NamedParameter] ICollection<BoundaryPair> boundaryPairs)
		{
			var boundaryPair = BoundaryConditions.FirstOrDefault(bc => bc.BoundaryNode.DurableId == equip.DurableId);
			if (boundaryPair != null && !boundaryPair.IsEmpty())
				return boundaryPair;

			if (boundaryPair != null)
				DeleteBoundaryCondition(boundaryPair);

			var trueBoundaryCondition = CreateSourceBoundaryCondition(source, equip);
			boundaryPairs.Add(trueBoundaryCondition);
			return trueBoundaryCondition;
		}

		/// <summary>
		/// Sets the pressure and flows from the sink. No temperature or fluid ratios are assigned
		/// here.
		/// </summary>
		public virtual BoundaryPair CreateSinkBoundaryCondition(Sink sink, 
			[JetBrains.Annotations.NamedParameter] ICollection<BoundaryPair> boundaryPairs)
		{
			
			var sinkBoundaryCondition = Infrastructure.Toolkit.Common.FacadeAccessor.Create<BoundaryPair>(DataSource);
			sinkBoundaryCondition.Operation = this;
			sinkBoundaryCondition.BoundaryNode = sink;
			sinkBoundaryCondition.Name = sink.Name;
			sinkBoundaryCondition.IsActive = sink.IsActive;
			sinkBoundaryCondition.UsePQCurve = false;
			sinkBoundaryCondition.Pressure = sink.Pressure;

			sinkBoundaryCondition.GasFlowRate = sink.GasFlowRate;
			sinkBoundaryCondition.LiquidFlowRate = sink.LiquidFlowRate;
			sinkBoundaryCondition.MassFlowRate = sink.MassFlowRate;
			sinkBoundaryCondition.FlowRateType = sink.FlowrateType;
			boundaryPairs.Add(sinkBoundaryCondition);
			return sinkBoundaryCondition;
		}

		/// <summary>
		/// Sets the temperature, flows and ratios from the injector, with the injector as a
		/// possible fluid override source. No pressure is assigned here.
		/// </summary>
		public virtual BoundaryPair CreateInjectorBoundaryCondition(Injector injector, 
			[JetBrains.Annotations.NamedParameter] ICollection<BoundaryPair> boundaryPairs)
		{
			var boundaryPair = Infrastructure.Toolkit.Common.FacadeAccessor.Create<BoundaryPair>(DataSource);
			boundaryPair.Operation = this;
			boundaryPair.BoundaryNode = injector;
			boundaryPair.Name = injector.Name;
			boundaryPair.IsActive = injector.IsActive;
			boundaryPair.UsePQCurve = false;
			boundaryPair.Temperature = injector.Temperature;

			boundaryPair.GasFlowRate = injector.GasFlowRate;
			boundaryPair.LiquidFlowRate = injector.LiquidFlowRate;
			boundaryPair.MassFlowRate = injector.MassFlowRate;
			boundaryPair.FlowRateType = injector.FlowrateType;
			SetRatiosFromFluid(boundaryPair, injector.GetAssociatedFluid(injector.Network.Model), injector);
			boundaryPairs.Add(boundaryPair);
			return boundaryPair;
		}
		
        /// <summary>
        /// Sets the pressure, temperature and ratios from the zone's fluid, with no override
        /// source. No flow rates are assigned here.
        /// </summary>
        public virtual BoundaryPair CreateZoneBoundaryCondition(Zone zone, 
	        [JetBrains.Annotations.NamedParameter] ICollection<BoundaryPair> boundaryPairs)
		{
			var zoneBoundaryCondition = Infrastructure.Toolkit.Common.FacadeAccessor.Create<BoundaryPair>(DataSource);
			zoneBoundaryCondition.Operation = this;
			zoneBoundaryCondition.Name = zone.Name;
			zoneBoundaryCondition.BoundaryNode = zone;
			zoneBoundaryCondition.IsActive = zone.IsActive;
			zoneBoundaryCondition.UsePQCurve = false;
			zoneBoundaryCondition.Temperature = zone.Temperature;
			zoneBoundaryCondition.Pressure = zone.Pressure;
			SetRatiosFromFluid(zoneBoundaryCondition, zone.GetAssociatedFluid(zone.Network.Model));
			boundaryPairs.Add(zoneBoundaryCondition);
			return zoneBoundaryCondition;
		}

		/// <summary>
		/// Builds a pair only for a non-null junction treated as a source, using its SimpleSource
		/// values under the junction's own name.
		/// </summary>
		protected void CreateJunctionBoundaryCondition(Junction junction,
			[JetBrains.Annotations.NamedParameter] ICollection<BoundaryPair> boundaryPairs)
		{
			
			if (junction != null && junction.TreatAsSource)
			{
				CreateSourceBoundaryCondition(junction.SimpleSource, junction, boundaryPairs);
			}
		}
		
		#region IHasModelContext members
		/// <summary>
		/// Returns the same value as Model.
		/// </summary>
		public Model ParentModel
		{
			get { return Model; }
		}
		#endregion
	}
}
