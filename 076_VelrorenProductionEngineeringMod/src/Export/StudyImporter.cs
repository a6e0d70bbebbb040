namespace Velroren.Production.Engineering.Model.StandardDomain.Export;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

/// <summary>
/// Imports Studies and their associated operations from a source model to a target model.
/// This specialized cloner is used during workspace synchronization to clone
/// operations from the Workplan file into the resolved model.
/// </summary>
public class StudyImporter : StudyOperationClonerBase
{
    private readonly WellHead sourceWellHead;
    private readonly WellHead wellHeadToBeReplaced;

    /// <summary>
    /// Imported objects are created in the target model's own data source.
    /// </summary>
    protected override Infrastructure.Data.INuDataSource DataSource => _targetModel.DataSource;

    /// <summary>
    /// Creates a new StudyImporter for importing Studies and operations.
    /// </summary>
    /// <param name="sourceModel">The source model (Workplan file) to import from.</param>
    /// <param name="targetModel">The target model (resolved RE file) to import into.</param>
    /// <param name="sourceWellHead">The WellHead from the source model.</param>
    /// <param name="targetWellHead">The WellHead in the target model.</param>
    /// <param name="wellHeadToBeReplaced">The block-programming Wellhead being replaced by the Workplan Wellhead.</param>
    /// <param name="mappedItems">Mapping from source to target objects.</param>
    /// <param name="fluidMap">Mapping from source Fluid to target Fluid.</param>
    /// <param name="transaction">Transaction for the clone session, or null for non-transactional operations.</param>
    public StudyImporter(Model sourceModel, Model targetModel, WellHead sourceWellHead, WellHead targetWellHead,
        WellHead wellHeadToBeReplaced, Dictionary<OdtDictionaryBase, OdtDictionaryBase> mappedItems,
        Dictionary<Fluid, Fluid> fluidMap, INuTransaction transaction)
        : base(
            sourceModel: sourceModel, 
            targetModel: targetModel, 
            targetWellHead: targetWellHead, 
            targetWorkspaceDataRoot: WorkspaceDataRoot.Current,
            provider: DomainObjectMetadataProvider.Factory(Enumerable.Empty<DomainObjectMetadata>()),
            mappedItems: mappedItems,
            fluidMap: fluidMap,
            transaction: transaction)
    {
        // These fields must be set before InitializeBoreholeMappings runs, because it reads
        // sourceWellHead.
        this.sourceWellHead = sourceWellHead;
        this.wellHeadToBeReplaced = wellHeadToBeReplaced;

        // Update the provider's target model after we have access to it
        if (_provider != null)
        {
            // The provider is built with empty metadata in the base call, so its model is pointed
            // at the target model once the constructor body runs.
            _provider.Model = targetModel;
        }
        
        // Mappings must exist before the operation cloners are set up, so that references to
        // boreholes, perforations and equipment resolve to target objects instead of creating
        // copies.
        InitializeBoreholeMappings();

        // Initialize operation cloners after all dependencies are set
        InitializeOperationCloners();
    }
    
    /// <summary>
    /// Imports all applicable operations from the source WellHead into the target,
    /// including Studies they reference.
    /// </summary>
    public void ImportStudiesAndOperations()
    {
        // With no supported operations nothing is imported and no study is matched or cleaned up.
        var wellOperations = SupportedWellOperations(sourceWellHead);
        if (!wellOperations.Any())
            return;

        var sourceStudies = GetUniqueStudies(wellOperations);

        foreach (var sourceStudy in sourceStudies)
        {
            // An existing target study with the same name is reused, and its stale operations are
            // cleaned up, rather than creating a duplicate.
            var targetStudy = FindOrCreateMatchingStudy(sourceStudy);
            CloneOperationsForStudy(sourceStudy, targetStudy, wellOperations);
        }

        // Operations whose study is missing or no longer valid are imported without a study.
        var operationsWithoutStudy = wellOperations.Where(op => op.Study == null || !op.Study.IsGood).ToList();
        foreach (var operation in operationsWithoutStudy)
        {
            CloneOperation(operation, null);
        }
    }
    
