/*
 * Copies studies and their well operations from a source model into a target model, rewiring
 * references to objects that were already cloned. A derived class supplies the data source and can
 * observe each object created here through TrackCreatedObject. It must also call
 * InitializeOperationCloners, because the operation cloner map starts empty. New objects go
 * through CreateAndTrack or Clone, which record the source-to-target pair in the shared
 * _mappedItems dictionary and copy non-link properties using metadata. Link properties are then
 * set explicitly through GetMappedItem, so objects that operations refer to, such as equipment or
 * property owners, must already be mapped or those links come out null.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

#region JETBRAINS ANNOTATIONS
using JetBrains.Annotations;
#endregion

namespace Velroren.Production.Engineering.Model.StandardDomain.Export
{
    /// <summary>
    /// Base class for study and operation cloning with shared object mapping.
    /// </summary>
    public abstract class StudyOperationClonerBase
    {
        protected readonly Model _sourceModel;
        protected readonly Model _targetModel;
        protected readonly WellHead _targetWellHead;
        protected readonly WorkspaceDataRoot _targetWorkspaceDataRoot;
        protected readonly IDomainObjectMetadataProvider _provider;
        /// <summary>
        /// The caller's dictionary is stored by reference, so pairs recorded here stay visible to
        /// the caller, and pairs the caller recorded earlier resolve links here.
        /// </summary>
        protected readonly Dictionary<OdtDictionaryBase, OdtDictionaryBase> _mappedItems;
        /// <summary>
        /// Only read in the shown code: it resolves Fluid references that are not in _mappedItems.
        /// </summary>
        protected readonly Dictionary<Fluid, Fluid> _fluidMap;
        protected readonly INuTransaction _transaction;

        // Study mapping to ensure all operations from the same study use the same target study
        protected readonly Dictionary<Study, Study> _studyMap = new Dictionary<Study, Study>();

        // Operation cloners mapped by type
        protected readonly Dictionary<Type, Func<Operation, Operation>> _operationCloners;

        // Option factory mapping
        protected readonly Dictionary<Type, Func<Option, Option>> _optionFactoryMap;

        // Supported operation types
        protected static readonly HashSet<Type> SupportedOperationTypes = new HashSet<Type>
        {
            typeof(PressureTempProfileOperation)
        };

        /// <summary>
        /// Only the option factories are filled in here; operation cloners stay empty until a
        /// derived class calls InitializeOperationCloners.
        /// </summary>
        protected StudyOperationClonerBase(
            Model sourceModel,
            Model targetModel,
            WellHead targetWellHead,
            WorkspaceDataRoot targetWorkspaceDataRoot,
            IDomainObjectMetadataProvider provider,
            Dictionary<OdtDictionaryBase, OdtDictionaryBase> mappedItems,
            Dictionary<Fluid, Fluid> fluidMap,
            INuTransaction transaction)
        {
            _sourceModel = sourceModel;
            _targetModel = targetModel;
            _targetWellHead = targetWellHead;
            _targetWorkspaceDataRoot = targetWorkspaceDataRoot;
            _provider = provider;
            _mappedItems = mappedItems;
            _fluidMap = fluidMap;
            _transaction = transaction;
            _operationCloners = new Dictionary<Type, Func<Operation, Operation>>();

            // Looked up by exact runtime type in CloneOperationOptions, so an option whose type
            // derives from one of these keys finds no factory and is skipped. Each factory goes
            // through Clone<T>, which records the mapping and copies simple properties.
            _optionFactoryMap = new Dictionary<Type, Func<Option, Option>>
            {
                { typeof(BoolOption), o => Clone(o as BoolOption) },
                { typeof(DoubleOption), o => Clone(o as DoubleOption) },
                { typeof(IntegerOption), o => Clone(o as IntegerOption) },
                { typeof(StringOption), o => Clone(o as StringOption) },
                { typeof(DefaultOption), o => Clone(o as DefaultOption) }
            };
        }

        /// <summary>
        /// Gets the data source used to create new domain objects.
        /// </summary>
        protected abstract INuDataSource DataSource { get; }

        /// <summary>
        /// Called after each domain object is created during cloning.
        /// </summary>
        protected virtual void TrackCreatedObject(IDomainObject obj)
        {
        }

        /// <summary>
        /// Initializes operation cloner mappings.
        /// Call this in the constructor of derived classes after setting other dependencies.
        /// </summary>
        protected void InitializeOperationCloners()
        {
            // The cast succeeds because CloneOperation selects this entry by the operation's exact
            // runtime type.
            _operationCloners[typeof(PressureTempProfileOperation)] = op => ClonePressureTempProfileOperation((PressureTempProfileOperation)op);
        }

        /// <summary>
        /// Determines if an operation belongs to a specific well, either by Context or Producer.
        /// </summary>
        public static bool IsOperationForWell(Operation operation, WellHead wellHead)
        {
            // The test is by exact type, so a subclass of a supported operation type is treated as
            // not belonging to any well.
            if (!SupportedOperationTypes.Contains(operation.GetType()))
                return false;

            if (operation.Context == wellHead)
                return true;

            // Producer is only checked for SingleBranchOperation; other operations match only
            // through Context.
            if (operation is SingleBranchOperation sbOp && sbOp.Producer == wellHead)
                return true;

            return false;
        }

        /// <summary>
        /// Gets all supported operations for a specific well.
        /// </summary>
        protected List<Operation> SupportedWellOperations(WellHead sourceWellHead)
        {
            // Filters the source model, so the result holds only operations whose exact type is in
            // SupportedOperationTypes.
            return _sourceModel.Operations.Where(op => IsOperationForWell(op, sourceWellHead)).ToList();
        }

        /// <summary>
        /// Gets unique studies from the operations list.
        /// </summary>
        protected static List<Study> GetUniqueStudies(List<Operation> wellOperations)
        {
            // Operations with no study, or with a study that is not IsGood, contribute nothing,
            // and Distinct collapses studies shared by several operations into one entry.
            return wellOperations
                .Select(op => op.Study)
                .Where(s => s != null && s.IsGood)
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// Clones a single study from source to target.
        /// </summary>
        protected Study CloneStudy(Study source)
        {
            if (source == null || !source.IsGood)
                return null;

            // A repeated call for the same source returns the cached target, so no second study is
            // created.
            if (_studyMap.TryGetValue(source, out var cachedStudy))
                return cachedStudy;

            var target = FacadeAccessor.Create<Study>(DataSource);
            TrackCreatedObject(target);
            // The study is recorded in _studyMap, not _mappedItems, so GetMappedItem cannot
            // resolve a study.
            _studyMap[source] = target;
            target.Name = source.Name;
            target.Description = source.Description;
            target.Workspace = _targetWorkspaceDataRoot;

            return target;
        }

        /// <summary>
        /// Clones operations that belong to a specific study.
        /// </summary>
        protected void CloneOperationsForStudy(Study sourceStudy, Study targetStudy, List<Operation> wellOperations)
        {
            // Only operations whose study equals sourceStudy are cloned; operations with a null or
            // non-IsGood study are never reached through this path.
            foreach (var operation in wellOperations.Where(op => op.Study == sourceStudy))
            {
                CloneOperation(operation, targetStudy);
            }
        }

        /// <summary>
        /// Clones a single operation based on its type using the operation cloner mapping.
        /// </summary>
        protected void CloneOperation(Operation source, Study targetStudy)
        {
            if (source == null) return;

            Type operationType = source.GetType();

            // Types without a registered cloner are skipped silently, so nothing is cloned if
            // InitializeOperationCloners was never called.
            if (_operationCloners.TryGetValue(operationType, out var cloner))
            {
                var target = cloner(source);
                // A null targetStudy leaves the cloned operation without a study instead of
                // failing.
                if (target != null && targetStudy != null)
                {
                    target.Study = targetStudy;
                }
            }
        }

        /// <summary>
        /// Clones a PressureTempProfileOperation.
        /// </summary>
        protected PressureTempProfileOperation ClonePressureTempProfileOperation(PressureTempProfileOperation source)
        {
            if (source == null) return null;

            // Copies the simple properties and records the source-to-target pair before any links
            // are set.
            var target = CreateAndTrack<PressureTempProfileOperation>(source);
            target.Model = _targetModel;
            target.Context = _targetWellHead;
            // Context and Producer are both pointed at the target well head, whatever the source
            // operation used.
            target.Producer = _targetWellHead;
            // Yields null unless the terminating equipment was cloned and mapped before this
            // operation.
            target.BranchTerminator = GetMappedItem<Equipment>(source.BranchTerminator);

            CloneSingleBranchOperationLinks(source, target);

            return target;
        }

        /// <summary>
        /// Clones linking objects for SingleBranchOperation.
        /// </summary>
        protected void CloneSingleBranchOperationLinks(SingleBranchOperation source, SingleBranchOperation target)
        {
            // The calculation variable and the three sensitivity objects are fresh clones owned by
            // this operation, not shared mappings.
            target.CalcVariable = CloneCalculationVariable(source.CalcVariable);
            target.InflowFluidSensitivity = CloneSpecialSensObject(source.InflowFluidSensitivity);
            target.InflowSystemSensitivity = CloneSpecialSensObject(source.InflowSystemSensitivity);
            target.GasliftSensitivity = CloneSpecialSensObject(source.GasliftSensitivity);
            CloneSensitivityVariables(source, target);
            CloneBoundaryConditions(source, target);
            CloneOperationOptions(source, target);
        }

        /// <summary>
        /// Clones a calculation variable.
        /// </summary>
        protected CalculationVariable CloneCalculationVariable(CalculationVariable source)
        {
            if (source == null) return null;

            var target = CreateAndTrack<CalculationVariable>(source);
            // Both links resolve only if the referenced objects were mapped earlier; otherwise
            // they are null.
            target.BaseObject = GetMappedItem<NamedItem>(source.BaseObject);
            target.PropertyOwner = GetMappedItem<ModelItem>(source.PropertyOwner);
            // Clone records ValuesRange in _mappedItems as well.
            target.ValuesRange = Clone(source.ValuesRange);

            return target;
        }

        /// <summary>
        /// Clones a SpecialSensObject.
        /// </summary>
        protected SpecialSensObject CloneSpecialSensObject(SpecialSensObject source)
        {
            if (source == null) return null;

            var target = CreateAndTrack<SpecialSensObject>(source);
            // A fluid missing from _fluidMap leaves Fluid as CreateAndTrack left it, since link
            // properties are not copied.
            if (source.Fluid != null && _fluidMap.TryGetValue(source.Fluid, out var mappedFluid))
            {
                target.Fluid = mappedFluid;
            }
            return target;
        }

        /// <summary>
        /// Clones sensitivity variables.
        /// </summary>
        protected void CloneSensitivityVariables(Operation source, Operation target)
        {
            // Remove any existing sensitivity variables first
            FacadeAccessor.DeleteAll(target.SensitivityList.ToList());

            // Variables are cloned in ascending Id order, and so are their values further down, so
            // the target gets them in the source's creation order.
            foreach (var sensVar in source.SensitivityList.OrderBy(s => s.Id))
            {
                var target_sensVar = CreateAndTrack<SensitivityVariable>(sensVar);
                target_sensVar.Operation = target;
                target_sensVar.PropertyOwner = GetMappedItem<ModelItem>(sensVar.PropertyOwner);
                target_sensVar.BaseObject = GetMappedItem<NamedItem>(sensVar.BaseObject);

                foreach (var val in sensVar.ValuesList.OrderBy(v => v.Id))
                {
                    // Values are created without a source, so only Value is copied and no mapping
                    // is recorded for them.
                    var dblValue = CreateAndTrack<DoubleValue>();
                    dblValue.Value = val.Value;
                    dblValue.Variable = target_sensVar;
                }
            }
        }

        /// <summary>
        /// Clones boundary conditions.
        /// </summary>
        protected void CloneBoundaryConditions(Operation source, Operation target)
        {
            foreach (var bp in source.BoundaryConditions.OrderBy(b => b.Id))
            {
                var target_bp = CreateAndTrack<BoundaryPair>(bp);
                target_bp.Operation = target;
                // A node missing from the map falls back to the target well head when it is a
                // WellHead, and otherwise to null. For example, a source pair on the source well
                // head yields the target well head; an unmapped equipment node yields null.
                target_bp.BoundaryNode = GetMappedItem<NamedItem>(bp.BoundaryNode) ?? (bp.BoundaryNode is WellHead ? _targetWellHead : (NamedItem)null);
            }
        }

        /// <summary>
        /// Clones operation options.
        /// </summary>
        protected void CloneOperationOptions(Operation source, Operation target)
        {
            // With no source options, the target's options are left untouched.
            if (source.Options == null)
                return;

            // An existing target collection is reused, so the cloned options are added alongside
            // any options it already holds.
            target.Options = target.Options ?? CreateAndTrack<OptionCollection>();

            foreach (var option in source.Options.Options.OrderBy(o => o.Id))
            {
                // Options whose exact type has no factory are not cloned.
                if (_optionFactoryMap.TryGetValue(option.GetType(), out var optionFactory))
                {
                    optionFactory(option).Collection = target.Options;
                }
            }
        }

        /// <summary>
        /// Creates a clone of a domain object with mapping tracking.
        /// </summary>
        protected T Clone<T>(T source) where T : ModelItem
        {
            // Unlike CreateAndTrack, this always copies simple properties, and it only accepts
            // ModelItem types.
            if (source == null) return null;

            var target = FacadeAccessor.Create<T>(DataSource);
            TrackCreatedObject(target);
            // Cloning the same source again replaces the earlier mapping, so later lookups return
            // the newest clone.
            _mappedItems[source] = target;
            CopySimpleProperties(target, source);

            return target;
        }

        /// <summary>
        /// Creates a new object and optionally tracks the source mapping.
        /// </summary>
        protected T CreateAndTrack<T>(T source = default, bool copyProperties = true)
            where T : OdtDomainObjectBase, IDomainObject
        {
            // With the default null source, the object is only created and tracked; nothing is
            // mapped and no properties are copied.
            var target = FacadeAccessor.Create<T>(DataSource);
            TrackCreatedObject(target);

            // A mapping is recorded only when both source and target are OdtDictionaryBase;
            // copyProperties only matters in that case.
            if (source is OdtDictionaryBase sourceDict && target is OdtDictionaryBase targetDict)
            {
                _mappedItems[sourceDict] = targetDict;
                if (copyProperties)
                {
                    CopySimpleProperties(targetDict, sourceDict);
                }
            }

            return target;
        }

        /// <summary>
        /// Gets a mapped item from a source object, handling Fluid specially.
        /// </summary>
        protected T GetMappedItem<T>(OdtDictionaryBase source) where T : class
        {
            if (source == null) return null;

            // An entry whose target is not a T gives null through the as cast rather than an
            // exception.
            if (_mappedItems.TryGetValue(source, out var mapped))
                return mapped as T;

            // Fluids are looked up in the fluid map only after _mappedItems has no entry for them.
            if (source is Fluid fluid && _fluidMap.TryGetValue(fluid, out var mappedFluid))
                return mappedFluid as T;

            return null;
        }

        /// <summary>
        /// Copies simple properties from source to target using metadata.
        /// </summary>
        protected void CopySimpleProperties(OdtDictionaryBase targetObject, OdtDictionaryBase sourceObject)
        {
            // Metadata is looked up by the source's full runtime type name, so the source's type
            // decides which properties are copied.
            var domainObjectMetadata = _provider.GetDomainObject(sourceObject.GetType().FullName);

            // The type's own properties and its parent's properties are combined, and deprecated
            // ones are dropped.
            var simpleProperties = domainObjectMetadata.Properties.Concat(domainObjectMetadata.ParentProperties)
                                                                   .Where(p => !p.IsDeprecated);

            // Link-type properties are left out, which is why every clone method sets references
            // itself through GetMappedItem.
            foreach (var property in simpleProperties.Where(p => p.Type != DomainObjectPropertyType.LinkType))
            {
                targetObject[property.Name] = sourceObject[property.Name];
            }
        }
    }
}
