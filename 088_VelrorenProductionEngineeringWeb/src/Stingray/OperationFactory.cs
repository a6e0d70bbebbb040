using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Instrumentation;
using System.Net;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Cloud;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Sensitivity;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Metadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    /// <summary>
    /// OperationFactory is a helper class to either reuse an existing operation or create new operation into the model
    /// </summary>
    public class OperationFactory:IOperationFactory
    {
        /// <summary>
        /// Creates an operation
        /// </summary>
        /// <param name="studyIdTypePairs">Study idType pair</param>
        /// <param name="involvedNodeIdTypePairs">involved node idType pair</param>
        /// <param name="operationType">Operation type</param>
        /// <param name="position">Position of the nodal point</param>
        /// <param name="collisionPolicy">Collision policy</param>
        /// <param name="name">Name</param>
        /// <param name="provider">The model metadata provider</param>
        /// <param name="status">The status</param>
        /// <param name="encoder">The resource encoder</param>
        /// <param name="contextController">The controller context</param>
        /// <param name="controllerExtensions">The controller extensions</param>
        /// <param name="url">The Url Helper</param>
        /// <returns>The operation id and name</returns>
        public IFallibleOption<OperationFactoryResource> CreateOperation(IFallibleOption<IdTypePair> studyIdTypePairs,
            IFallibleOption<IdTypePair> involvedNodeIdTypePairs,
            OperationTypeEnum operationType,
            WellNodalPointPosition position,
            CollisionPolicyEnum collisionPolicy,
            string name,
            IDomainObjectMetadataProvider provider,
            IStatus status,
            IBasicResourceEncoder encoder,
            IContextController contextController,
            IControllerExtensions controllerExtensions,
            System.Web.Http.Routing.UrlHelper url)
        {
            // Any InstanceNotFoundException thrown by the lookups below is turned into a 400
            // response by the catch at the end. By then the helper has already written its reason
            // to status.
            try
            {     
                // The study option is read with .Value without checking IsSome, so the caller must
                // pass an option that holds a value.
                var study = GetStudy(studyIdTypePairs.Value, provider, status);
                // For network kinds this is null, so the search below matches on study and kind
                // alone.
                var sourceNode = GetInvolvedNode(operationType, involvedNodeIdTypePairs, provider, status);
                // This returns the first operation of the same study, context and kind. When none
                // exists, one is created, whatever the collision policy.
                var operation = GetOperationModel(provider, study, sourceNode, operationType, status);
                if (operation == null)
                {
                    // operation is null on this path, so the create helper neither locks nor
                    // deletes anything and only builds a fresh operation.
                    operation = CreateSimOperation(operationType, operation, provider, study, sourceNode, name, status, position);
                    string id = GetOperationId(provider, status, encoder, contextController, controllerExtensions, url, operation);
                    return FallibleOption.Some(new OperationFactoryResource(id));
                }
                
                // From here on an operation already exists. Fail rejects the request with 409.
                // Overwrite replaces the operation. Any other policy reuses the existing operation
                // unchanged and returns its address.
                if (collisionPolicy == CollisionPolicyEnum.Fail)
                {
                    return FallibleOption.Failed<OperationFactoryResource>(new System.Web.Http.HttpResponseException(HttpStatusCode.Conflict));
                }                
                if (collisionPolicy == CollisionPolicyEnum.Replace)
                {
                    // Passing true makes the helper delete the old operation and create the new
                    // one inside a single transaction, so both changes commit together. The
                    // returned id belongs to the new operation, not the old one.
                    operation = CreateSimOperation(operationType, operation, provider, study, sourceNode, name, status, position, true);
                }
                // Only optimizer operations, whether reused or freshly recreated, have their local
                // constraint items refreshed before the address is returned.
                var primaryOperation = operation as WellOptimizerOperation;
                if (primaryOperation != null)
                {
                    primaryOperation.UpdateLocalConstraintItems(status);
                }

                // The id is the "@id" value of the encoded resource, which is the operation's
                // address rather than a bare key.
                string operationId = GetOperationId(provider, status, encoder, contextController, controllerExtensions, url, operation);
                return FallibleOption.Some(new OperationFactoryResource(operationId));
            }
            catch (InstanceNotFoundException)
            {
                // Only InstanceNotFoundException is caught here. Any other exception, including
                // the one thrown when encoding fails, propagates to the caller.
                return FallibleOption.Failed<OperationFactoryResource>(new System.Web.Http.HttpResponseException(HttpStatusCode.BadRequest));
            }
        }

        internal virtual IOperation GetOperationModel(IDomainObjectMetadataProvider provider, Study study, ModelItem source, OperationTypeEnum operationType, IStatus status)
        {
            // A null source matches any context. That is how network-wide kinds, which have no
            // involved node, find their single operation per study.
            var operation = provider.Model.Operations.FirstOrDefault(op =>
            {
                // The study and context are compared with ==. The kind is checked only after both
                // match, so GetOperationType runs only for operations in the same study and
                // context.
                if (op.Study == study && (op.Context == source || source == null))
                {
                    // An operation whose class is not in the map yields null, which never equals
                    // operationType, so it is skipped. Each such operation also adds an error to
                    // status.
                    var opType = GetOperationType(op, status);
                    return operationType == opType;
                }

                return false;
            });

            return operation;
        }

        private OperationTypeEnum? GetOperationType(Operation operation, IStatus status)
        {
            // The runtime class must match exactly, so a subclass of a listed type is not
            // recognised. WellOptimizerOperation maps to NetworkOptimizerOperation. Keep this
            // table in step with the switch in CreateSimOperation, or existing operations will not
            // be found and duplicates will be created.
            var dictionary = new Dictionary<Type, OperationTypeEnum>
            {
                {typeof(PressureTempProfileOperation), OperationTypeEnum.PressureTempProfileOperation},
                {typeof(NodalAnalysisOperation), OperationTypeEnum.NodalAnalysis},
                {typeof(NetworkSimOperation), OperationTypeEnum.NetworkSimOperation},
                {typeof(WellCurvesOperation), OperationTypeEnum.WellPerformanceCurvesOperation},
                {typeof(SystemAnalysisOperation),OperationTypeEnum.SystemAnalysis},
                {typeof(GLDiagnosticsOperation),OperationTypeEnum.GasliftDiagnostics},
                {typeof(WellOptimizerOperation), OperationTypeEnum.NetworkOptimizerOperation},
                {typeof(VFPTablesOperation), OperationTypeEnum.VFPTables},
                {typeof(SystemPerformanceOperation), OperationTypeEnum.SystemPerformance},
                {typeof(DataMatchingOperation), OperationTypeEnum.DataMatchingOperation},
                {typeof(WellCalibrationOperation), OperationTypeEnum.WellCalibrationOperation}
            };            
            // The map is keyed on GetType(), the concrete class, not on the declared or interface
            // type.
            var retExists = dictionary.ContainsKey(operation.GetType());
            if (retExists)
            {
                return dictionary[operation.GetType()];
            }
            else
            {
                // This only records the error on status. The caller treats the null result as "no
                // match" and keeps searching.
                status.SignalError("Operation Type not legal in this context");
            }
            return null;
        }

        private Study GetStudy(IdTypePair studyIdTypePairs, IDomainObjectMetadataProvider provider, IStatus status)
        {
            // The lookup uses the type and id supplied by the client. A missing object signals an
            // error and throws, which becomes a 400.
            var studyOption = provider.GetModelDomainObject(studyIdTypePairs.Type, studyIdTypePairs.Id);
            if (!studyOption.IsSome)
            {
                status.SignalError("Study can't be found.");
                throw new InstanceNotFoundException();
            }
            // If the found object is not a Study, this yields null. The operation search then
            // compares each operation's study with null.
            var study = studyOption.Value as Study;
            return study;
        }

        private ModelItem GetInvolvedNode(OperationTypeEnum operationType, IFallibleOption<IdTypePair> involvedNodeIdTypePairs, IDomainObjectMetadataProvider provider, IStatus status)
        {
            // Network simulation and network optimizer operations apply to the whole network, so
            // no node is resolved. The node option is not read at all in that case and may be
            // empty.
            switch (operationType)
            {
                case OperationTypeEnum.NetworkSimOperation:
                case OperationTypeEnum.NetworkOptimizerOperation:
                    return null;
            }

            // For every other kind the option must hold a value, because .Value is read directly.
            var modelOption = provider.GetModelDomainObject(involvedNodeIdTypePairs.Value.Type,
                involvedNodeIdTypePairs.Value.Id);

            if (!modelOption.IsSome)
            {
                status.SignalError("InvolvedNode can't be found.");
                throw new InstanceNotFoundException();
            }
            // A found object that is not a ModelItem becomes null here and still goes through
            // validation.
            var node = modelOption.Value as ModelItem;

            // validate source
            string errorMsg = ValidateSource(node);
            // An empty message means the node is usable. Any other message is reported and
            // rejected with a 400, the same as a missing node.
            if (!String.IsNullOrEmpty(errorMsg))
            {
                status.SignalError(errorMsg);
                throw new InstanceNotFoundException();
            }

            return node;
        }

        private string ValidateSource(ModelItem item)
        {
            // A source can be simulated only when it belongs to a network.
            var source = item as Source;
            if (source != null && source.Network == null)
            {
                return @"Invalid source for simulation";
            }
            // Template wells are rejected. Any other kind of model item passes without checks.
            var well = item as WellHead;
            if (well != null && well.IsTemplate)
            {
                return @"A template well cannot be used for simulation";
            }
            return String.Empty;
        }

        private string GetOperationId(IDomainObjectMetadataProvider provider, IStatus status, IBasicResourceEncoder encoder, IContextController controller, IControllerExtensions extensions, System.Web.Http.Routing.UrlHelper url, IOperation ptOperation)
        {
            // The operation is passed as the concrete Operation class, which the encoder needs to
            // build the resource.
            var operationResource = encoder.Encode(controller, ptOperation as Operation, new Controllers.Helpers.UrlHelperImpl(url), provider, status, extensions);
            // A failed encoding throws here instead of returning an empty id.
            operationResource.ThrowIfFailed();
            var id = operationResource.Value["@id"];
            return id.ToString();
        }


        internal IOperation CreateSimOperation(OperationTypeEnum operationType,
            IOperation operation,
            IDomainObjectMetadataProvider provider,
            Study study,
            ModelItem source,
            string name,
            IStatus status,
            WellNodalPointPosition position,
            bool deleteOperation = false)
        {
            // Each supported kind has its own builder. Any kind not listed returns null.
            switch (operationType)
            {
                case OperationTypeEnum.PressureTempProfileOperation:
                    // Network kinds do not receive source. Nodal analysis is the only kind that
                    // also takes status and the nodal point position.
                    return CreatePtOperation(operation, provider, study, source, name, deleteOperation);
                case OperationTypeEnum.NodalAnalysis:
                    return CreateNodalOperation(operation, provider, study, source, name, status,position, deleteOperation);
                case OperationTypeEnum.NetworkSimOperation:
                    return CreateNetworkSimOperation(operation, provider, study, name, deleteOperation);
                case OperationTypeEnum.NetworkOptimizerOperation:
                    return CreateNetworkOptimizerOperation(operation, provider, study, name, deleteOperation);
                case OperationTypeEnum.WellPerformanceCurvesOperation:
                    return CreateWellCurvesOperation(operation, provider, study, source, name, deleteOperation);
                case OperationTypeEnum.SystemAnalysis:
                    return CreateSystemAnalysisOperation(operation, provider, study, source, name, deleteOperation);
                case OperationTypeEnum.GasliftDiagnostics:
                    return CreateGasLiftDiagnosticsOperation(operation, provider, study, source, name, deleteOperation);
                case OperationTypeEnum.VFPTables:
                    return CreateVfpOperation(operation, provider, study, source, name, deleteOperation);
                case OperationTypeEnum.SystemPerformance:
                    return CreateSystemPerformanceOperation(operation, provider, study, source, name, deleteOperation);
                case OperationTypeEnum.DataMatchingOperation:
                    return CreateDataMatchingOperation(operation, provider, study, source, name, deleteOperation);
                case OperationTypeEnum.WellCalibrationOperation:
                    return CreateWellCalibrationOperation(operation, provider, study, source, name, deleteOperation);
                default:
                    return null;
            }
        }

        private IOperation CreateGasLiftDiagnosticsOperation(IOperation operation,
            IDomainObjectMetadataProvider provider,
            Study study,
            ModelItem source,
            string name,
            bool deleteOperation)
        {
            // Every builder follows the same order. It locks the existing operation, deletes it
            // when asked, creates the replacement and sets its study, context and name, then
            // commits once, so a failure before Commit leaves the old operation in place.
            using (INuTransaction txn = NuDataManager.NewTransaction())
            {
                // If a operation exists already and it needs to be deleted, quietly perform the delete on the old operation.
                if (operation != null)
                {
                    // The lock is taken whenever an operation was passed in, even when it is not
                    // deleted.
                    txn.Lock(operation);
                }
                if (deleteOperation && operation != null)
                {
                    // This runs only with the Overwrite policy. A reused operation never reaches
                    // this builder.
                    FacadeAccessor.Delete(operation as Operation);
                }
                var diagOperation = provider.Model.CreateGLDiagnosticsOperation();
                diagOperation.Study = study;
                diagOperation.Context = source;
                diagOperation.Name = name;
                // Gas lift diagnostics uses InitializeContext, while the other builders use
                // AssignContext.
                diagOperation.InitializeContext(source);
                txn.Commit();
                return diagOperation;
            }
        }

        private IOperation CreateSystemAnalysisOperation(IOperation operation,
            IDomainObjectMetadataProvider provider,
            Study study,
            ModelItem source,
            string name,
            bool deleteOperation)
        {
            using (INuTransaction txn = NuDataManager.NewTransaction())
            {
                // If a operation exists already and it needs to be deleted, quietly perform the delete on the old operation.
                if (operation != null)
                {
                    txn.Lock(operation);
                }
                if (deleteOperation && operation != null)
                {
                    FacadeAccessor.Delete(operation as Operation);
                }
                var systemOperation = provider.Model.CreateSystemAnalysisOperation();
                systemOperation.Study = study;
                systemOperation.Context = source;
                systemOperation.Name = name;
                systemOperation.AssignContext(source);
                // Defaults are computed after AssignContext, because they read Producer and
                // BranchTerminator, which depend on the assigned context.
                SetDefaultSystemAnalysisValues(systemOperation);
                txn.Commit();
                return systemOperation;
            }
        }

        private IOperation CreateVfpOperation(IOperation operation,
            IDomainObjectMetadataProvider provider,
            Study study,
            ModelItem source,
            string name,
            bool deleteOperation)
        {
            using (INuTransaction txn = NuDataManager.NewTransaction())
            {
                // If a operation exists already and it needs to be deleted, quietly perform the delete on the old operation.
                if (operation != null)
                {
                    txn.Lock(operation);
                }
                if (deleteOperation && operation != null)
                {
                    FacadeAccessor.Delete(operation as Operation);
                }
                var vfpOperation = provider.Model.CreateVFPTablesOperation();
                vfpOperation.Study = study;
                vfpOperation.Context = source;
                vfpOperation.Name = name;
                vfpOperation.AssignContext(source);
                // Injection flags are set after the defaults so they follow the well. A well that
                // is not an injector explicitly gets false. For non-well sources the flags keep
                // the values the model gives them.
                SetDefaultVfpValues(vfpOperation);
                var wellHead = source as WellHead;
                if (wellHead != null)
                {
                    vfpOperation.IsUserAskingForInjectionWell = wellHead.IsInjection;
                    vfpOperation.GenerateInjectionTable = wellHead.IsInjection;
                }
                txn.Commit();
                return vfpOperation;
            }
        }

        /// <summary>
        /// Sets the vfp default values.
        /// </summary>
        /// <param name="vfpOperation">The vfpOperation.</param>
        private void SetDefaultVfpValues( VFPTablesOperation vfpOperation)
        {
        }

        /// <summary>
        /// Sets the default values.
        /// </summary>
        /// <param name="operation">System analysis operation</param>
        private void SetDefaultSystemAnalysisValues(SystemAnalysisOperation operation)
        {
            // NaN marks "no default found". The final block writes only the values that are not
            // NaN, except for the inlet pressure.
            var inletPressure = double.NaN;
            var outletPressure = double.NaN;
            var liquidFlowRate = double.NaN;
            var gasFlowRate = double.NaN;
            var massFlowRate = double.NaN;

            // This nested transaction is opened inside the builder's own transaction, so its
            // commit is part of the outer one.
            using(INuTransaction txn = NuDataManager.NewTransaction())
            {
                if (operation.Producer is WellHead)
                {
                    var wellHead = operation.Producer as WellHead;
                    // For a producing well only the inlet pressure comes from the well. Flow rates
                    // are taken from the well stream only for injection wells.
                    inletPressure = wellHead.GetPressure();
                    if (wellHead.IsInjection)
                    {
                        liquidFlowRate = wellHead.WellStreamOutlet.LiquidFlowRate;
                        gasFlowRate = wellHead.WellStreamOutlet.GasFlowRate;
                        massFlowRate = wellHead.WellStreamOutlet.MassFlowRate;
                    }
                }
                else if (operation.Producer is Source)
                {
                    // A source without a PQ curve supplies its own pressure as the inlet pressure.
                    if (!(operation.Producer as Source).UsePQCurve)
                    {
                        inletPressure = (operation.Producer as Source).Pressure;
                    }
                    // Relevant to Case 4, where the user initially enters a Pressure and a flow rate where the flow rate is outside
                    // of the PQ-curve's valid range. If the Apply button is clicked once, the UsePQCurve property will be set to true
                    // and the pressure will then be linked to the value on the PQ-curve. We need to 'unlink' this value and use the 
                    // user-supplied value.
                    if ((operation.Producer as Source).UsePQCurve)
                    {
                        // One last check to see if the pressures on the PQ-curve and in the UI are the same. In such a scenario, we'll 
                        // assume that the pressure on the PQ-curve is not out of range.
                        inletPressure = (DataHelper.AlmostEqual(operation.InletPressure,
                            (operation.Producer as Source).Pressure)) ? double.NaN : operation.InletPressure;
                    }
                }
                else if (operation.Producer is Junction)
                {
                    // A junction counts only when it is treated as a source. Its SimpleSource then
                    // plays the role of the Source branch above.
                    if ((operation.Producer as Junction).TreatAsSource)
                    {
                        if (!(operation.Producer as Junction).SimpleSource.UsePQCurve)
                        {
                            inletPressure = (operation.Producer as Junction).SimpleSource.Pressure;
                        }
                        // Relevant to Case 4, where the user initially enters a Pressure and a flow rate where the flow rate is outside
                        // of the PQ-curve's valid range. If the Apply button is clicked once, the UsePQCurve property will be set to true
                        // and the pressure will then be linked to the value on the PQ-curve. We need to 'unlink' this value and use the 
                        // user-supplied value.
                        if (operation.CalculationVariableType != CalcVariableType.calcInletPressure
                            && (operation.Producer as Junction).SimpleSource.UsePQCurve)
                        {
                            // One last check to see if the pressures on the PQ-curve and in the UI are the same. In such a scenario, we'll 
                            // assume that the pressure on the PQ-curve is not out of range.
                            inletPressure = (DataHelper.AlmostEqual(operation.InletPressure,
                                (operation.Producer as Junction).SimpleSource.Pressure)) ? double.NaN : operation.InletPressure;
                        }
                    }
                }
                // The terminator is tested with DataHelper.IsNullObject rather than == null.
                if (!DataHelper.IsNullObject(operation.BranchTerminator))
                {
                    var wellHead = operation.BranchTerminator as WellHead;
                    if (wellHead != null)
                    {
                        // An injection well at the end of the branch fixes the outlet pressure
                        // from the well itself. A production well as terminator leaves the outlet
                        // pressure as NaN.
                        if (wellHead.IsInjection)
                        {
                            outletPressure = wellHead.GetPressure();
                            // In case the producer is a 'well' it is linked via a surface pipe to the prod network.
                            // The inlet pressure will thus be given by the outlet pressure and the flowrate as found
                            // at the well.
                            if (operation.Producer is WellHead)
                            {
                                // For well-to-well branches this overrides every inlet pressure
                                // chosen above with the terminator's well stream pressure.
                                inletPressure = wellHead.WellStreamOutlet.Pressure;
                            }
                        }
                    }
                    else
                    {
                        // For a terminator that is not a well, the operation's own outlet pressure
                        // is read back. The write below therefore changes nothing when that value
                        // is NaN.
                        outletPressure = operation.OutletPressure;
                    }
                }
                // The lock is taken only after all values are read, just before writing.
                txn.Lock(operation);
                // The inlet pressure is always written, even when it is NaN. This clears any
                // previous value when no default applies.
                operation.InletPressure = inletPressure;
                // The outlet pressure and the flow rates are filled in only when the operation has
                // no value yet, so values already set are never overwritten.
                if (double.IsNaN(operation.OutletPressure) && !double.IsNaN(outletPressure))
                    operation.OutletPressure = outletPressure;
                if (double.IsNaN(operation.LiquidFlowRate) && !double.IsNaN(liquidFlowRate))
                    operation.LiquidFlowRate = liquidFlowRate;
                if (double.IsNaN(operation.GasFlowRate) && !double.IsNaN(gasFlowRate))
                    operation.GasFlowRate = gasFlowRate;
                if (double.IsNaN(operation.MassFlowRate) && !double.IsNaN(massFlowRate))
                    operation.MassFlowRate = massFlowRate;
                txn.Commit();
            }
        }

        internal IOperation CreateWellCurvesOperation(IOperation operation,
            IDomainObjectMetadataProvider provider,
            Study study,
            ModelItem source,
            string name,
            bool deleteOperation = false)
        {
            using (INuTransaction txn = NuDataManager.NewTransaction())
            {
                // If a model exists already and it needs to be deleted, quietly perform the delete on the old model.
                if (operation != null)
                {
                    txn.Lock(operation);
                }
                if (deleteOperation && operation != null)
                {
                    FacadeAccessor.Delete(operation as Operation);
                }
                var wcOperation = provider.Model.CreateWellCurvesOperation();
                wcOperation.Name = name;
                wcOperation.Study = study;
                // Well curves set no Context directly and rely on AssignContext alone.
                wcOperation.AssignContext(source);
                SetDefaultWCValues(wcOperation);
                txn.Commit();
                return wcOperation;
            }
        }

        internal IOperation CreateDataMatchingOperation(IOperation operation,
            IDomainObjectMetadataProvider provider,
            Study study,
            ModelItem source,
            string name,
            bool deleteOperation = false)
        {
            using (var txn = NuDataManager.NewTransaction())
            {
                // If a model exists already and it needs to be deleted, quietly perform the delete on the old model.
                if (operation != null)
                {
                    txn.Lock(operation);
                }
                if (deleteOperation && operation != null)
                {
                    FacadeAccessor.Delete(operation as Operation);
                }

                // The DataMatchingOperation kind is built by
                // CreateFlowCorrelationMatchingOperation.
                var dmOperation = provider.Model.CreateFlowCorrelationMatchingOperation();

                dmOperation.Name = name;
                dmOperation.Study = study;
                dmOperation.AssignContext(source);

                SetDefaultDataMatchingOperation(dmOperation);
                txn.Commit();
                return dmOperation;
            }
        }

        internal IOperation CreateWellCalibrationOperation(IOperation operation,
            IDomainObjectMetadataProvider provider,
            Study study,
            ModelItem source,
            string name,
            bool deleteOperation = false)
        {
            using (var txn = NuDataManager.NewTransaction())
            {
                // If a model exists already and it needs to be deleted, quietly perform the delete on the old model.
                if (operation != null)
                {
                    txn.Lock(operation);
                }
                if (deleteOperation && operation != null)
                {
                    FacadeAccessor.Delete(operation as Operation);
                }

                var wellCalibOperation = provider.Model.CreateWellCalibrationOperation();

                wellCalibOperation.Name = name;
                wellCalibOperation.Study = study;
                // Only a well can be the calibration context. Any other source is passed as null.
                wellCalibOperation.AssignContext(source as WellHead);
                txn.Commit();
                return wellCalibOperation;
            }
        }

        private void SetDefaultDataMatchingOperation(DataMatchingOperation dataMatchingOperation)
        {
        }

        /// <summary>
        /// Create a pt operation
        /// </summary>
        /// <param name="operation">The pt operation, null if there is none defined.</param>
        /// <param name="provider">The model metadata provider</param>
        /// <param name="study">The study</param>
        /// <param name="source">The source</param>
        /// <param name="name">The name given</param>
        /// <param name="deleteOperation">Indicates if we want to delete the operation to recreate it afterwards</param>
        /// <returns>The pressure temperature profile operation</returns>
        internal virtual IOperation CreatePtOperation(IOperation operation,
            IDomainObjectMetadataProvider provider,
            Study study,
            ModelItem source,
            string name,
            bool deleteOperation = false)
        {
            using (INuTransaction txn = NuDataManager.NewTransaction())
            {
                // If a operation exists already and it needs to be deleted, quietly perform the delete on the old operation.
                if (operation != null)
                {
                    txn.Lock(operation);
                }
                if (deleteOperation && operation != null)
                {
                    FacadeAccessor.Delete(operation as Operation);
                }
                var ptOperation = provider.Model.CreatePressureTempProfileOperation();
                ptOperation.Study = study;
                ptOperation.Context = source;
                ptOperation.Name = name;
                ptOperation.AssignContext(source);
                SetDefaultPtValues(ptOperation);
                txn.Commit();
                return ptOperation;
            }
        }


        /// <summary>
        /// Creates the nodal operation.
        /// </summary>
        /// <param name="operation">The operation, null if there is none defined.</param>
        /// <param name="provider">The provider.</param>
        /// <param name="study">The study.</param>
        /// <param name="source">The source.</param>
        /// <param name="name">The name.</param>
        /// <param name="status">The status</param>
        /// <param name="position">Position of nodal point</param>
        /// <param name="deleteOperation">Indicates if the operation has to be deleted and recreated</param>
        /// <returns>The generated operation</returns>
        internal virtual IOperation CreateNodalOperation(IOperation operation,
            IDomainObjectMetadataProvider provider,
            Study study,
            ModelItem source,
            string name,
            IStatus status,
            WellNodalPointPosition position,
            bool deleteOperation = false)
        {
            using (INuTransaction txn = NuDataManager.NewTransaction())
            {
                // If an operation exists already and it needs to be deleted, quietly perform the delete on the old operation.
                if (operation != null)
                {
                    txn.Lock(operation);
                }
                if (deleteOperation && operation != null)
                {
                    FacadeAccessor.Delete(operation as Operation);
                }

                var nodalOperation = provider.Model.CreateNodalAnalysisOperation();
                nodalOperation.Study = study;
                nodalOperation.Context = source;
                nodalOperation.Name = name;
                nodalOperation.AssignContext(source);
                if (!SetDefaultNodalValues(nodalOperation, status, position))
                {
                    throw new InstanceNotFoundException();
                }

                txn.Commit();
                return nodalOperation;
            }
        }

        /// <summary>
        /// Creates the system performance operation.
        /// </summary>
        /// <param name="operation">The operation, null if there is none defined.</param>
        /// <param name="provider">The model metadata provider</param>
        /// <param name="study">The study.</param>
        /// <param name="source">The source.</param>
        /// <param name="name">The operation name.</param>
        /// <param name="deleteOperation">Indicates if we want to delete the operation to recreate it afterwards</param>
        /// <returns>The generated operation</returns>
        internal virtual IOperation CreateSystemPerformanceOperation(IOperation operation, IDomainObjectMetadataProvider provider, Study study, ModelItem source, string name, bool deleteOperation = false)
        {
            // System performance needs a node. Without one, nothing is locked, deleted or created,
            // and null is returned.
            if (source == null)
            {
                return null;
            }
            using (INuTransaction txn = NuDataManager.NewTransaction())
            {
                // If an operation exists already and it needs to be deleted, quietly perform the delete on the old operation.
                if (operation != null)
                {
                    txn.Lock(operation);
                }
                if (deleteOperation && operation != null)
                {
                    FacadeAccessor.Delete(operation as Operation);
                }
                var well = source as WellHead;
                // The flow path is refreshed before the operation is created from the well, so the
                // operation is built on the current path. A source that is not a well passes null
                // to the factory.
                well?.RefreshFlowPath();

                var systemPerformanceOperation = provider.Model.CreateSystemPerformanceOperation(well);
                systemPerformanceOperation.Study = study;
                systemPerformanceOperation.Name = name;
                txn.Commit();
                return systemPerformanceOperation;
            }
        }


        /// <summary>
        /// Creates the NetworkSim operation.
        /// </summary>
        /// <param name="operation">The operation, null if there is none defined.</param>
        /// <param name="provider">The model metadata provider</param>
        /// <param name="study">The study.</param>
        /// <param name="name">The operation name.</param>
        /// <param name="deleteOperation">Indicates if we want to delete the operation to recreate it afterwards</param>
        /// <returns>The generated operation</returns>
        internal virtual IOperation CreateNetworkSimOperation(IOperation operation, IDomainObjectMetadataProvider provider, Study study, string name, bool deleteOperation = false)
        {
            using (INuTransaction txn = NuDataManager.NewTransaction())
            {
                // If an operation exists already and it needs to be deleted, quietly perform the delete on the old operation.
                if (operation != null)
                {
                    txn.Lock(operation);
                }
                if (deleteOperation && operation != null)
                {
                    FacadeAccessor.Delete(operation as Operation);
                }

                // Network kinds have no context. The operation is tied to the study only, which is
                // why the search matches any context when source is null.
                var networkSimOperation = provider.Model.CreateNetworkSimOperation();
                networkSimOperation.Study = study;
                networkSimOperation.Name = name;
                txn.Commit();
                return networkSimOperation;
            }
        }



        internal virtual IOperation CreateNetworkOptimizerOperation(IOperation operation, IDomainObjectMetadataProvider provider, Study study, string name, bool deleteOperation = false)
        {
            using (INuTransaction txn = NuDataManager.NewTransaction())
            {
                // If an operation exists already and it needs to be deleted, quietly perform the delete on the old operation.
                if (operation != null)
                {
                    txn.Lock(operation);
                }
                if (deleteOperation && operation != null)
                {
                    FacadeAccessor.Delete(operation as Operation);
                }

                var optOperation = provider.Model.CreateWellOptimizerOperation();
                optOperation.Study = study;
                optOperation.Name = name;
                txn.Commit();
                return optOperation;
            }
        }

        /// <summary>
        /// Sets the default well curves values.
        /// </summary>
        /// <param name="wcOperation">The wellCurvesOperation.</param>
        private void SetDefaultWCValues(WellCurvesOperation wcOperation)
        {
        }
        /// <summary>
        /// Sets the default ptvalues.
        /// </summary>
        /// <param name="ptOperation">The ptOperation.</param>
        private void SetDefaultPtValues(PressureTempProfileOperation ptOperation)
        {
            // This mirrors SetDefaultSystemAnalysisValues for the pressure and temperature profile
            // operation. The same NaN rules and fill-only-if-empty writes apply.
            var inletPressure = double.NaN;
            var outletPressure = double.NaN;
            var liquidFlowRate = double.NaN;
            var gasFlowRate = double.NaN;
            var massFlowRate = double.NaN;

            using (INuTransaction txn = NuDataManager.NewTransaction())
            {
                if (ptOperation.Producer is WellHead)
                {
                    var wellHead = ptOperation.Producer as WellHead;
                    inletPressure = wellHead.GetPressure();
                    if (wellHead.IsInjection)
                    {
                        liquidFlowRate = wellHead.WellStreamOutlet.LiquidFlowRate;
                        gasFlowRate = wellHead.WellStreamOutlet.GasFlowRate;
                        massFlowRate = wellHead.WellStreamOutlet.MassFlowRate;
                    }
                }
                else if (ptOperation.Producer is Source)
                {
                    if (!(ptOperation.Producer as Source).UsePQCurve)
                    {
                        inletPressure = (ptOperation.Producer as Source).Pressure;
                    }
                    // Relevant to Case 4, where the user initially enters a Pressure and a flow rate where the flow rate is outside
                    // of the PQ-curve's valid range. If the Apply button is clicked once, the UsePQCurve property will be set to true
                    // and the pressure will then be linked to the value on the PQ-curve. We need to 'unlink' this value and use the 
                    // user-supplied value.
                    if ((ptOperation.Producer as Source).UsePQCurve)
                    {
                        // One last check to see if the pressures on the PQ-curve and in the UI are the same. In such a scenario, we'll 
                        // assume that the pressure on the PQ-curve is not out of range.
                        inletPressure = (DataHelper.AlmostEqual(ptOperation.InletPressure,
                            (ptOperation.Producer as Source).Pressure)) ? double.NaN : ptOperation.InletPressure;
                    }
                }
                else if (ptOperation.Producer is Junction)
                {
                    if ((ptOperation.Producer as Junction).TreatAsSource)
                    {
                        if (!(ptOperation.Producer as Junction).SimpleSource.UsePQCurve)
                        {
                            inletPressure = (ptOperation.Producer as Junction).SimpleSource.Pressure;
                        }
                        // Relevant to Case 4, where the user initially enters a Pressure and a flow rate where the flow rate is outside
                        // of the PQ-curve's valid range. If the Apply button is clicked once, the UsePQCurve property will be set to true
                        // and the pressure will then be linked to the value on the PQ-curve. We need to 'unlink' this value and use the 
                        // user-supplied value.
                        if (ptOperation.CalculationVariableType != CalcVariableType.calcInletPressure
                            && (ptOperation.Producer as Junction).SimpleSource.UsePQCurve)
                        {
                            // One last check to see if the pressures on the PQ-curve and in the UI are the same. In such a scenario, we'll 
                            // assume that the pressure on the PQ-curve is not out of range.
                            inletPressure = (DataHelper.AlmostEqual(ptOperation.InletPressure,
                                (ptOperation.Producer as Junction).SimpleSource.Pressure)) ? double.NaN : ptOperation.InletPressure;
                        }
                    }
                }
                if (!DataHelper.IsNullObject(ptOperation.BranchTerminator))
                {
                    var wellHead = ptOperation.BranchTerminator as WellHead;
                    if (wellHead != null)
                    {
                        if (wellHead.IsInjection)
                        {
                            outletPressure = wellHead.GetPressure();
                            // In case the producer is a 'well' it is linked via a surface pipe to the prod network.
                            // The inlet pressure will thus be given by the outlet pressure and the flowrate as found
                            // at the well.
                            if (ptOperation.Producer is WellHead)
                            {
                                inletPressure = wellHead.WellStreamOutlet.Pressure;
                            }
                        }
                    }
                    else
                    {
                        outletPressure = ptOperation.OutletPressure;
                    }
                }
                // As with system analysis, the inlet pressure is always written, including NaN,
                // while the other values fill only empty fields.
                txn.Lock(ptOperation);
                ptOperation.InletPressure = inletPressure;
                if (double.IsNaN(ptOperation.OutletPressure) && !double.IsNaN(outletPressure))
                    ptOperation.OutletPressure = outletPressure;
                if (double.IsNaN(ptOperation.LiquidFlowRate) && !double.IsNaN(liquidFlowRate))
                    ptOperation.LiquidFlowRate = liquidFlowRate;
                if (double.IsNaN(ptOperation.GasFlowRate) && !double.IsNaN(gasFlowRate))
                    ptOperation.GasFlowRate = gasFlowRate;
                if (double.IsNaN(ptOperation.MassFlowRate) && !double.IsNaN(massFlowRate))
                    ptOperation.MassFlowRate = massFlowRate;
                txn.Commit();
            }
        }

        /// <summary>
        /// Sets the default values.
        /// </summary>
        /// <param name="operation">Nodal operation</param>
        /// <param name="status">The status</param>
        /// <param name="position">position of nodal point, inlet/outlet</param>
        /// <returns>False if the operation could not be given a nodal point, true otherwise</returns>
        private bool SetDefaultNodalValues(NodalAnalysisOperation operation, IStatus status, WellNodalPointPosition position)
        {
            // The measurement point already on the operation is preferred when it is still one of
            // the usable points on the branch.
            var measurementPoint = operation.MeasurementPoint;
            // find available measurement points for the branch
            var rootNetwork = operation.Model.Networks.First();
            var points = DisplaySensitivitiesHelper.FindMeasurementPointsForBranch(rootNetwork, operation.Producer, null);
            // Only points marked IsGood are eligible nodal points.
            points = points.Where(p => p.IsGood).ToList();
            if (points.Count > 0)
            {
                // we found some nodal points along the branch
                if ((measurementPoint != null && !points.Contains(measurementPoint)) || measurementPoint == null)
                {
                    // A missing current point, or one no longer on the branch, is replaced by the
                    // first usable point.
                    measurementPoint = points[0];
                }
            }
            if (measurementPoint != null)
            {
                // The write and its transaction happen only when the point actually changes.
                if (operation.MeasurementPoint != measurementPoint)
                {
                    using (INuTransaction txn = NuDataManager.NewTransaction())
                    {
                        txn.Lock(operation);
                        operation.MeasurementPoint = measurementPoint;
                        txn.Commit();
                    }
                }
            }
            else if (operation.Producer is WellHead)
            {
                // there are no nodal points along the branch
                // get first completion
                // ensure completion is valid
                // create nodal point on the completion
                var wellHeadProducer = operation.Producer as WellHead;
                // The completion taken is the first well string for which IsValidTubing is false.
                // Without such a string, or without downhole equipment, nothing is created and the
                // method carries on without reporting an error.
                var completion = wellHeadProducer.DefaultBorehole.WellStrings.FirstOrDefault(x => !x.IsValidTubing);
                if (completion != null && completion.DownholeEquipment != null)
                {
                    // The nodal point is created only when the completion has at least one
                    // Perforation. With none, an error is signalled and false is returned.
                    var perfs = completion.DownholeEquipment.Count(x => x is Perforation);
                    if (perfs == 0)
                    {
                        status.SignalError("Failed to create operation, selected well has no completion.");
                        return false;
                    }
                    using (INuTransaction txn = NuDataManager.NewTransaction())
                    {
                        txn.Lock(operation);
                        operation.MeasurementPoint = wellHeadProducer.CreateNodalPoint(position);
                        txn.Commit();
                    }
                    // The flow path is refreshed after the commit so the branch includes the new
                    // nodal point.
                    wellHeadProducer.RefreshFlowPath();
                }
            }
            else if (operation.Producer is Source || (operation.Producer is Junction && (operation.Producer as Junction).TreatAsSource))
            {
                // For a junction treated as a source, the search runs from its SimpleSource
                // instead of the junction.
                var producerObject = (operation.Producer is Source) ? operation.Producer : ((operation.Producer as Junction).SimpleSource as Equipment);
                var producerPoints = DisplaySensitivitiesHelper.FindMeasurementPointsForBranch(rootNetwork, producerObject, null);
                // Sources cannot have a nodal point created automatically, so a branch without one
                // fails with an error.
                if (producerPoints.Count == 0)
                {
                    status.SignalError("At least one nodal point required to proceed, please create nodal analysis point for the branch and try again");
                    return false; // if there are no nodal points
                }
            }
            // Only a terminator that is not a well feeds the outlet pressure. A well terminator
            // leaves it as NaN, so nothing is written.
            var outletPressure = double.NaN;
            using (INuTransaction txn = NuDataManager.NewTransaction())
            {
                if (!DataHelper.IsNullObject(operation.BranchTerminator))
                {
                    var terminatorWell = operation.BranchTerminator as WellHead;
                    if (terminatorWell == null)
                    {
                        outletPressure = operation.OutletPressure;
                    }
                }
                txn.Lock(operation);
                // An outlet pressure that is already set is never overwritten.
                if (double.IsNaN(operation.OutletPressure) && !double.IsNaN(outletPressure))
                    operation.OutletPressure = outletPressure;
                txn.Commit();
            }
            return true;
        }

    }
}
