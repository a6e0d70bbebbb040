namespace Velroren.Production.Engineering.Model.StandardDomain.Export;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

/// <summary>
/// Exports a Study along with its associated operations to an external file.
/// This is a specialized wrapper around <see cref="StudyOperationClonerBase"/>
/// that exports to a different database than the source.
/// </summary>
public class StudyExporter : StudyOperationClonerBase
{
    /// <summary>
    /// Data source of the file being exported into; it replaces the base source so objects created
    /// by the base cloner land in the target file.
    /// </summary>
    private readonly INuDataSource targetDataSource;
    private readonly List<IDomainObject> objectsToBeDeleted;
    
    protected override INuDataSource DataSource => targetDataSource;
    
    /// <summary>
    /// Every object the base cloner creates is appended to the caller-supplied list, so the caller
    /// can remove exactly those objects later. When no list was supplied, created objects are not
    /// tracked.
    /// </summary>
    protected override void TrackCreatedObject(IDomainObject obj)
    {
        objectsToBeDeleted?.Add(obj);
    }
    
    /// <summary>
    /// Creates a new StudyExporter for exporting to an external file.
    /// </summary>
    /// <param name="dataSource">Data source of the target file (for creating new objects).</param>
    /// <param name="targetModel">The target model where Studies will be created.</param>
    /// <param name="targetWellHead">The target WellHead where operations will be created.</param>
    /// <param name="targetWorkspaceDataRoot">The target WorkspaceDataRoot that will receive the cloned Studies.</param>
    /// <param name="provider">Optional pre-populated cache, or null for empty start.</param>
    /// <param name="mappedItems">Optional mapping from source to target objects, or null for empty start.</param>
    /// <param name="fluidMap">Optional mapping from source Fluid to target Fluid, or null for empty start.</param>
    /// <param name="objectsToBeDeleted">Optional list to track objects created for deletion.</param>
    /// <param name="transaction">Transaction for the clone session, or null for non-transactional operations.</param>
    public StudyExporter(
        INuDataSource dataSource,
        Model targetModel,
        WellHead targetWellHead,
        WorkspaceDataRoot targetWorkspaceDataRoot,
        IDomainObjectMetadataProvider provider,
        Dictionary<OdtDictionaryBase, OdtDictionaryBase> mappedItems,
        Dictionary<Fluid, Fluid> fluidMap,
        List<IDomainObject> objectsToBeDeleted,
        INuTransaction transaction)
        : base(
            WorkspaceDataRoot.Current.Model,
            targetModel,
            targetWellHead,
            targetWorkspaceDataRoot,
            provider,
            mappedItems,
            fluidMap,
            transaction)
    {
        this.targetDataSource = dataSource;
        this.objectsToBeDeleted = objectsToBeDeleted;

        // Initialize operation cloners after all dependencies are set
        InitializeOperationCloners();
    }
    
    /// <summary>
    /// Clones all applicable operations from the source wellhead to the target, 
    /// including Studies they reference.
    /// </summary>
    /// <param name="sourceWellHead">The source WellHead to export operations from.</param>
    public void CloneStudiesAndOperations(WellHead sourceWellHead)
    {
        // With no supported operations the method exits before touching the target, so existing
        // studies and the open study stay as they were.
        var wellOperations = SupportedWellOperations(sourceWellHead);
        if (!wellOperations.Any())
            return;
        
        // Save original open study name before any modifications
        var openStudy = WorkspaceDataRoot.Current?.OpenStudy;
        // Only the name is kept, because the study object belongs to the source workspace; the
        // match in the target is made by name after cloning.
        var originalOpenStudyName = openStudy?.Name;
        
        // Delete existing Studies in the exported file
        DeleteExistingStudiesInFile();

        // Clone Studies first (must be done before operations that reference them)
        var sourceStudies = GetUniqueStudies(wellOperations);
        // Holds the first cloned study, which becomes the open study when no study in the target
        // matches the original name.
        Study clonedOpenStudy = null;
        
        foreach (var sourceStudy in sourceStudies)
        {
            // The study is cloned before its operations so the operation clones can refer to the
            // target study.
            var clonedStudy = CloneStudy(sourceStudy);
            if (clonedOpenStudy == null)
                clonedOpenStudy = clonedStudy;
            CloneOperationsForStudy(sourceStudy, clonedStudy, wellOperations);
        }

        // Clone operations without Study references
        var operationsWithoutStudy = wellOperations.Where(op => op.Study == null || !op.Study.IsGood).ToList();
        foreach (var operation in operationsWithoutStudy)
        {
            CloneOperation(operation, null);
        }

        // Set the open study to the one matching the original open study,
        // or fall back to the first cloned study if no match is found.
        RestoreOpenStudy(originalOpenStudyName, clonedOpenStudy);
    }
    
    /// <summary>
    /// Removes only studies with no task executions that no operation in the target model refers
    /// to; studies still in use are kept.
    /// </summary>
    private void DeleteExistingStudiesInFile()
    {
        // Capture studies to delete first to avoid issues with structural changes during enumeration
        var studiesToDelete = _targetWorkspaceDataRoot.Studies.Where(h =>
            h.TaskExecutions.Count == 0 &&
            _targetModel.Operations.All(op => op.Study != h)).ToList();
        FacadeAccessor.DeleteAll(studiesToDelete);
    }

    /// <summary>
    /// Sets the TargetWorkspaceDataRoot.OpenStudy to match the original exporting state.
    /// If the original open study name is provided and exists in the target, use it.
    /// Otherwise, fall back to the first cloned study.
    /// </summary>
    /// <param name="originalOpenStudyName">The name of the study that was open before export, or null if none was open.</param>
    /// <param name="fallbackStudy">The fallback study (first cloned study) if no match is found.</param>
    private void RestoreOpenStudy(string originalOpenStudyName, Study fallbackStudy)
    {
        Study studyToOpen = null;

        // A null or empty name means no study was open, so the fallback study is used directly.
        if (!string.IsNullOrEmpty(originalOpenStudyName))
        {
            studyToOpen = _targetWorkspaceDataRoot.Studies
                .FirstOrDefault(s => s.Name == originalOpenStudyName);
        }

        // When the name matches no target study, or nothing was open, the first cloned study is
        // used instead.
        studyToOpen = studyToOpen ?? fallbackStudy;

        // Only lock the TargetWorkspaceDataRoot before making modifications.
        if (studyToOpen == null)
            return;
        // The workspace root is locked only when a study will actually be assigned, so nothing is
        // locked when there is no study to open.
        _transaction.Lock([_targetWorkspaceDataRoot]);
        _targetWorkspaceDataRoot.OpenStudy = studyToOpen;
    }
}
