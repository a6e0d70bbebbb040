/*
 * Links native plugin structures to managed objects. Each native facet, facet group, parameter and
 * catalog keeps a 4-byte slot with a GCHandle to its managed object: the Get helpers turn that
 * slot back into the object, and the Free helpers release the handle and zero the slot. Forecast
 * and category collections of the current workspace are rebuilt through the plugin manager
 * singleton. The three forecast rebuilds run between the platform's vacation mode calls.
 * Raw-offset accessors read and write the strings and flag of a file path structure, and archive
 * helpers pass pointer arrays through a CArchive in bounded chunks. Numeric helpers interpolate
 * level crossings on grid edges, evaluate and set up spline systems on 1-based arrays with row
 * stride 54, and keep small id-keyed slot tables.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;

using OFMCalcEngine;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Internals;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Types;

#nullable disable

internal partial class Module1
{
    /// <summary>
    /// Follows the plugin manager singleton to the current workspace and rebuilds its category
    /// value collection. A null at any step ends the call without action.
    /// </summary>
    internal static unsafe void RebuildCategoryValues(CPlugInObjectSynchronizer* synchronizer)
    {
        NamedWorkspaceItemDelayLoadedCollection<CategoryValue> categoryValues;
        Workspace workspace;
        IOfmApplication application;

        CPluginManager manager = CPluginManager.Instance();
        if (null != manager)
        {
            application = manager.OfmApplication;
            if (null != application)
            {
                workspace = application.CurrentWorkspace;
                if (null != workspace)
                {
                    // The as cast yields null for any other collection type, so only the
                    // delay-loaded implementation gets rebuilt.
                    categoryValues = workspace.CategoryValues as NamedWorkspaceItemDelayLoadedCollection<CategoryValue>;
                    if (null != categoryValues)
                    {
                        categoryValues.RebuildIfNeeded();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs the forecast, forecast case and forecast phase rebuilds, in that order, between
    /// entering and leaving the platform's vacation mode.
    /// </summary>
    internal static unsafe void SynchronizeForecastItems(CPlugInObjectSynchronizer* synchronizer)
    {
        IPlatform platform;

        CPluginManager manager = CPluginManager.Instance();
        if (null != manager)
        {
            // The explicit cast throws InvalidCastException if the stored object is not an
            // IPlatform, while a null passes through to the check below.
            platform = (IPlatform)manager.platformAsObject;
            if (null != (object)platform)
            {
                // Each rebuild looks up the manager and workspace again on its own and may do
                // nothing, but the exit call below still follows it.
                platform.ItemAccess.EnterVacationMode();
                RebuildForecasts(synchronizer);
                RebuildForecastCases(synchronizer);
                RebuildForecastPhases(synchronizer);
                platform.ItemAccess.ExitVacationMode();
            }
        }
    }

    /// <summary>
    /// Same lookup chain as RebuildCategoryValues, applied to the workspace's forecast collection.
    /// </summary>
    internal static unsafe void RebuildForecasts(CPlugInObjectSynchronizer* synchronizer)
    {
        NamedWorkspaceItemDelayLoadedCollection<Forecast> forecasts;
        Workspace workspace;
        IOfmApplication application;

        CPluginManager manager = CPluginManager.Instance();
        if (null != manager)
        {
            application = manager.OfmApplication;
            if (null != application)
            {
                workspace = application.CurrentWorkspace;
                if (null != workspace)
                {
                    forecasts = workspace.Forecasts as NamedWorkspaceItemDelayLoadedCollection<Forecast>;
                    if (null != forecasts)
                    {
                        forecasts.RebuildIfNeeded();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same lookup chain as RebuildCategoryValues, applied to the forecast case collection.
    /// </summary>
    internal static unsafe void RebuildForecastCases(CPlugInObjectSynchronizer* synchronizer)
    {
        NamedWorkspaceItemDelayLoadedCollection<ForecastCase> forecastCases;
        Workspace workspace;
        IOfmApplication application;

        CPluginManager manager = CPluginManager.Instance();
        if (null != manager)
        {
            application = manager.OfmApplication;
            if (null != application)
            {
                workspace = application.CurrentWorkspace;
                if (null != workspace)
                {
                    forecastCases = workspace.ForecastCases as NamedWorkspaceItemDelayLoadedCollection<ForecastCase>;
                    if (null != forecastCases)
                    {
                        forecastCases.RebuildIfNeeded();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same lookup chain as RebuildCategoryValues, applied to the forecast phase collection.
    /// </summary>
    internal static unsafe void RebuildForecastPhases(CPlugInObjectSynchronizer* synchronizer)
    {
        NamedWorkspaceItemDelayLoadedCollection<ForecastPhase> forecastPhases;
        Workspace workspace;
        IOfmApplication application;

        CPluginManager manager = CPluginManager.Instance();
        if (null != manager)
        {
            application = manager.OfmApplication;
            if (null != application)
            {
                workspace = application.CurrentWorkspace;
                if (null != workspace)
                {
                    forecastPhases = workspace.ForecastPhases as NamedWorkspaceItemDelayLoadedCollection<ForecastPhase>;
                    if (null != forecastPhases)
                    {
                        forecastPhases.RebuildIfNeeded();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Passes straight through to CPluginResults. DateTimeToOfmDate below does the same for the
    /// opposite direction, giving a double.
    /// </summary>
    internal static unsafe DateTime DateTimeFromOfmTime(COfmTime* ofmTime)
    {
        return CPluginResults.DateTimeFromOfmTime(ofmTime);
    }

    internal static double DateTimeToOfmDate(DateTime dt)
    {
        return CPluginResults.DateTimeToOfmDate(dt);
    }

    /// <summary>
    /// Picks the display calculation for the period length. Any other enum value falls through the
    /// switch without a default, leaving resultTime untouched.
    /// </summary>
    internal static unsafe void CalculateDisplayTime(CResultTime* resultTime, ResultTimePeriodLength rp)
    {
        switch (rp)
        {
            case ResultTimePeriodLength.eMonthly:
            CalculateDisplayMonth(resultTime);
            break;
            case ResultTimePeriodLength.eDaily:
            CalculateDisplayDay(resultTime);
            break;
            case ResultTimePeriodLength.eHourly:
            CalculateDisplayHour(resultTime);
            break;
            case ResultTimePeriodLength.eMinutely:
            CalculateDisplayMinute(resultTime);
            break;
        }
    }

    internal static unsafe CRuntimeClass* GetRuntimeClass()
    {
        return bth();
    }

    /// <summary>
    /// Raises an MFC database exception for the recordset with the given return code.
    /// </summary>
    internal static unsafe void ThrowDBException(CRecordset* recordset, short nRetCode, void* hstmt)
    {
        void* statement;
        if (hstmt == null)
        {
            // With no statement handle supplied, the one stored at offset 4 of the recordset is
            // used instead.
            statement = *(void**)((nint)recordset + 4);
        }
        else
        {
            statement = hstmt;
        }
        // The database pointer comes from offset 8 of the recordset, and AfxThrowDBException
        // throws rather than returning.
        AfxThrowDBException(nRetCode, *(CDatabase**)((nint)recordset + 8), statement);
    }

    /// <summary>
    /// The exception link argument is not passed on; cleanup goes through AfxTryCleanup alone.
    /// </summary>
    internal static unsafe void TryCleanup(AFX_EXCEPTION_LINK* link)
    {
        AfxTryCleanup();
    }

    /// <summary>
    /// Builds the native half of a facet from its constructor args. The facet's first slot gets a
    /// 4-byte block holding a GCHandle to the managed facet, or null if the allocation returned
    /// null. Its slot at offset 4 gets the group pointer from the args' first slot, which
    /// GetFacetGroup reads back.
    /// </summary>
    internal static unsafe CFacet* ConstructFacet(CFacet* facet, CFacetConstructorArgs* args)
    {
        CFacetManagedData* data = (CFacetManagedData*)@new(4u);
        bool constructed = false;
        CFacetManagedData* result;
        try
        {
            if (data != null)
            {
                // A new handle is made for the managed facet found through the args' handle at
                // offset 4. The facet and its args thus own separate handles to one object, freed
                // by DestroyFacet and DestroyFacetConstructorArgs.
                IntPtr handle = (IntPtr)GCHandle.Alloc((object)GetFacet((ga*)((nint)args + 4)));
                *(void**)data = handle.ToPointer();
                result = data;
            }
            else
            {
                result = null;
            }
            // Set only after the handle is stored. If GetFacet or GCHandle.Alloc throws, the
            // finally block sees false and deletes the block.
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(data, 4u);
            }
        }
        *(CFacetManagedData**)facet = result;
        *(CFacetGroup**)((nint)facet + 4) = *(CFacetGroup**)args;
        return facet;
    }

    /// <summary>
    /// Releases the handle stored by ConstructFacet and deletes its 4-byte block. A facet whose
    /// first slot is null, as after a failed allocation, is left alone.
    /// </summary>
    internal static unsafe void DestroyFacet(CFacet* facet)
    {
        CFacetManagedData* data = *(CFacetManagedData**)facet;
        if (data != null)
        {
            FreeFacetData((ga*)data);
            delete(data, 4u);
        }
    }

    internal static unsafe void DestroyAnsiString(CAnsiString* text)
    {
        bkp((ATL.ap*)text);
    }

    internal static unsafe CFacetGroup* GetFacetGroup(CFacet* facet)
    {
        return *(CFacetGroup**)((nint)facet + 4);
    }

    /// <summary>
    /// Turns the int in the slot back into a GCHandle and returns its target as IFacet. A zero
    /// slot, such as one cleared by FreeFacetData, makes the conversion throw
    /// InvalidOperationException. A target of another type throws InvalidCastException. GetFacet
    /// below reads the same way.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe IFacet GetFacetConst(ga* data)
    {
        nint pointer = new IntPtr(*(int*)data);
        GCHandle handle = (GCHandle)pointer;
        return (IFacet)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe IFacet GetFacet(ga* data)
    {
        nint pointer = new IntPtr(*(int*)data);
        GCHandle handle = (GCHandle)pointer;
        return (IFacet)handle.Target;
    }

    /// <summary>
    /// Frees the handle so the managed facet is no longer held, then writes zero into the slot. A
    /// later call on that slot then fails in the conversion instead of acting on a released handle.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeFacetData(ga* data)
    {
        nint pointer = new IntPtr(*(int*)data);
        GCHandle handle = (GCHandle)pointer;
        handle.Free();
        *(int*)data = 0;
    }

    /// <summary>
    /// Releases only the handle in the args' slot at offset 4, the one ConstructFacet read from,
    /// not the facet's own handle.
    /// </summary>
    internal static unsafe void DestroyFacetConstructorArgs(CFacetConstructorArgs* args)
    {
        FreeFacetData((ga*)((nint)args + 4));
    }

    /// <summary>
    /// The group's managed handle sits at offset 32. Its GroupType is cast directly to the native
    /// enum, so both enums need matching numeric values.
    /// </summary>
    internal static unsafe CFacetGroup.Type GetFacetGroupType(CFacetGroup* group)
    {
        return (CFacetGroup.Type)GetFacetGroupConst(*(gb**)((nint)group + 32)).GroupType;
    }

    /// <summary>
    /// The catalog pointer is the group's first field.
    /// </summary>
    internal static unsafe CParameterCatalog* GetFacetGroupCatalog(CFacetGroup* group)
    {
        return *(CParameterCatalog**)group;
    }

    /// <summary>
    /// Same handle-to-object lookup as GetFacetConst, typed as IFacetGroup. GetFacetGroupObject
    /// below is identical.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe IFacetGroup GetFacetGroupConst(gb* data)
    {
        nint pointer = new IntPtr(*(int*)data);
        GCHandle handle = (GCHandle)pointer;
        return (IFacetGroup)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe IFacetGroup GetFacetGroupObject(gb* data)
    {
        nint pointer = new IntPtr(*(int*)data);
        GCHandle handle = (GCHandle)pointer;
        return (IFacetGroup)handle.Target;
    }

    /// <summary>
    /// Frees the group handle and zeros its slot, in the same way as FreeFacetData.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeFacetGroupData(gb* data)
    {
        nint pointer = new IntPtr(*(int*)data);
        GCHandle handle = (GCHandle)pointer;
        handle.Free();
        *(int*)data = 0;
    }

    /// <summary>
    /// Unlinks an entry from the facet map. After bkp is applied to the entry, the entry's link at
    /// offset 8 takes the chain head stored at map offset 16, and the entry becomes the new head.
    /// The count at offset 12 then drops by one, and when it reaches zero, axx is called on the
    /// map.
    /// </summary>
    internal static unsafe void FreeFacetMapAssoc(ak* map, ak.CAssoc* assoc)
    {
        bkp((ATL.ap*)assoc);
        *(ak.CAssoc**)((nint)assoc + 8) = *(ak.CAssoc**)((nint)map + 16);
        *(ak.CAssoc**)((nint)map + 16) = assoc;
        *(int*)((nint)map + 12) = *(int*)((nint)map + 12) + -1;
        if (*(int*)((nint)map + 12) == 0)
        {
            axx(map);
        }
    }

    /// <summary>
    /// Processes nCount facet pointers through the archive. A null array is rejected with
    /// AfxThrowInvalidArgException unless nCount is 0; a zero count runs neither loop.
    /// </summary>
    internal static unsafe void SerializeFacetElements(CArchive* ar, CFacet** pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        // Work is cut into chunks of at most 536870911 elements, so chunk * 4 is at most
        // 2147483644 bytes and stays inside both uint and int range. For nCount 3 there is one
        // chunk of 12 bytes.
        uint remaining = (uint)nCount;
        CFacet** current = pElements;
        // Bit 0 of the archive word at offset 24 picks the branch. When clear, each chunk goes to
        // biz; when set, each goes to bja, and the byte count it returns is checked.
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            while (remaining > 0u)
            {
                uint chunk = remaining >= 536870911u ? 536870911u : remaining;
                biz(ar, current, chunk * 4u);
                remaining -= chunk;
                current += chunk;
            }
        }
        else
        {
            while (remaining > 0u)
            {
                uint chunk = remaining >= 536870911u ? 536870911u : remaining;
                uint size = chunk * 4u;
                // A byte count different from the requested size throws an archive exception with
                // cause 3.
                if (bja(ar, current, size) != size)
                {
                    AfxThrowArchiveException(3, 0);
                    return;
                }
                remaining -= chunk;
                current += chunk;
            }
        }
    }

    /// <summary>
    /// Maps one HRESULT to AfxThrowMemoryException, which throws, so the OLE exception line is
    /// reached only for other codes.
    /// </summary>
    internal static void ThrowOleException(int hr)
    {
        if (hr == -2147024882)
        {
            AfxThrowMemoryException();
        }
        AfxThrowOleException(hr);
    }

    /// <summary>
    /// Hands azn to _atexit_m so it is called during the module's exit processing. Registering it
    /// runs nothing now.
    /// </summary>
    internal static unsafe void RegisterExitHandler()
    {
        _atexit_m((delegate*<void>)(&azn));
    }

    /// <summary>
    /// The path structure holds string objects at offsets 0 through 24 in 4-byte steps, plus a flag
    /// byte at 28. Each getter passes its slot to bkj, and each setter passes the slot and new
    /// value to bkg.
    /// </summary>
    internal static unsafe sbyte* GetPathField12(CFilePath* path)
    {
        return bkj((ATL.cj*)((nint)path + 12));
    }

    internal static unsafe void SetPathField12(CFilePath* path, sbyte* value)
    {
        bkg((ATL.ap*)((nint)path + 12), value);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetPathFlag(CFilePath* path)
    {
        // Any nonzero byte reads as true; the setter below stores exactly 1 or 0.
        return *(byte*)((nint)path + 28) != 0;
    }

    internal static unsafe void SetPathFlag(CFilePath* path, [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *(byte*)((nint)path + 28) = (byte)(value ? 1 : 0);
    }

    internal static unsafe sbyte* GetPathField24(CFilePath* path)
    {
        return bkj((ATL.cj*)((nint)path + 24));
    }

    internal static unsafe void SetPathField24(CFilePath* path, sbyte* value)
    {
        bkg((ATL.ap*)((nint)path + 24), value);
    }

    internal static unsafe sbyte* GetPathField20(CFilePath* path)
    {
        return bkj((ATL.cj*)((nint)path + 20));
    }

    internal static unsafe void SetPathField20(CFilePath* path, sbyte* value)
    {
        bkg((ATL.ap*)((nint)path + 20), value);
    }

    internal static unsafe sbyte* GetPathField16(CFilePath* path)
    {
        return bkj((ATL.cj*)((nint)path + 16));
    }

    internal static unsafe void SetPathField16(CFilePath* path, sbyte* value)
    {
        bkg((ATL.ap*)((nint)path + 16), value);
    }

    internal static unsafe sbyte* GetPathField8(CFilePath* path)
    {
        return bkj((ATL.cj*)((nint)path + 8));
    }

    internal static unsafe void SetPathField8(CFilePath* path, sbyte* value)
    {
        bkg((ATL.ap*)((nint)path + 8), value);
    }

    internal static unsafe sbyte* GetPath(CFilePath* path)
    {
        return bkj((ATL.cj*)((nint)path + 4));
    }

    /// <summary>
    /// Unlike the other setters, after storing the value it calls ban with the path and the newly
    /// stored string read back through bkj.
    /// </summary>
    internal static unsafe void SetPath(CFilePath* path, sbyte* value)
    {
        CFilePath* field = (CFilePath*)((nint)path + 4);
        bkg((ATL.ap*)field, value);
        ban(path, bkj((ATL.cj*)field));
    }

    /// <summary>
    /// Copies all seven string slots from offset 0 to 24 with bkg, then the flag byte, and returns
    /// the destination so assignments can chain.
    /// </summary>
    internal static unsafe CFilePath* AssignFilePath(CFilePath* path, CFilePath* source)
    {
        bkg((ATL.ap*)path, (ATL.ap*)source);
        bkg((ATL.ap*)((nint)path + 4), (ATL.ap*)((nint)source + 4));
        bkg((ATL.ap*)((nint)path + 8), (ATL.ap*)((nint)source + 8));
        bkg((ATL.ap*)((nint)path + 12), (ATL.ap*)((nint)source + 12));
        bkg((ATL.ap*)((nint)path + 16), (ATL.ap*)((nint)source + 16));
        bkg((ATL.ap*)((nint)path + 20), (ATL.ap*)((nint)source + 20));
        bkg((ATL.ap*)((nint)path + 24), (ATL.ap*)((nint)source + 24));
        *(byte*)((nint)path + 28) = *(byte*)((nint)source + 28);
        return path;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool FileExists(sbyte* strFile)
    {
        return File.Exists(new string(strFile));
    }

    /// <summary>
    /// Unlike FileExists, File.GetAttributes throws when the path does not exist.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFileReadOnly(sbyte* strFile)
    {
        return (File.GetAttributes(new string(strFile)) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
    }

    /// <summary>
    /// Reduces a segment to a cell and a bit. Endpoints are read as (x1, y1) at offsets 8 and 12
    /// and (x2, y2) at 16 and 20. iZi gets the smaller x and iZj the smaller y, then iZj is shifted
    /// right by 2 after its low two bits pick the mask shift. Example: (5, 9) and (5, 10) give iZi
    /// 5 and base 16, shifted by 9 &amp; 3 = 1 to 32, with iZj 9 &gt;&gt; 2 = 2.
    /// </summary>
    internal static unsafe void seglab(int* iZi, int* iZj, sbyte* BitMask, CONTRVV* contr)
    {
        int x1 = *(int*)((nint)contr + 8);
        int x2 = *(int*)((nint)contr + 16);
        *iZi = Math.Min(x1, x2);
        int y1 = *(int*)((nint)contr + 12);
        int y2 = *(int*)((nint)contr + 20);
        *iZj = Math.Min(y1, y2);
        *BitMask = 1;
        // The base is 1 when the endpoints differ in x and 16 when they share x, so the two cases
        // fill the low and high nibble.
        if (x1 == x2)
        {
            *BitMask = 16;
        }
        *BitMask = (sbyte)(*BitMask << (*iZj & 3));
        *iZj = *iZj >> 2;
    }

    /// <summary>
    /// Finds where the level at contr offset 0 crosses the grid edge between two nodes, with z
    /// stored row-major at z[y * zdim + x]. The crossing is scaled by the double at 40 over (int at
    /// 24 minus 1) and offset by the double at 32; y uses 56, 28 and 48. Example: node values 10
    /// and 20, level 15, x from 2 to 3 give 2.5; with 11, 100 and 0 stored, x becomes 100 * 2.5 /
    /// 10 = 25.
    /// </summary>
    internal static unsafe void zpntlb(double* x, double* y, double* z, int zdim, CONTRVV* contr)
    {
        int x1 = *(int*)((nint)contr + 8);
        int x2 = *(int*)((nint)contr + 16);
        int y1 = *(int*)((nint)contr + 12);
        int y2 = *(int*)((nint)contr + 20);
        double z1 = z[y1 * zdim + x1];
        double fraction = z[y2 * zdim + x2] - z1;
        // Equal node values would divide by zero, so the fraction stays 0 and the point falls on
        // the first node.
        if (fraction != 0.0)
        {
            fraction = (*(double*)contr - z1) / fraction;
        }
        *x = (x2 - x1) * fraction + x1;
        *y = (y2 - y1) * fraction + y1;
        *x = *(double*)((nint)contr + 40) * *x / (*(int*)((nint)contr + 24) - 1) + *(double*)((nint)contr + 32);
        *y = *(double*)((nint)contr + 56) * *y / (*(int*)((nint)contr + 28) - 1) + *(double*)((nint)contr + 48);
    }

    /// <summary>
    /// Evaluates a spline at (xa, ya) from 1-based nodes x[1..n], y[1..n] and weights z. Each node
    /// adds z[i] * d * log10(d), with d the squared distance. Three trailing coefficients then add
    /// a plane in xa and ya.
    /// </summary>
    internal static unsafe double interpl(double* x, double* y, double* z, int n, double xa, double ya)
    {
        double sum = 0.0;
        int offset = 1;
        // With n below 1, no nodes are summed and offset stays 1, leaving only z[1] + z[2] * xa +
        // z[3] * ya.
        if (1 <= n)
        {
            for (int i = 1; i <= n; i++)
            {
                double dx = x[i] - xa;
                double dy = y[i] - ya;
                double distance = dx * dx + dy * dy;
                // A node exactly at (xa, ya) is skipped, since log10 of 0 is negative infinity; d
                // * log10(d) tends to 0 there anyway.
                if (distance != 0.0)
                {
                    sum = Math.Log10(distance) * distance * z[i] + sum;
                }
            }
            offset = n + 1;
        }
        // The plane coefficients follow the n weights, so z needs n + 4 entries counting the
        // unused index 0.
        return z[offset] + sum + z[offset + 1] * xa + z[offset + 2] * ya;
    }

    /// <summary>
    /// Looks up a slot by id, searching backward through the first *SplinerCt entries and comparing
    /// each slot's leading double. On a match, CurrSpliner points at that slot and the result is 0.
    /// </summary>
    internal static unsafe int NewSpline(int* SplinerCt, SPLINER* Spliner, SPLINER** CurrSpliner, double id)
    {
        int count = *SplinerCt;
        for (int index = count - 1; index >= 0; index--)
        {
            if (*(double*)(Spliner + index) == id)
            {
                *CurrSpliner = Spliner + index;
                return 0;
            }
        }
        // When the count is 25, the counter is reset to 0 and slot 0 is overwritten; otherwise the
        // slot at the current count is claimed. The counter is not increased here.
        if (count == 25)
        {
            *SplinerCt = 0;
        }
        *CurrSpliner = Spliner + *SplinerCt;
        *(double*)(Spliner + *SplinerCt) = id;
        // Returning 1 marks a newly claimed slot. Only its id has been written; its other fields
        // keep earlier contents.
        return 1;
    }

    /// <summary>
    /// Fills the symmetric system for nx nodes in a 1-based matrix with row stride 54. Node pairs
    /// get d * log10(d) of their squared distance, and rows and columns nx + 1 to nx + 3 hold 1, x
    /// and y. Since column indices must stay under 54, nx can be at most 50.
    /// </summary>
    internal static unsafe void coefmtrx(double* x, double* y, int nx, c.hm* a)
    {
        double* matrix = (double*)a;
        for (int row = 1; row <= nx; row++)
        {
            for (int col = 1; col <= nx; col++)
            {
                // Diagonal entries are not written here and keep whatever the matrix already held.
                if (col != row)
                {
                    double dx = x[row] - x[col];
                    double dy = y[row] - y[col];
                    double distance = dx * dx + dy * dy;
                    // Coincident points give distance 0, where the logarithm is undefined, so the
                    // entry is set to 0, the limit of d * log10(d).
                    if (distance <= 0.0)
                    {
                        matrix[row * 54 + col] = 0.0;
                    }
                    else
                    {
                        matrix[row * 54 + col] = Math.Log10(distance) * distance;
                    }
                    // Mirroring each entry keeps the matrix symmetric; the later write for the
                    // swapped pair stores the same value.
                    matrix[col * 54 + row] = matrix[row * 54 + col];
                }
            }
            // Border row and column for the constant and linear terms, written on both sides so
            // they stay symmetric.
            matrix[(nx + 1) * 54 + row] = 1.0;
            matrix[row * 54 + nx + 1] = 1.0;
            matrix[(nx + 2) * 54 + row] = x[row];
            matrix[row * 54 + nx + 2] = x[row];
            matrix[(nx + 3) * 54 + row] = y[row];
            matrix[row * 54 + nx + 3] = y[row];
        }
        // The 3 by 3 block where the border rows and columns meet is zeroed.
        for (int row = nx + 1; row <= nx + 3; row++)
        {
            for (int col = nx + 1; col <= nx + 3; col++)
            {
                matrix[row * 54 + col] = 0.0;
            }
        }
    }

    /// <summary>
    /// Solves the system held in LU form in the stride-54 matrix, overwriting b with the solution.
    /// index[i] gives the row swapped in at step i of the earlier decomposition. The forward pass
    /// uses the lower triangle without division, and the backward pass uses the upper triangle and
    /// its diagonal.
    /// </summary>
    internal static unsafe void lubksb(c.hm* a, int n, int* index, double* b)
    {
        double* matrix = (double*)a;
        int first = 0;
        for (int i = 1; i <= n; i++)
        {
            int pivot = index[i];
            double sum = b[pivot];
            b[pivot] = b[i];
            // first records the first index where the sum was nonzero. Before that, all earlier
            // entries of b are zero, so their products are skipped.
            if (first != 0)
            {
                for (int j = first; j <= i - 1; j++)
                {
                    sum = sum - b[j] * matrix[i * 54 + j];
                }
            }
            else if (sum != 0.0)
            {
                first = i;
            }
            b[i] = sum;
        }
        for (int i = n; i >= 1; i--)
        {
            double sum = b[i];
            for (int j = i + 1; j <= n; j++)
            {
                sum = sum - b[j] * matrix[i * 54 + j];
            }
            // Division by a zero diagonal entry gives infinity or NaN in double arithmetic; no
            // exception is raised.
            b[i] = sum / matrix[i * 54 + i];
        }
    }

    /// <summary>
    /// Same lookup and slot reuse as NewSpline, with a table of 20 entries instead of 25. It also
    /// leaves the counter unchanged.
    /// </summary>
    internal static unsafe int NewKriger(int* KrigerCt, KRIGER* Kriger, KRIGER** CurrKrig, double id)
    {
        int count = *KrigerCt;
        for (int index = count - 1; index >= 0; index--)
        {
            if (*(double*)(Kriger + index) == id)
            {
                *CurrKrig = Kriger + index;
                return 0;
            }
        }
        if (count == 20)
        {
            *KrigerCt = 0;
        }
        *CurrKrig = Kriger + *KrigerCt;
        *(double*)(Kriger + *KrigerCt) = id;
        return 1;
    }

    /// <summary>
    /// Resolves both managed objects from their native handles and adds the facet to the parameter.
    /// </summary>
    internal static unsafe void AddFacetToParameter(CParameter* parameter, CFacet* facet)
    {
        GetParameter(*(hv**)parameter).AddFacet(GetFacet(*(ga**)facet));
    }

    /// <summary>
    /// A non-null pointer is stored in Tag as a boxed nint. A null pointer stores null, so
    /// GetParameterTag returns null for it.
    /// </summary>
    internal static unsafe void SetParameterTag(CParameter* parameter, void* tag)
    {
        if (!(0 == (nint)tag))
        {
            nint value = (IntPtr)tag;
            GetParameter(*(hv**)parameter).Tag = value;
        }
        else
        {
            GetParameter(*(hv**)parameter).Tag = null;
        }
    }

    internal static unsafe void* GetParameterTag(CParameter* parameter)
    {
        if (null != GetParameter(*(hv**)parameter).Tag)
        {
            // Tag is unboxed as nint, so it must hold the value SetParameterTag stores; anything
            // else throws InvalidCastException.
            IntPtr value = (nint)GetParameter(*(hv**)parameter).Tag;
            return value.ToPointer();
        }
        return null;
    }

    /// <summary>
    /// Same handle-to-object lookup as GetFacetConst, typed as IParameter. GetParameterConst below
    /// is identical.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe IParameter GetParameter(hv* data)
    {
        nint pointer = new IntPtr(*(int*)data);
        GCHandle handle = (GCHandle)pointer;
        return (IParameter)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe IParameter GetParameterConst(hv* data)
    {
        nint pointer = new IntPtr(*(int*)data);
        GCHandle handle = (GCHandle)pointer;
        return (IParameter)handle.Target;
    }

    /// <summary>
    /// Frees the parameter handle and zeros its slot, in the same way as FreeFacetData.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeParameterData(hv* data)
    {
        nint pointer = new IntPtr(*(int*)data);
        GCHandle handle = (GCHandle)pointer;
        handle.Free();
        *(int*)data = 0;
    }

    /// <summary>
    /// Releases the group handle held at offset 4 of the args.
    /// </summary>
    internal static unsafe void DestroyParameterGroupConstructorArgs(CParameterGroupConstructorArgs* args)
    {
        FreeParameterGroupData((hu*)((nint)args + 4));
    }

    /// <summary>
    /// Releases the facet group handle held at offset 4 of the args.
    /// </summary>
    internal static unsafe void DestroyFacetGroupConstructorArgs(CFacetGroupConstructorArgs* args)
    {
        FreeFacetGroupData((gb*)((nint)args + 4));
    }

    /// <summary>
    /// The result of bbm on the catalog and group ID is passed, with the facet ID, to axk, and
    /// axk's result is returned as is.
    /// </summary>
    internal static unsafe CFacet* FindFacet(CParameterCatalog* catalog, ATL.ap* facetGroupID, ATL.ap* facetID)
    {
        return axk(bbm(catalog, facetGroupID), facetID);
    }

    /// <summary>
    /// Same two-step shape as FindFacet, using bbl and then bel.
    /// </summary>
    internal static unsafe CParameter* FindParameter(CParameterCatalog* catalog, ATL.ap* parameterGroupID, ATL.ap* parameterID)
    {
        return bel(bbl(catalog, parameterGroupID), parameterID);
    }

    /// <summary>
    /// Same handle-to-object lookup as GetFacetConst, typed as IParameterCatalog.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe IParameterCatalog GetManagedParameterCatalog(ht* data)
    {
        nint pointer = new IntPtr(*(int*)data);
        GCHandle handle = (GCHandle)pointer;
        return (IParameterCatalog)handle.Target;
    }

    /// <summary>
    /// Frees the catalog handle and zeros its slot.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeParameterCatalogData(ht* data)
    {
        nint pointer = new IntPtr(*(int*)data);
        GCHandle handle = (GCHandle)pointer;
        handle.Free();
        *(int*)data = 0;
    }

    /// <summary>
    /// Frees the parameter group handle and zeros its slot; DestroyParameterGroupConstructorArgs
    /// reaches it through the args.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeParameterGroupData(hu* data)
    {
        nint pointer = new IntPtr(*(int*)data);
        GCHandle handle = (GCHandle)pointer;
        handle.Free();
        *(int*)data = 0;
    }

    /// <summary>
    /// Handles the count, then the elements. With bit 0 of the archive word clear, the count at
    /// offset 8 goes to bjh. With it set, the count from bjg goes to bcy with -1.
    /// </summary>
    internal static unsafe void SerializeParameterFacets(hw* facets, CArchive* ar)
    {
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            bjh(ar, (uint)(*(int*)((nint)facets + 8)));
        }
        else
        {
            uint count = bjg(ar);
            bcy(facets, (int)count, -1);
        }
        // The array pointer at offset 4 and the count at offset 8 are read only after the count
        // step, so the element pass sees whatever bcy leaves there.
        SerializeParameterFacetElements(ar, *(CFacet***)((nint)facets + 4), *(int*)((nint)facets + 8));
    }

    /// <summary>
    /// Same unlinking as FreeFacetMapAssoc, calling bda on the map when its count reaches zero.
    /// </summary>
    internal static unsafe void FreeObjectMapAssoc(cs* map, cs.CAssoc* assoc)
    {
        bkp((ATL.ap*)assoc);
        *(cs.CAssoc**)((nint)assoc + 8) = *(cs.CAssoc**)((nint)map + 16);
        *(cs.CAssoc**)((nint)map + 16) = assoc;
        *(int*)((nint)map + 12) = *(int*)((nint)map + 12) + -1;
        if (*(int*)((nint)map + 12) == 0)
        {
            bda(map);
        }
    }

    /// <summary>
    /// Same unlinking as FreeFacetMapAssoc, calling bde on the map when its count reaches zero.
    /// </summary>
    internal static unsafe void FreePointerMapAssoc(ct* map, ct.CAssoc* assoc)
    {
        bkp((ATL.ap*)assoc);
        *(ct.CAssoc**)((nint)assoc + 8) = *(ct.CAssoc**)((nint)map + 16);
        *(ct.CAssoc**)((nint)map + 16) = assoc;
        *(int*)((nint)map + 12) = *(int*)((nint)map + 12) + -1;
        if (*(int*)((nint)map + 12) == 0)
        {
            bde(map);
        }
    }

    /// <summary>
    /// Same chunked processing and checks as SerializeFacetElements, applied to parameter pointers.
    /// </summary>
    internal static unsafe void SerializeParameterElements(CArchive* ar, CParameter** pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        uint remaining = (uint)nCount;
        CParameter** current = pElements;
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            while (remaining > 0u)
            {
                uint chunk = remaining >= 536870911u ? 536870911u : remaining;
                biz(ar, current, chunk * 4u);
                remaining -= chunk;
                current += chunk;
            }
        }
        else
        {
            while (remaining > 0u)
            {
                uint chunk = remaining >= 536870911u ? 536870911u : remaining;
                uint size = chunk * 4u;
                if (bja(ar, current, size) != size)
                {
                    AfxThrowArchiveException(3, 0);
                    return;
                }
                remaining -= chunk;
                current += chunk;
            }
        }
    }

    /// <summary>
    /// Same chunked processing as SerializeFacetElements; SerializeParameterFacets calls it with
    /// the array and count read from the facet list.
    /// </summary>
    internal static unsafe void SerializeParameterFacetElements(CArchive* ar, CFacet** pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        uint remaining = (uint)nCount;
        CFacet** current = pElements;
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            while (remaining > 0u)
            {
                uint chunk = remaining >= 536870911u ? 536870911u : remaining;
                biz(ar, current, chunk * 4u);
                remaining -= chunk;
                current += chunk;
            }
        }
        else
        {
            while (remaining > 0u)
            {
                uint chunk = remaining >= 536870911u ? 536870911u : remaining;
                uint size = chunk * 4u;
                if (bja(ar, current, size) != size)
                {
                    AfxThrowArchiveException(3, 0);
                    return;
                }
                remaining -= chunk;
                current += chunk;
            }
        }
    }
}