    /// <summary>
    /// Maps source boreholes to target boreholes and their child objects.
    /// This must be called before importing operations so that perforation references resolve correctly.
    /// </summary>
    private void InitializeBoreholeMappings()
    {
        // Without both wellheads no mappings are added, so later references are left to the
        // cloners to handle.
        if (sourceWellHead == null || _targetWellHead == null)
            return;
        
        // The wellhead mapping is added first so operations whose context or producer is the
        // source wellhead resolve to the target wellhead.
        _mappedItems[sourceWellHead] = _targetWellHead;
        
        // Map boreholes by name
        foreach (var sourceBorehole in sourceWellHead.Boreholes)
        {
            // Boreholes are matched by name, and the first target with that name wins. A source
            // borehole with no match is skipped together with all its children.
            var targetBorehole = _targetWellHead.Boreholes.FirstOrDefault(b => b.Name == sourceBorehole.Name);
            if (targetBorehole != null)
            {
                _mappedItems[sourceBorehole] = targetBorehole;
                
                // Map Perforations
                var sourcePerfs = sourceWellHead.GetPerforations(sourceBorehole);
                // Perforations are read through the wellhead for each borehole, so source and
                // target lists are scoped to the matched pair.
                var targetPerfs = _targetWellHead.GetPerforations(targetBorehole);
                
                foreach (var sourcePerf in sourcePerfs)
                {
                    var targetPerf = targetPerfs.FirstOrDefault(p => p.Name == sourcePerf.Name);
                    if (targetPerf != null)
                    {
                        _mappedItems[sourcePerf] = targetPerf;

                        // Map CompModel and Gravel if they exist
                        if (sourcePerf.CompModel != null && targetPerf.CompModel != null)
                        {
                            _mappedItems[sourcePerf.CompModel] = targetPerf.CompModel;
                        }
                        if (sourcePerf.Gravel != null && targetPerf.Gravel != null)
                        {
                            _mappedItems[sourcePerf.Gravel] = targetPerf.Gravel;
                        }
                        
                        // Map ConingData and TestData child items by Id (ordered by Id)
                        var sourceConings = sourcePerf.ConingData.OrderBy(c => c.Id).ToList();
                        var targetConings = targetPerf.ConingData.OrderBy(c => c.Id).ToList();
                        // The loop stops at the shorter list, so extra items on either side are
                        // never mapped.
                        for (int i = 0; i < sourceConings.Count && i < targetConings.Count; i++)
                        {
                            _mappedItems[sourceConings[i]] = targetConings[i];
                        }
                        
                        var sourceTests = sourcePerf.TestData.OrderBy(t => t.Id).ToList();
                        var targetTests = targetPerf.TestData.OrderBy(t => t.Id).ToList();
                        for (int i = 0; i < sourceTests.Count && i < targetTests.Count; i++)
                        {
                            _mappedItems[sourceTests[i]] = targetTests[i];
                        }
                    }
                }
                
                // Map WellStrings
                foreach (var sourceWellString in sourceBorehole.WellStrings)
                {
                    var targetWellString = targetBorehole.WellStrings.FirstOrDefault(ws => ws.Name == sourceWellString.Name);
                    if (targetWellString != null)
                    {
                        _mappedItems[sourceWellString] = targetWellString;
                        
                        // Map DownholeEquipment
                        foreach (var sourceEquipment in sourceWellString.DownholeEquipment)
                        {
                            var targetEquipment = targetWellString.DownholeEquipment.FirstOrDefault(e => e.Name == sourceEquipment.Name);
                            if (targetEquipment != null)
                            {
                                _mappedItems[sourceEquipment] = targetEquipment;
                            }
                        }
                        
                        // Map TubingSections by Id (ordered by Id)
                        var sourceSections = sourceWellString.Sections.OrderBy(s => s.Id).ToList();
                        var targetSections = targetWellString.Sections.OrderBy(s => s.Id).ToList();
                        for (int i = 0; i < sourceSections.Count && i < targetSections.Count; i++)
                        {
                            _mappedItems[sourceSections[i]] = targetSections[i];
                        }
                        
                        // Map StreamOutlet
                        if (sourceWellString.StreamOutlet != null && targetWellString.StreamOutlet != null)
                        {
                            _mappedItems[sourceWellString.StreamOutlet] = targetWellString.StreamOutlet;
                        }
                    }
                }
            }
        }

        // Map GasLiftInjections
        foreach (var sourceGaslift in sourceWellHead.AllGasliftInjections)
        {
            // Gas lift injections are matched across the whole wellhead, not per borehole, and the
            // first name match wins.
            var targetGaslift = _targetWellHead.AllGasliftInjections.FirstOrDefault(g => g.Name == sourceGaslift.Name);
            if (targetGaslift != null)
            {
                _mappedItems[sourceGaslift] = targetGaslift;
            }
        }
    }
    
    private Study FindOrCreateMatchingStudy(Study sourceStudy)
    {
        // A null or invalid study yields null, so the caller's operations for it are cloned with
        // no study.
        if (sourceStudy == null || !sourceStudy.IsGood)
            return null;
        
        // Check if already mapped
        if (_studyMap.TryGetValue(sourceStudy, out var mapped))
            return mapped;
        
        // Try to find by name in target Studies
        var existingStudy = _targetWorkspaceDataRoot.Studies.FirstOrDefault(s => s.Name == sourceStudy.Name);
        if (existingStudy != null)
        {
            // Cleanup runs before the mapping is recorded, so operations tied to the replaced
            // wellhead are removed before the imported ones are added to this study.
            CleanupUnmatchedOperationsInStudy(existingStudy);
            _studyMap[sourceStudy] = existingStudy;
            return existingStudy;
        }
        
        // Clone the Study from Workplan
        var newStudy = CloneStudy(sourceStudy);
        // The new study is returned without being stored here; repeat lookups depend on CloneStudy
        // recording it in _studyMap.
        return newStudy;
    }
    
    /// <summary>
    /// Cleans up operations in the model that reference the old WellHead being replaced by the Workplan WellHead.
    /// When sync replaces WellHeads, supported operations in the model that belong to the Study 
    /// and whose context or producer is the replaced WellHead will be deleted.
    /// </summary>
    private void CleanupUnmatchedOperationsInStudy(Study study)
    {
        // When no wellhead is being replaced there is nothing stale to remove, and the existing
        // operations are kept.
        if (wellHeadToBeReplaced == null)
            return;
        
        // Find operations in the model that belong to this Study and match the WellHead being replaced
        var operationsToDelete = _targetModel.Operations.OfType<SingleBranchOperation>().Where(op =>
                op.Study == study &&
                StudyOperationClonerBase.SupportedOperationTypes.Contains(op.GetType()))
            .Where(op => op.Context != null && op.Context.DurableId == wellHeadToBeReplaced.DurableId ||
                         op.Producer != null && op.Producer.DurableId == wellHeadToBeReplaced.DurableId).ToList();
        // The candidates are gathered with ToList before deleting, so the Operations collection is
        // not modified while it is being filtered.
        FacadeAccessor.DeleteAll(operationsToDelete);
    }
}
