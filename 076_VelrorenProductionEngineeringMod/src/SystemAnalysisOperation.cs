/*
 * Holds the settings of a system analysis run on one branch, with pressures, flow rates, flow rate
 * type and sensitivity method, and forwards each property read and write to an implementation
 * object. Placing the operation on a piece of equipment chooses the producer and the branch
 * terminator, and for a well head it also fills any inlet or outlet pressure that is still NaN. On
 * first creation it builds its own set of sensitivity variables. Those variables are later used to
 * count cases and to build per-variable keyword suffixes. Loading boundary conditions rereads the
 * pressures inside a transaction and can copy flow rates from an injection well. The attribute
 * getter and setter dictionaries expose the same properties by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Serialization;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Sensitivity;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public partial class SystemAnalysisOperation
      : SingleBranchOperation
      , IOperationOutletPressure
      , IOperationInletPressure
      , ISystemAnalysisOperation
    {
        /// <summary>
        /// Carries only the name to give a new operation when one is created through ICreateArgs.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class SystemAnalysisOperationCreateArgs
          : ICreateArgs
        {
            #region Member variables
            /// <summary>
            /// Name of the new object.
            /// </summary>
            private string m_Name;
            #endregion Member variables

            #region Public properties
            /// <summary>
            /// Name of the object to create.
            /// </summary>
            public string name
            {
                get { return m_Name;  }
                set { m_Name = value; }
            }
            #endregion Public properties
        }

        /// <summary>
        /// Entry 0 is the suffix for the x-axis variable. Under the Permuted method, entry i is
        /// used for the variable at position i. MultiCaseKeyword also returns the same text as
        /// entry 0 when no variable matches.
        /// </summary>
        internal string[] SensitivitySubcodes = { "-GasFlowrate", "-SensitivtyVariable1", "-LiquidFlowrate", "_Wgt_Frac", "-SensitivtyVariable3" };


        /// <summary>
        /// Returns false and changes nothing when the context is rejected. Otherwise it sets
        /// Context and Producer, and for a Source or Junction it sets BranchTerminator to the last
        /// equipment found on the branch. For a well head it sets the branch end and fills missing
        /// pressures. Any other kind of context leaves BranchTerminator as it was.
        /// </summary>
        public bool AssignContext(ModelItem proposedContext)
        {
            if (!IsValidContextForBranchOperations(proposedContext))
                return false;
            Context = proposedContext;

            Equipment contextEq = proposedContext as Equipment;

            Model model = Model;
            // Only the first network of the model is searched, starting from the context equipment
            // and bounded by the current terminator. An empty result makes last null, so the
            // terminator would become null.
            List<NamedItem> branch = DisplaySensitivitiesHelper.FindActiveBranchEquipmentsIfNotNull(model.Networks[0], 
                contextEq, BranchTerminator);
            NamedItem last = branch.LastOrDefault();
            // Producer becomes null when the context is a ModelItem that is not Equipment.
            if(Context != null)
                Producer = Context as Equipment;
            if (contextEq is Source)
                BranchTerminator = last as Equipment;
            else if (contextEq is Junction)
                BranchTerminator = last as Equipment;
            else if (contextEq is WellHead)
            {
                // The branch end is set before the pressures are filled. SetSystemPressure only
                // writes values that are still NaN, so pressures that were already entered are
                // kept.
                SetBranchEnd();

                this.SetSystemPressure();
            }

            return true;
        }

        /// <summary>
        /// Fills each pressure from the task value only when it is NaN. A pressure of 0 counts as
        /// set and is left alone.
        /// </summary>
        private void SetSystemPressure()
        {
            if (DataHelper.IsNaN(InletPressure))
                InletPressure = GetTaskInletPressure(this);
            if (DataHelper.IsNaN(OutletPressure))
                OutletPressure = GetTaskOutletPressure(this);
        }

        /// <summary>
        /// Counts as a pressure iteration only when inlet pressure is the calculated variable.
        /// Every other CalcVariableType returns false.
        /// </summary>
        public override bool isPressureIteration()
        {
            if (CalculationVariableType == CalcVariableType.calcInletPressure)
                return true;
            return false;
        }

        public override bool CanAddSensitivityVariableToList(SensitivityVariableDisplay sensitivityVariable, CalcVariableType calculatedVariableType)
        {
            // A variable is accepted only when both the base rules and this class's
            // CanAddSensitivityVariable accept it. Because of && the second check is skipped when
            // the base rejects it.
            return base.CanAddSensitivityVariableToList(sensitivityVariable, calculatedVariableType) && CanAddSensitivityVariable(sensitivityVariable, calculatedVariableType);
        }

        /// <summary>
        /// Picks the keyword suffix for a variable at position i. An x-axis variable always gets
        /// "-GasFlowrate", whatever i is. Under Permuted, i=2 gives "-LiquidFlowrate". Under
        /// StepWithVariable1, i=1 gives "-SensitivtyVariable2". Under StepWithXAxis, i=3 gives
        /// "-SensitivtyVariable3".
        /// </summary>
        public string GetSensSubcode(SensitivityVariable sensVar, int i)
        {
            string subcode;

            if (sensVar.VariableType == SensitivityVariableType.varXAxis)
                subcode = SensitivitySubcodes[0];
            else if (this.SensitivityMethod == SystemSensitivityMethod.Permuted)
                subcode = SensitivitySubcodes[i];
            else
                subcode = (i == 1 && this.SensitivityMethod == SystemSensitivityMethod.StepWithVariable1) ? "-SensitivtyVariable2" : "-SensitivtyVariable" + i;
            return subcode;
        }

        /// <summary>
        /// Initializes object defaults.
        /// </summary>
        /// <param name="isCreate">If true, this is the first initialization on create of the object.</param>
        /// <param name="isClone">If true, this is the first initialization on clone of the object.</param>
        public override void Initialize(bool isCreate, bool isClone)
        {
            // First invoke base class...
            base.Initialize(isCreate, isClone);

            // Invoke post-create initialization...
            if (isCreate && !isClone)
            {
                // One host is looked up and reused for all eleven Create calls below.
                var host = NuSystem.GetService<IDomainObjectHost>();
                // A newly created operation starts in liquid flow rate mode.
                FlowRateType = FlowRateType.LiquidFlowRate;
                // Create an X-axis sensitivity variable and add it to the list...
                var sv = SensitivityVariableAccessor.GetFacadeAccessor(host).Create(DataSource);

                // The first variable is the x-axis; the loop below adds ten sensitivity variables,
                // so eleven are created in all. Each one is active and linked to this operation
                // through its Operation property.
                sv.VariableType = SensitivityVariableType.varXAxis;
                sv.IsActive = true;
                sv.Operation = this;

                // Create ten more dependent sensitivity variables and add to list...
                for (int i = 0; i < 10; i++)
                {
                    sv = SensitivityVariableAccessor.GetFacadeAccessor(host).Create(DataSource);

                    sv.VariableType = SensitivityVariableType.varSensitivity;
                    sv.IsActive = true;
                    sv.Operation = this;
                }
            }
        }

        /// <summary>
        /// Resets the gas lift sensitivity variables when the producer is a well head.
        /// </summary>
        public override void ResetSensitivityIfIsGaslift(SensitivityVariableType sensType)
        {
            // Does nothing unless the producer is a WellHead.
            var needToUpdateSens = this.Producer as WellHead;
            if (needToUpdateSens == null)
                return;

            // Skips null entries and entries with no base object. Only variables whose base object
            // is a SpecialSensObject of type GasliftData are reset.
            foreach (SensitivityVariable sens in this.SensitivityList
                .Where(s => s != null && 
                s.BaseObject != null))
            {
                var ext = sens.BaseObject as SpecialSensObject;
                if (ext != null && ext.SensitivityType == SpecialSensObjectType.GasliftData)
                {
                    sens.Reset();
                }
            }
        }

        /// <summary>
        /// Returns 0 when no count is needed or when no variable is usable. A variable is usable
        /// when it is active, has a base object and has a display name that is not blank. The count
        /// for each method is then worked out from those usable variables.
        /// </summary>
        public override int GetNumCases(IEnumerable<ISensitivityVariableExtension> sensitivities)
        {
            if (!NeedToCalculatedNumCases())
                return 0;
            List<ISensitivityVariableExtension> sensitivityVariables = sensitivities.Where(sensVar => !DataHelper.IsNullObject(sensVar.BaseObject) && !String.IsNullOrWhiteSpace(sensVar.DisplayName) && sensVar.IsActive).ToList();

            if (sensitivityVariables.Count == 0)
                return 0;

            switch (SensitivityMethod)
            {
                case SystemSensitivityMethod.Permuted:
                    // Multiplies the value counts of the first five usable variables in list
                    // order. For example, an x-axis with 4 values, a variable with 3 values and
                    // one with 1 value give 4*3 = 12.
                    return CalculateNumberOfFirst5Active(sensitivityVariables);
                case SystemSensitivityMethod.StepWithXAxis:
                    ISensitivityVariableExtension first = sensitivityVariables.FirstOrDefault(s => s.VariableType == SensitivityVariableType.varXAxis);
                    if (first == null)
                        return 0;
                    // Counts only the values that are not null and not NaN. An x-axis with no such
                    // values gives 0 cases.
                    return first.ValuesList.Count(v => v != null && DataHelper.IsNotNaN(v.Value));
                case SystemSensitivityMethod.StepWithVariable1:
                    // Multiplies at most two counts: the x-axis and the first active sensitivity
                    // variable. With 5 x-axis values and 2 sensitivity values that gives 10. If
                    // neither is found, the empty list gives 1.
                    var list = new List<ISensitivityVariableExtension>();
                    var xAxis = sensitivityVariables.FirstOrDefault(s => s.VariableType == SensitivityVariableType.varXAxis);
                    if (xAxis != null)
                    {
                        list.Add(xAxis);
                    }
                    var firstSensitivity = sensitivityVariables.FirstOrDefault(s => s.VariableType == SensitivityVariableType.varSensitivity && s.IsActive);
                    if (firstSensitivity != null)
                    {
                        list.Add(firstSensitivity);
                    }
                    return CalculateNumberOfFirst5Active(list);
            }
            return 0;
        }

        /// <summary>
        /// The product starts at 1 and only counts above 1 multiply into it. A variable with zero
        /// or one usable value therefore never drives the result to 0. An empty input returns 1.
        /// </summary>
        private int CalculateNumberOfFirst5Active(IEnumerable<ISensitivityVariableExtension> items) 
        {
            int value = 1;

            var list = items.ToList();

            // Variables past the fifth are ignored, even when they have several values.
            for (int i = 0; i < Math.Min(5, list.Count); i++)
            {
                var s = list[i];
                int calc = s.ValuesList.Count(v => v != null && DataHelper.IsNotNaN(v.Value));
                if (calc > 1)
                    value *= calc;
            }
            return value;
        }

        /// <summary>
        /// Finds the first variable in SensitivityList whose PropertyName matches. Its index in the
        /// list becomes the position passed to GetSensSubcode.
        /// </summary>
        public override string MultiCaseKeyword(string sensitivityVarName)
        {
            for (int i = 0; i < SensitivityList.Count; i++)
            {
                SensitivityVariable sens = SensitivityList[i];
                if (sens.PropertyName != null && sens.PropertyName == sensitivityVarName)
                    return GetSensSubcode(sens, i);
            }
            // Used when no variable has a matching PropertyName.
            return "-GasFlowrate";
        }

        internal override string GetValidationPath()
        {
            // Validation messages use the operation's name, or a generic resource text when the
            // name is null or empty.
            if (!string.IsNullOrEmpty(Name))
                return Name;
            return CoreResourceStrings.Validation_SystemAnalysisOperation;
        }

        /// <summary>
        /// Load the boundary conditions from the model.
        /// </summary>
        public override void LoadBoundaryConditionsFromModel(Func<INuTransaction> transFactory, [NamedParameter] ICollection<BoundaryPair> boundaryPairs)
        {

            // Task pressures are read before the transaction opens. They may be replaced below
            // when the branch ends at an injection well.
            double tempInletPressure = GetTaskInletPressure(this);
            double tempOutletPressure = GetTaskOutletPressure(this);
            // NaN here means the producer gave no flow rate. The fill checks near the end of the
            // method then leave those properties alone.
            double wellStreamoutletlqFlowRate = Double.NaN, wellStreamoutletGasFlowRate = Double.NaN, wellStreamoutletMassFlowRate = Double.NaN;

            using (var trans = transFactory())
            {
                var well = this.Producer as WellHead;
                // Casting to object makes this a plain reference null check, which skips any
                // overloaded == operator. Flow rates are copied only from an injection well
                // producer.
                if ((object)well != null && well.IsInjection)
                {
                    wellStreamoutletlqFlowRate = well.WellStreamOutlet.LiquidFlowRate;
                    wellStreamoutletGasFlowRate = well.WellStreamOutlet.GasFlowRate;
                    wellStreamoutletMassFlowRate = well.WellStreamOutlet.MassFlowRate;
                }

                // The operation is locked before ResetBranchEnd and the property writes, which all
                // run inside this transaction.
                trans.Lock(this);
                ResetBranchEnd();
                if (!DataHelper.IsNullObject(BranchTerminator))
                {
                    // When the branch ends at an injection well, that well's pressure becomes the
                    // outlet pressure. If the producer is also a well head, the inlet pressure
                    // comes from the terminator's stream outlet pressure.
                    var branchWell = this.BranchTerminator as WellHead;
                    if (branchWell != null && branchWell.IsInjection)
                    {
                        tempOutletPressure = branchWell.GetPressure();
                        if (this.Producer is WellHead)
                        {
                            tempInletPressure = branchWell.WellStreamOutlet.Pressure;
                        }
                    }
                }
                // Unlike SetSystemPressure, both pressures are overwritten here even when they
                // already hold a value.
                InletPressure = tempInletPressure;
                OutletPressure = tempOutletPressure;

                // A flow rate is filled only when the operation has none (NaN) and the well gave
                // one. Values that were already entered are kept.
                if (double.IsNaN(LiquidFlowRate) && !double.IsNaN(wellStreamoutletlqFlowRate))
                    LiquidFlowRate = wellStreamoutletlqFlowRate;
                if (double.IsNaN(GasFlowRate) && !double.IsNaN(wellStreamoutletGasFlowRate))
                    GasFlowRate = wellStreamoutletGasFlowRate;
                if (double.IsNaN(MassFlowRate) && !double.IsNaN(wellStreamoutletMassFlowRate))
                    MassFlowRate = wellStreamoutletMassFlowRate;
                // Commit is reached only when every step above succeeds. An exception leaves the
                // using block without committing.
                trans.Commit();
            }
        }

        #region Constructors

        /// <summary>
        /// Constructor used by the model server.
        /// </summary>
        /// <param name="domainObjectImpl">The domain object impl.</param>
        internal SystemAnalysisOperation(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) { }

        /// <summary>
        /// Constructor used by the model server.
        /// </summary>
        /// <param name="accessor">The accessor.</param>
        /// <param name="domainObjectImpl">The domain object impl.</param>
        internal SystemAnalysisOperation(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) { }


        #endregion Constructors

        #region Internal (package) properties
        /// <summary>
        /// Returns the internal implementation object associated with this
        /// public DomainObject that contains all the domain methods and properties
        /// associated with the object (if any).
        /// </summary>
        private IImplSystemAnalysisOperation impl
        {
            // Every property below reads or writes through this cast. An Implementation of another
            // type throws InvalidCastException on first use.
            get { return (IImplSystemAnalysisOperation)Implementation; }
        }
        #endregion Internal (package) properties

        #region Properties

        /// <summary>
        /// Returns the InterfaceType that is supported by the implementation object.
        /// </summary>
        /// <value> The interface type.</value>
        public static System.Type InterfaceType
        {
            get { return typeof (IImplSystemAnalysisOperation); }
        }    
        #endregion Properties

        #region Public properties

        /// <summary>Flowrate type</summary>
        /// <remarks>LiquidFlowRate and MassFlowRate are usually exclusive to each other. Setting liquid flowrate will clear the specified mass flowrate. 
        /// FlowRateType property ensure user specify which one is available. </remarks>
        [Description("Flowrate type")]
        public FlowRateType FlowRateType
        { 
            // Each public property setter in this class calls Util.WriteAccess(this) before it
            // forwards the value to the implementation.
            get { return impl.FlowRateType; }
            set
            {
                Util.WriteAccess(this);
                impl.FlowRateType = value;
            }
        }

        /// <summary>Gas flowrate</summary>
        [UnitMeasurement("Gas_Flowrate")]
        [Description("Gas flowrate")]
        [Validator(GreaterThanOrEqualTo = 0)]
        public double GasFlowRate
        { 
            get { return impl.GasFlowRate; }
            set
            {
                Util.WriteAccess(this);
                impl.GasFlowRate = value;
            }
        }

        /// <summary>Inlet Pressure</summary>
        [UnitMeasurement("Pressure")]
        [Description("Inlet Pressure")]
        [Validator(GreaterThan = 0)]
        public double InletPressure
        { 
            // The validator needs a strictly positive inlet pressure, while OutletPressure and the
            // flow rates also accept 0.
            get { return impl.InletPressure; }
            set
            {
                Util.WriteAccess(this);
                impl.InletPressure = value;
            }
        }

        /// <summary>Liquid flowrate</summary>
        [UnitMeasurement("Liquid_Flowrate")]
        [Description("Liquid flowrate")]
        [Validator(GreaterThanOrEqualTo = 0)]
        public double LiquidFlowRate
        { 
            get { return impl.LiquidFlowRate; }
            set
            {
                Util.WriteAccess(this);
                impl.LiquidFlowRate = value;
            }
        }

        /// <summary>Mass flowrate</summary>
        [UnitMeasurement("Mass_Flowrate")]
        [Description("Mass flowrate")]
        [Validator(GreaterThanOrEqualTo = 0)]
        public double MassFlowRate
        { 
            get { return impl.MassFlowRate; }
            set
            {
                Util.WriteAccess(this);
                impl.MassFlowRate = value;
            }
        }
        public virtual SystemAnalysisOperation NullObject
        {
            get
            {
                // Returns whatever facade the host admin produces for a null implementation.
                return FacadeAccessor.Host.Admin.ToFacade<SystemAnalysisOperation>(null);
            }
        }

        /// <summary>Outlet Pressure</summary>
        [UnitMeasurement("Pressure")]
        [Description("Outlet Pressure")]
        [Validator(GreaterThanOrEqualTo = 0)]
        public double OutletPressure
        { 
            get { return impl.OutletPressure; }
            set
            {
                Util.WriteAccess(this);
                impl.OutletPressure = value;
            }
        }

        /// <summary>System sensitivity method</summary>
        [Description("System sensitivity method")]
        public SystemSensitivityMethod SensitivityMethod
        { 
            get { return impl.SensitivityMethod; }
            set
            {
                Util.WriteAccess(this);
                impl.SensitivityMethod = value;
            }
        }
        #endregion Public properties

        #region Protected methods
        /// <summary>
        /// Gets the values associated with each attribute of this object and assigns them to the given dictionary.
        /// </summary>
        /// <param name="dict">The dictionary in which to place the attribute values for the object.</param>
        protected override void GetAttributeValue(IDictionary<string, Getter> dict)
        {
            // Getters are keyed by property name. Each one casts its argument with as, so an
            // argument of another type causes a NullReferenceException when the getter runs.
            dict.Add("GasFlowRate", (me) => (me as SystemAnalysisOperation).GasFlowRate);
            dict.Add("LiquidFlowRate", (me) => (me as SystemAnalysisOperation).LiquidFlowRate);
            dict.Add("MassFlowRate", (me) => (me as SystemAnalysisOperation).MassFlowRate);
            dict.Add("InletPressure", (me) => (me as SystemAnalysisOperation).InletPressure);
            dict.Add("OutletPressure", (me) => (me as SystemAnalysisOperation).OutletPressure);
            dict.Add("SensitivityMethod", (me) => (me as SystemAnalysisOperation).SensitivityMethod);
            dict.Add("FlowRateType", (me) => (me as SystemAnalysisOperation).FlowRateType);
            // DurableId is added only when absent, because Add throws on a key that is already
            // present.
            if (!dict.ContainsKey("DurableId"))
                dict.Add("DurableId", (me) => (me as SystemAnalysisOperation).DurableId);

            // The base class adds its own entries after the entries of this class.
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
        }


        /// <summary>
        /// Sets the values associated with each attribute of this object based on the given dictionary.
        /// </summary>
        /// <param name="dict">The dictionary from where to fetch the attribute values for the object.</param>
        protected override void SetAttributeValue(IDictionary<string, Setter> dict)
        {

            // Assigning through the indexer replaces any setter already stored under that key.
            // Each value must be a boxed value of exactly the cast type: a boxed int passed for a
            // double property throws InvalidCastException.
            dict[nameof(this.GasFlowRate)] = delegate (object me, object value) { ((SystemAnalysisOperation)me).GasFlowRate = (double)value; return; };
            dict[nameof(this.LiquidFlowRate)] = delegate (object me, object value) { ((SystemAnalysisOperation)me).LiquidFlowRate = (double)value; return; };
            dict[nameof(this.MassFlowRate)] = delegate (object me, object value) { ((SystemAnalysisOperation)me).MassFlowRate = (double)value; return; };
            dict[nameof(this.InletPressure)] = delegate (object me, object value) { ((SystemAnalysisOperation)me).InletPressure = (double)value; return; };
            dict[nameof(this.OutletPressure)] = delegate (object me, object value) { ((SystemAnalysisOperation)me).OutletPressure = (double)value; return; };
            dict[nameof(this.SensitivityMethod)] = delegate (object me, object value) { ((SystemAnalysisOperation)me).SensitivityMethod = (SystemSensitivityMethod)value; return; };
            dict[nameof(this.FlowRateType)] = delegate (object me, object value) { ((SystemAnalysisOperation)me).FlowRateType = (FlowRateType)value; return; };

            base.SetAttributeValue(dict);
        }
        #endregion Protected methods

        #region Operator methods
        /// <summary>
        /// A non-null object of another type is never equal. Otherwise the result comes from ==, so
        /// a null o compares this operation with null.
        /// </summary>
        public override bool Equals(object o)
        {
            SystemAnalysisOperation systemAnalysisOperation = o as SystemAnalysisOperation;
            if (o != null && (object)systemAnalysisOperation == null)
                return false;

            return this == systemAnalysisOperation;
        }

        public override int GetHashCode()
        {

            // The hash depends only on DurableId.
            return DurableId.GetHashCode();
        }

        /// <summary>
        /// Determine whether two SystemAnalysisOperation objects are different.
        /// </summary>
        /// <param name="systemAnalysisOperation1">The first SystemAnalysisOperation object</param>
        /// <param name="systemAnalysisOperation2">The second SystemAnalysisOperation object</param>
        /// <returns>True if references are different</returns>
        public static bool operator !=(SystemAnalysisOperation systemAnalysisOperation1, SystemAnalysisOperation systemAnalysisOperation2)
        {
            // Always the exact negation of the == operator, so both operators stay consistent.
            return !(systemAnalysisOperation1 == systemAnalysisOperation2);
        }

        /// <summary>
        /// Determine the equality of two SystemAnalysisOperation objects.
        /// </summary>
        /// <param name="systemAnalysisOperation1">The first SystemAnalysisOperation object transferred from client via WCF RPC.</param>
        /// <param name="systemAnalysisOperation2">The second SystemAnalysisOperation object, may be a value transferred from client via WCF RPC or a SystemAnalysisOperation implementation object retrieved from model server cache.</param>
        /// <returns>True if references are equal</returns>
        public static bool operator ==(SystemAnalysisOperation systemAnalysisOperation1, SystemAnalysisOperation systemAnalysisOperation2)
        {
            // Both operands, including nulls, are passed to the shared helper, which decides
            // equality.
            return OperatorEqualEqualHelper(systemAnalysisOperation1, systemAnalysisOperation2);
        }
        
        #endregion Operator methods
    }
}
