#pragma warning disable
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure;

    /// <summary>
    /// The WellCurvesOperation object model.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [System.ComponentModel.Description("")]
    [System.Serializable]
    public partial class WellCurvesOperation : SingleBranchOperation, IWellCurvesOperation
    {
        /// <summary>
        /// Initializes the object.
        /// This method is called for every object that is either created or fetched.
        /// </summary>
        /// <param name="isCreate"> True if the object's creation has been finished i.e. after it has been created. </param>
        /// <param name="isClone"> True is the object is a cloned one. </param>
        /// <seealso cref="Velroren.Production.Engineering.Model.Infrastructure.DomainObjectBase.Initialize(bool, bool)" />
        public override void Initialize(bool isCreate, bool isClone)
        {
            base.Initialize(isCreate, isClone);
            // new object created, assign default values for core attributes.
            if (isCreate && !isClone)
            {
                this.FlowratePoints = 30;

                // create sub-objects

                var host = Velroren.Production.Engineering.Model.Infrastructure.System.NuSystem.GetService<Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost>();
                const int NSensitivity = 5;
                for (int i = 0; i < NSensitivity; i++)
                {
                    var sensVar = SensitivityVariableAccessor.GetFacadeAccessor(host).Create(DataSource);
                    sensVar.VariableType = SensitivityVariableType.varSensitivity;
                    sensVar.IsActive = true;
                    sensVar.Operation = this;
                }

                CalculationVariableType = CalcVariableType.calcOutletPressure;
            }
        }

        /// <summary>
        /// Assigns the context.
        /// </summary>
        /// <param name="proposedContext">The proposed context.</param>
        /// <returns></returns>
        public bool AssignContext(ModelItem proposedContext)
        {
            if (!this.IsValidContextForBranchOperations(proposedContext))
            {
                return false;
            }
            this.Context = proposedContext;
            var contextObject = proposedContext as Equipment;
            var model = this.Model;
            var network = model.Networks[0];

            var activeEquipments = Sensitivity.DisplaySensitivitiesHelper.FindActiveBranchEquipmentsIfNotNull(network, contextObject, this.BranchTerminator);
            var branchTerminatorCandidate = activeEquipments.LastOrDefault();

            if (contextObject is Source)
            {
                this.BranchTerminator = branchTerminatorCandidate as Equipment;
            }
            else if (contextObject is Junction)
            {
                this.BranchTerminator = branchTerminatorCandidate as Equipment;
            }
            else
            {
                Equipment newBranchTerminator = null;
                if(contextObject is WellHead)
                {
                    var asWellHead = contextObject as WellHead;
                    if (asWellHead.IsInjection)
                    {
                        newBranchTerminator = asWellHead;
                    }
                    else
                    {
                        var oldBranchTerminator = this.BranchTerminator;
                        newBranchTerminator = branchTerminatorCandidate as Equipment;

                        if (branchTerminatorCandidate == null &&
                            oldBranchTerminator != null) // If this branch operation was previously attached to this Source/well branch in another pipeline and moved to this well branch which has exactly one pipeline, then pick that solitary pipeline
                        {
                           var  branchTerminatorEquipments = Sensitivity.DisplaySensitivitiesHelper.FindActiveBranchEquipmentsIfNotNull(network, contextObject, null);
                            branchTerminatorCandidate = branchTerminatorEquipments.LastOrDefault();
                            newBranchTerminator = branchTerminatorCandidate as Equipment;
                        }
                    }
                }
                if (!this.BranchTerminator.Equals(newBranchTerminator))
                {
                    this.BranchTerminator = newBranchTerminator;
                }
            }
            // set target quantity flow line
            if (this.Context != null)
            {
                this.Producer = this.Context as Equipment;
            }
            return true;
        }

        /// <summary>Gets or sets the flag indicating whether "STALB" keyword true/false.</summary>
        /// <value>The add stabalized keyword.</value>
        public bool AddStabalizedKeyword { get; set; }

        /// <summary>Gets or sets the flag indicating whether "TRANS" keyword true/false.</summary>
        /// <value>The add transformed keyword.</value>
        public bool AddTransformedKeyword { get; set; }

        /// <summary> Gets or Sets the NoMulticaseLabel property which represent the boolean value of
        /// NoMulticaseLabel property.</summary>
        public bool NoMulticaseLabel { get; set; }

        /// <summary>
        /// Gets or sets the file extension.
        /// </summary>
        /// <value>The file extension.</value>
        public string FileExtension { get; set; } = ".pwi";

        /// <summary>
        /// Gets or sets the parent operation.
        /// </summary>
        /// <value>
        /// The parent operation.
        /// </value>
        public WellOptimizerOperation ParentOperation { get; set; }

        /// <summary>
        /// Gets the pwi file name.
        /// </summary>
        /// <param name="addition">The addition.</param>
        /// <returns>
        /// The file name
        /// </returns>
        public string GetPwiFileName(string addition)
        {
            var asNamedItem = this.Context as NamedItem;
            if(asNamedItem != null)
            {
                return asNamedItem.Name + addition + this.FileExtension;
            }
            return string.Empty;
        }
        /// <summary>
        /// When overridden in a derived class, gets the validation path.
        /// </summary>
        /// <returns>
        /// The validation path.
        /// </returns>
        internal override string GetValidationPath()
        {
            if (!String.IsNullOrWhiteSpace(this.Name))
            {
                return this.Name;
            }
            return CoreResourceStrings.Validation_WellCurvesOperation;
        }

        /// <summary>
        /// Gets the additional output variables, apart from ones defined in the attribute ext.
        /// </summary>
        /// <value>The output variables.</value>
        public override IEnumerable<IOutputVariable> AdditionalOutputVariables
        {
            get
            {
                yield return StandardDomain.OutputVariables.GasFlowrateatOutlet;
                yield return StandardDomain.OutputVariables.CO2AtOutlet;
                yield return StandardDomain.OutputVariables.H2SAtOutlet;
                yield return StandardDomain.OutputVariables.CaseStatus;
            }
        }
        /// <summary>
        /// Gets the child Keyword string for this operation for a sensitivity variable
        /// </summary>
        /// <param name="sensitivityVarName">The name of the sensitivity variable</param>
        /// <returns>The keyword string for this variable for this child operation</returns>
        public override string MultiCaseKeyword(string sensitivityVarName)
        {
            for (int i = 0; i < SensitivityList.Count; i++)
            {
                SensitivityVariable variable = SensitivityList[i];
                if (variable.PropertyName != null && variable.PropertyName == sensitivityVarName)
                {
                    return this.multiCaseKeywords[i];
                }
            }
            return "";
        }

        /// <summary>
        /// The multi-case keyword array
        /// </summary>
        internal string[] multiCaseKeywords = new string[]
        {"POA", "COP", "CQO", "CQW", "CQG"};
    }  
}
