// Stand-in for the native engine's entity and definition tables that the object fetcher reads
// through the host (the native half of OFMDataAccess, absent), answered from
// CPluginManager.Tables. The annotation definition table (23) is the workspace's own there; the
// entity colour one (25) is not in those tables: it counts as shared and not modifiable.
using System;
using System.Linq;
using System.Runtime.InteropServices;
using OFMCalcEngine;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Internals;

/// <summary>The engine's entity tables; their rows are those of CPluginManager.Tables.</summary>
internal struct CEntities
{
}

/// <summary>An engine entity record: the row of its completion in the tables.</summary>
internal struct COfmEntity
{
    public int Completion;
}

/// <summary>A list of completion records: their rows in the tables.</summary>
internal unsafe struct CCompletionItems
{
    public int Count;
    public int* Rows;
}

internal static unsafe partial class Module1
{
    private static COfmEntity* currentEntity;
    private static CCompletionItems* currentFilter;

    private static EngineWorkspace Tables
    {
        get { return CPluginManager.Instance().Tables ?? new EngineWorkspace(); }
    }

    internal static CEntities* Entities()
    {
        return null;
    }

    /// <summary>
    /// The record of the current completion, null when none is selected. The record is the
    /// engine's, overwritten by the next call.
    /// </summary>
    internal static COfmEntity* GetCurrentEntity(CEntities* entities)
    {
        int row = Tables.Completions.FindIndex(c => c.Name == Tables.CurrentEntity);
        if (row < 0)
            return null;
        if (currentEntity == null)
            currentEntity = (COfmEntity*)Marshal.AllocHGlobal(sizeof(COfmEntity));
        currentEntity->Completion = row;
        return currentEntity;
    }

    /// <summary>
    /// The completions of the current filter (all of them when no filter is set), overwritten by
    /// the next call.
    /// </summary>
    internal static CCompletionItems* GetCurrentFilterCompletions(CEntities* entities)
    {
        var filter = Tables.Filter;
        int[] rows = Enumerable.Range(0, Tables.Completions.Count).Where(i => filter == null || filter.Contains(Tables.Completions[i].Name)).ToArray();
        if (currentFilter == null)
            currentFilter = (CCompletionItems*)Marshal.AllocHGlobal(sizeof(CCompletionItems));
        else
            Marshal.FreeHGlobal((IntPtr)currentFilter->Rows);
        currentFilter->Rows = (int*)Marshal.AllocHGlobal(sizeof(int) * Math.Max(1, rows.Length));
        currentFilter->Count = rows.Length;
        Marshal.Copy(rows, 0, (IntPtr)currentFilter->Rows, rows.Length);
        return currentFilter;
    }

    /// <summary>
    /// The engine's code of the current category type, which is the value of the API's
    /// CategoryType.
    /// </summary>
    internal static int GetCurrentCategoryType(CEntities* entities)
    {
        return (int)Tables.CurrentCategoryType;
    }

    internal static string GetCategoryName(EntityContextInformation entity)
    {
        return entity.entityTargetParentName;
    }

    internal static bool IsDefinedTableShared(int table)
    {
        return table != 23;
    }

    internal static bool IsDefinedTableSharedModifiable(int table)
    {
        return false;
    }

    internal static bool DeleteAnnotationRecord(int annotationId)
    {
        return Tables.Annotations.RemoveAll(a => a.Id == annotationId) > 0;
    }

    internal static bool DeleteAnnotationTypePriorityRecord(int table, int id)
    {
        return false;
    }
}
