/*
 * Bridges native workspace structures and the managed plug-in API. Raw-pointer helpers index
 * arrays of 4-byte slots, allocate and free blocks with optional 32-byte alignment, stream pointer
 * arrays through an archive, and convert dates and the -99999 missing-value marker. A second group
 * forwards calls from the native plug-in engine to the CPluginManager singleton, raising workspace
 * lifecycle events and notifying the provider shim. The synchronizer methods rebuild delay-loaded
 * collections of the current workspace. aql and aqk must be paired with the same count and size,
 * because the aligned path records the real block address just before the returned pointer.
 */
using System;
using System.Data.OleDb;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Oracle.ManagedDataAccess.Client;
using OFMCalcEngine;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Api.Internals;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Api.PlugIn.Analysis;
using Velroren.Production.Ofm.Data;
using Velroren.Production.Ofm.SecurityProviderInterfaces;
using Velroren.Production.Ofm.SecurityProviderShim;
using Velroren.Production.Types;

internal partial class Module1
{
    /// <summary>
    /// Returns the address of slot nIndex in the array at a, after a bounds check. The int at
    /// offset 8 is the upper bound and the int at offset 4 is the base address. Slots are 4 bytes
    /// wide, so index 3 yields base + 12.
    /// </summary>
    internal unsafe static OFM_UNIT** aqe(aj* a, int nIndex)
    {
        // Negative indexes and indexes at or past the bound are rejected before any memory is
        // touched.
        if (nIndex < 0 || nIndex >= (*(int*)((nint)a + 8)))
        {
            AfxThrowInvalidArgException();
            // Reached only if the throw call returns; callers then get null instead of an address
            // past the array.
            return null;
        }
        return (OFM_UNIT**)((nint)(nIndex * 4) + *(int*)((nint)a + 4));
    }

    /// <summary>
    /// Returns 1 exactly when bix returns zero for the first element and the string that pElement2
    /// points to, and 0 otherwise.
    /// </summary>
    internal unsafe static int aqj(ATL.ap* pElement1, sbyte** pElement2)
    {
        // Both pointers are dereferenced below, so a null in either one raises the
        // invalid-argument exception first.
        if (pElement1 == null || pElement2 == null)
        {
            AfxThrowInvalidArgException();
        }
        return (bix(pElement1, *pElement2) == 0) ? 1 : 0;
    }

    internal unsafe static void delete(void* A_0, void* A_1)
    {
    }

    /// <summary>
    /// Frees a block from aql. It uses the same count, size and 4096-byte threshold to decide
    /// whether the pointer came from the aligned path.
    /// </summary>
    internal unsafe static void aqk(void* _Ptr, uint _Count, uint _Sz)
    {
        // Rejects a count whose byte total would overflow 32 bits, matching the check in aql.
        if (_Count > uint.MaxValue / _Sz)
        {
            _invalid_parameter_noinfo_noreturn();
        }

        // Only blocks of 4096 bytes or more were over-allocated and aligned by aql, so only they
        // carry a stored base address.
        if (4096u <= _Count * _Sz)
        {
            // An aligned pointer always has its low five bits clear, so any other value cannot
            // have come from the aligned path.
            if (((nint)_Ptr & 0x1f) != 0)
            {
                _invalid_parameter_noinfo_noreturn();
            }
            // aql stored the real start of the allocation in the 4 bytes just before the returned
            // pointer.
            uint block = *(uint*)((nint)_Ptr - 4);
            if (!(block < (uint)(nint)_Ptr))
            {
                _invalid_parameter_noinfo_noreturn();
            }
            // aql rounds block + 35 down to a multiple of 32, so the gap is between 4 and 35
            // bytes. For example, block 0x1004 gives 0x1027, rounded to 0x1020, a gap of 28.
            uint offset = (uint)((nint)_Ptr - (int)block);
            if (4u > offset)
            {
                _invalid_parameter_noinfo_noreturn();
            }
            if (35u < offset)
            {
                _invalid_parameter_noinfo_noreturn();
            }
            // The original allocation is freed, not the aligned address handed to the caller.
            _Ptr = (void*)block;
        }
        delete(_Ptr);
    }

    /// <summary>
    /// Allocates _Count * _Sz bytes. When aligned allocation is requested and the size is at least
    /// 4096, the result is aligned to 32 bytes. A zero count returns null without allocating.
    /// </summary>
    internal unsafe static void* aql(uint _Count, uint _Sz, [MarshalAs(UnmanagedType.U1)] bool _Try_aligned_allocation)
    {
        if (_Count == 0u)
        {
            return null;
        }
        // Calls bji when the product would exceed 32 bits, so a wrapped size is never allocated.
        if (uint.MaxValue / _Sz < _Count)
        {
            bji();
        }
        void* result;
        uint size = _Count * _Sz;
        if (_Try_aligned_allocation && 4096u <= size)
        {
            // The 35 extra bytes cover up to 31 bytes of rounding plus the 4-byte slot for the
            // base address. The next check catches the wrap when size is near uint.MaxValue.
            uint paddedSize = size + 35u;
            if (paddedSize <= size)
            {
                bji();
            }
            uint block = (uint)@new(paddedSize);
            if (block == 0u)
            {
                _invalid_parameter_noinfo_noreturn();
            }
            // Rounds up to a 32-byte boundary while leaving at least 4 bytes before the result.
            // The original block address goes into those 4 bytes so that aqk can recover it.
            result = (void*)((block + 35) & ~(uint)0x1f);
            *(int*)((nint)result - 4) = (int)block;
        }
        else
        {
            result = @new(size);
            if (result == null)
            {
                _invalid_parameter_noinfo_noreturn();
            }
        }
        return result;
    }

    internal unsafe static void aqm(void* p)
    {
        delete(p);
    }

    internal unsafe static void aqo(CObject* a)
    {
    }

    internal unsafe static void aqp(ConnectionInfo* a, sbyte* lpszDriverName)
    {
        bkg((ATL.ap*)((nint)a + 40), lpszDriverName);
        bov(a);
    }

    internal unsafe static void aqv(cq* a)
    {
        bkb((CPtrArray*)a);
    }

    internal unsafe static void aqx(DataReaderID* a)
    {
        CloseManagedReader(*(int*)a);
    }

    /// <summary>
    /// Converts an OLE date to DateTime only when the status int at offset 8 is zero. Any other
    /// status yields default(DateTime) rather than a converted value.
    /// </summary>
    internal unsafe static DateTime aqy(ATL.COleDateTime* oleDateTime)
    {
        if (*(int*)((nint)oleDateTime + 8) == 0)
        {
            return DateTime.FromOADate(*(double*)oleDateTime);
        }
        return default(DateTime);
    }

    internal unsafe static Entity GetManagedEntity(ushort workspaceId, COfmEntity* pEntity)
    {
        return CPluginObjectFetcher.GetManagedEntity(workspaceId, pEntity);
    }

    /// <summary>
    /// Packs a date into a single double as Year*10000 + Month*100 + Day, plus the elapsed fraction
    /// of the day. For example, 12:30:00 adds 12/24 + 30/1440 = 0.5208333. Milliseconds are
    /// dropped.
    /// </summary>
    internal static double SystemDateTimeToOfmDate(DateTime dt)
    {
        return (double)dt.Second / 86400.0 + ((double)dt.Minute / 1440.0 + ((double)dt.Hour / 24.0 + ((double)dt.Day + ((double)dt.Year * 10000.0 + (double)dt.Month * 100.0))));
    }

    /// <summary>
    /// Streams a pointer array through the archive: first the element count, then the raw 4-byte
    /// elements through aro.
    /// </summary>
    internal unsafe static void arg(cv* array, CArchive* ar)
    {
        // Bit 0 of the int at offset 24 selects the direction. When it is clear, the current count
        // at offset 8 is written.
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            bjh(ar, (uint)(*(int*)((nint)array + 8)));
        }
        else
        {
            // When reading, the stored count is passed to arn before aro fills the slots. The
            // element base and count are then reread from the array header.
            uint count = bjg(ar);
            arn(array, (int)count, -1);
        }
        aro(ar, (OFM_TYPE_PRIORITY**)(*(int*)((nint)array + 4)), *(int*)((nint)array + 8));
    }

    /// <summary>
    /// Writes or reads nCount pointer-sized slots as raw bytes in chunks. A null element pointer is
    /// allowed only when nCount is zero.
    /// </summary>
    internal unsafe static void aro(CArchive* ar, OFM_TYPE_PRIORITY** pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            uint remaining = (uint)nCount;
            OFM_TYPE_PRIORITY** cursor = pElements;
            if ((uint)nCount > 0u)
            {
                do
                {
                    uint chunk;
                    // A chunk is capped at 536870911 slots because 536870911 * 4 = 2147483644 is
                    // the largest multiple of 4 that stays below 2^31. The byte count and the
                    // signed pointer step therefore cannot overflow.
                    if (remaining >= 536870911u)
                    {
                        chunk = 536870911u;
                    }
                    else
                    {
                        chunk = (uint)(int)remaining;
                    }
                    biz(ar, cursor, chunk * 4u);
                    remaining -= chunk;
                    cursor = (OFM_TYPE_PRIORITY**)((nint)cursor + (int)(chunk * 4u));
                }
                while (remaining > 0u);
            }
            return;
        }
        uint toRead = (uint)nCount;
        OFM_TYPE_PRIORITY** target = pElements;
        if ((uint)nCount <= 0u)
        {
            return;
        }
        while (true)
        {
            uint readChunk;
            if (toRead >= 536870911u)
            {
                readChunk = 536870911u;
            }
            else
            {
                readChunk = (uint)(int)toRead;
            }
            uint bytes = readChunk * 4u;
            // A short read means the archive ran out of data. The loop breaks out and an archive
            // exception is thrown instead of leaving the slots partly filled.
            if (bja(ar, target, bytes) != bytes)
            {
                break;
            }
            toRead -= readChunk;
            target = (OFM_TYPE_PRIORITY**)((nint)target + (int)(readChunk * 4u));
            if (toRead <= 0u)
            {
                return;
            }
        }
        AfxThrowArchiveException(3u, null);
    }

    /// <summary>
    /// Reads the application pointer stored at offset 4 of the current module state.
    /// </summary>
    internal unsafe static CWinApp* AfxGetApp()
    {
        return (CWinApp*)(*(int*)((nint)AfxGetModuleState() + 4));
    }

    /// <summary>
    /// Looks up or creates the value slot for key through bor, then assigns newValue into it with
    /// bkg.
    /// </summary>
    internal unsafe static void asb(CMapStringToString* a, sbyte* key, sbyte* newValue)
    {
        bkg(bor(a, key), newValue);
    }

    internal unsafe static void* asc(uint nSize)
    {
        return @new(nSize);
    }

    internal unsafe static void ase()
    {
        plFcstScenarios = GetDefaultScenarios();
    }

    /// <summary>
    /// Creates the shared dcaEngine: it allocates 32 bytes and initializes them through brq.
    /// </summary>
    internal unsafe static void asf()
    {
        DcaFcstEngine* ptr = (DcaFcstEngine*)@new(32u);
        bool success = false;
        DcaFcstEngine* result;
        // The success flag is set only after brq returns. If brq throws, the finally block frees
        // the raw 32 bytes, so a half-built engine is never kept. A failed allocation leaves
        // dcaEngine null.
        try
        {
            if (ptr != null)
            {
                result = brq(ptr);
                success = true;
            }
            else
            {
                result = null;
                success = true;
            }
        }
        finally
        {
            if (!success)
            {
                delete(ptr, (void*)32u);
            }
        }
        dcaEngine = result;
    }

    internal unsafe static void ash(fd* a)
    {
        bkb((CPtrArray*)a);
    }

    /// <summary>
    /// Parses a C string as a double. A null or empty string yields NaN, and so does the value
    /// -99999, which marks a missing value. Text that atof cannot parse comes back as 0.
    /// </summary>
    internal unsafe static double asj(sbyte* ptrStr)
    {
        if (ptrStr != null)
        {
            // Walks to the terminator so that an empty string can be told apart from one holding
            // text.
            sbyte* end = ptrStr;
            if (*ptrStr != 0)
            {
                do
                {
                    end++;
                }
                while (*end != 0);
            }
            if ((nint)end - (nint)ptrStr != 0)
            {
                double value = atof(ptrStr);
                if (value == -99999.0)
                {
                    return double.NaN;
                }

                return value;
            }
        }
        return double.NaN;
    }

    /// <summary>
    /// Builds one 108-byte analytical record and appends it to AnalyticalRecords. The record holds
    /// caseID at offset 0, the formatted method/phase/variable text at offset 4, and the formatted
    /// value at offset 55.
    /// </summary>
    internal unsafe static void asm(CObArray* AnalyticalRecords, double dValue, sbyte* var, sbyte* method, sbyte* phase, int caseID, double factor)
    {
        // NaN is stored as the -99999 missing marker, the reverse of asj. The factor is applied
        // only to real values and only when positive. For example, 2.5 with factor 1000 stores
        // 2500, and with factor 0 stores 2.5.
        double value = (double.IsNaN(dValue) ? (-99999.0) : dValue);
        if (!double.IsNaN(dValue) && dValue != -99999.0 && factor > 0.0)
        {
            value = dValue * factor;
        }
        OFMDcaAnalyticalRec* ptr = (OFMDcaAnalyticalRec*)@new(108u);
        *(int*)ptr = caseID;
        FmtPropAnalyticalRec(method, phase, var, (sbyte*)((nint)ptr + 4));
        FmtValAnalyticalRec(value, (sbyte*)((nint)ptr + 55));
        // The insert position is the array's current count at offset 8, so the record goes at the
        // end.
        bjj(AnalyticalRecords, *(int*)((nint)AnalyticalRecords + 8), (CObject*)ptr);
    }

    internal unsafe static void asn(snFCST_REPORT_DATE* a)
    {
        bkp((ATL.ap*)((nint)a + 16));
    }

    /// <summary>
    /// Copies a native forecast dependency into fcstPlan. It returns false only when fcstPlan is
    /// null, and true otherwise.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool aso(Workspace _currentWorkspace, snFCST_DEPENDENCY* pDepend, CalculatedForecastPlan fcstPlan)
    {
        if (fcstPlan == null)
        {
            return false;
        }

        // Converts the phase type at offset 4 into a position among the types from 0 to 21 that
        // DcaPhaseTypes accepts. For example, if only types 0, 1 and 3 are accepted, type 3 maps
        // to position 2.
        int phaseIndex = 0;
        int phaseType = 0;
        do
        {
            if (DcaPhaseTypes(phaseType) != -1)
            {
                if (*(int*)((nint)pDepend + 4) == phaseType)
                {
                    break;
                }
                phaseIndex++;
            }
            phaseType++;
        }
        while (phaseType <= 21);

        // Same mapping for the ratio type at offset 8.
        int ratioIndex = 0;
        int ratioType = 0;
        do
        {
            if (DcaPhaseTypes(ratioType) != -1)
            {
                if (*(int*)((nint)pDepend + 8) == ratioType)
                {
                    break;
                }
                ratioIndex++;
            }
            ratioType++;
        }
        while (ratioType <= 21);

        // Defaults are set first: multiplier 1.0, with both variables set to the workspace
        // variable named "None". The switch then overrides only the fields for the chosen option.
        Variable noneVariable = _currentWorkspace.Variables["None"];
        fcstPlan.CalculatedPhaseSource = ((IWorkspaceItemReadOnlyCollection<ForecastPhase>)_currentWorkspace.ForecastPhases)[phaseIndex];
        fcstPlan.CalculatedRatioSource = ((IWorkspaceItemReadOnlyCollection<ForecastPhase>)_currentWorkspace.ForecastPhases)[ratioIndex];
        fcstPlan.CalculatedMultiplier = 1.0;
        fcstPlan.CalculatedMultiplierVariable = noneVariable;
        fcstPlan.CalculatedVariableSource = noneVariable;
        // The int at offset 0 selects the option. Values 1 to 4 map to bypass, fixed multiplier,
        // multiplier variable and case calculation, and any other value gives NONE.
        switch (*(int*)pDepend)
        {
            default:
                fcstPlan.CalculatedForecastOption = CalculatedForecastOption.NONE;
                break;
            case 1:
                fcstPlan.CalculatedForecastOption = CalculatedForecastOption.BYPASS;
                break;
            case 2:
                fcstPlan.CalculatedForecastOption = CalculatedForecastOption.MULTIPLIER;
                // The fixed multiplier is the double stored at offset 64 of the dependency.
                fcstPlan.CalculatedMultiplier = *(double*)((nint)pDepend + 64);
                break;
            case 3:
                {
                    fcstPlan.CalculatedForecastOption = CalculatedForecastOption.MULTIPLIER_VARIABLE;
                    // The variable name is the C string at offset 12. If no variable has that
                    // name, the "None" variable is kept.
                    Variable namedVariable = _currentWorkspace.Variables[new string((sbyte*)((nint)pDepend + 12))];
                    fcstPlan.CalculatedMultiplierVariable = ((namedVariable == null) ? noneVariable : namedVariable);
                    break;
                }
            case 4:
                {
                    fcstPlan.CalculatedForecastOption = CalculatedForecastOption.CASE_CALCULATION;
                    Variable namedVariable = _currentWorkspace.Variables[new string((sbyte*)((nint)pDepend + 12))];
                    fcstPlan.CalculatedVariableSource = ((namedVariable == null) ? noneVariable : namedVariable);
                    break;
                }
        }
        return true;
    }

    /// <summary>
    /// Appends newElement at index count (the int at offset 8) through bpq and returns that index.
    /// </summary>
    internal unsafe static int atd(CStringArray* a, ATL.ap* newElement)
    {
        int index = *(int*)((nint)a + 8);
        bpq((ATL.aac*)a, index, newElement);
        return index;
    }

    /// <summary>
    /// Bounds-checked slot address, the same as aqe, for a string array.
    /// </summary>
    internal unsafe static ATL.ap* ate(CStringArray* a, int nIndex)
    {
        if (nIndex < 0 || nIndex >= (*(int*)((nint)a + 8)))
        {
            AfxThrowInvalidArgException();
            return null;
        }
        return (ATL.ap*)((nint)(nIndex * 4) + *(int*)((nint)a + 4));
    }

    /// <summary>
    /// Stores the resource handle at offset 12 of the current module state.
    /// </summary>
    internal unsafe static void AfxSetResourceHandle(HINSTANCE__* hInstResource)
    {
        *(int*)((nint)AfxGetModuleState() + 12) = (int)hInstResource;
    }

    /// <summary>
    /// Lazily creates the single engine handle held in aes. The 1-byte allocation only serves as a
    /// non-null handle. Creation also makes sure the CPluginManager instance exists.
    /// </summary>
    internal unsafe static CPluginEngine* atf()
    {
        if (0 == (nint)aes)
        {
            CPluginEngine* ptr = (CPluginEngine*)@new(1u);
            bool success = false;
            CPluginEngine* result;
            try
            {
                if (ptr != null)
                {
                    CPluginManager.Instance();
                    result = ptr;
                    success = true;
                }
                else
                {
                    result = null;
                    success = true;
                }
            }
            finally
            {
                // If CPluginManager.Instance throws, the handle is freed and aes stays null, so
                // the next call tries again.
                if (!success)
                {
                    delete(ptr, (void*)1u);
                }
            }
            aes = result;
        }
        return aes;
    }

    /// <summary>
    /// Makes sure the manager singleton exists and returns the same handle.
    /// </summary>
    internal unsafe static CPluginEngine* atg(CPluginEngine* a)
    {
        CPluginManager.Instance();
        return a;
    }

    internal unsafe static void ath(CPluginEngine* a)
    {
        CPluginManager.ReleaseInstance();
    }

    internal unsafe static void ati(CPluginEngine* a)
    {
        CPluginManager.Instance().Initialize();
    }

    /// <summary>
    /// The folder is changed only when a path is given, with a positive flag marking it as the
    /// default folder. Discovery runs in either case, using the folder the manager already holds
    /// when none is passed.
    /// </summary>
    internal unsafe static void atj(CPluginEngine* a, sbyte* plugInFolder, int bIsDefaultPlugInFolder)
    {
        if (0 != (nint)plugInFolder)
        {
            bool isDefaultFolder = bIsDefaultPlugInFolder > 0;
            CPluginManager.Instance().SetPluginFolder(new string(plugInFolder), isDefaultFolder);
        }
        CPluginManager.Instance().DiscoverPlugins();
    }

    internal unsafe static void atk(CPluginEngine* a)
    {
        CPluginManager.Instance().ShutDown();
    }

    internal unsafe static void atl(CPluginEngine* a)
    {
        CPluginManager.Instance().RegisterFunctionPlugins();
    }

    /// <summary>
    /// Raises WorkspaceOpening, then, if a provider shim is present, passes it the project XML and
    /// the workspace id. The id is 0 when no workspace is current.
    /// </summary>
    internal unsafe static void atm(CPluginEngine* a)
    {
        if (null != CPluginManager.Instance().ApplicationEvents)
        {
            CPluginManager.Instance().ApplicationEvents.raise_WorkspaceOpening(CPluginManager.Instance().OfmApplication, EventArgs.Empty);
            if (CPluginManager.Instance().providerShim != null)
            {
                string text = new string(ProjectXml());
                Workspace currentWorkspace = CPluginManager.Instance().OfmApplication.CurrentWorkspace;
                int workspaceId = ((currentWorkspace == null) ? 0 : currentWorkspace.WorkspaceId);
                CPluginManager.Instance().providerShim.Value.BeforeOpenWorkspaceFile(workspaceId, text);
            }
        }
    }

    /// <summary>
    /// Raises WorkspaceOpened and reports success to the shim only through whether a current
    /// workspace exists. The ProjectXml result is not used here.
    /// </summary>
    internal unsafe static void atn(CPluginEngine* a)
    {
        if (null != CPluginManager.Instance().ApplicationEvents)
        {
            CPluginManager.Instance().ApplicationEvents.raise_WorkspaceOpened(CPluginManager.Instance().OfmApplication, EventArgs.Empty);
            if (CPluginManager.Instance().providerShim != null)
            {
                ProjectXml();
                Workspace currentWorkspace = CPluginManager.Instance().OfmApplication.CurrentWorkspace;
                int hasWorkspace;
                if (currentWorkspace == null)
                {
                    hasWorkspace = 0;
                }
                else
                {
                    hasWorkspace = 1;
                }
                bool loadedSuccessfully = (byte)hasWorkspace != 0;
                int workspaceId = ((currentWorkspace == null) ? 0 : currentWorkspace.WorkspaceId);
                CPluginManager.Instance().providerShim.Value.AfterOpenWorkspaceFile(workspaceId, loadedSuccessfully);
            }
        }
    }

    /// <summary>
    /// Raises WorkspaceClosing and hands the shim the project XML with the id of the workspace
    /// still current, or 0 when none is.
    /// </summary>
    internal unsafe static void ato(CPluginEngine* a)
    {
        if (null != CPluginManager.Instance().ApplicationEvents)
        {
            CPluginManager.Instance().ApplicationEvents.raise_WorkspaceClosing(CPluginManager.Instance().OfmApplication, EventArgs.Empty);
            if (CPluginManager.Instance().providerShim != null)
            {
                string text = new string(ProjectXml());
                Workspace currentWorkspace = CPluginManager.Instance().OfmApplication.CurrentWorkspace;
                int workspaceId = ((currentWorkspace == null) ? 0 : currentWorkspace.WorkspaceId);
                CPluginManager.Instance().providerShim.Value.AfterCloseWorkspaceFile(workspaceId, text);
            }
        }
    }

    internal unsafe static void atp(CPluginEngine* a)
    {
        if (null != CPluginManager.Instance().ApplicationEvents)
        {
            CPluginManager.Instance().ApplicationEvents.raise_WorkspaceReopening(CPluginManager.Instance().OfmApplication, EventArgs.Empty);
        }
    }

    internal unsafe static void atq(CPluginEngine* a)
    {
        if (null != CPluginManager.Instance().ApplicationEvents)
        {
            CPluginManager.Instance().ApplicationEvents.raise_WorkspaceReopened(CPluginManager.Instance().OfmApplication, EventArgs.Empty);
        }
    }

    internal unsafe static void atr(CPluginEngine* a)
    {
        if (null != CPluginManager.Instance().ApplicationEvents)
        {
            CPluginManager.Instance().ApplicationEvents.raise_WorkspaceOpenFailure(CPluginManager.Instance().OfmApplication, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Runs queued API tasks when the manager has a task queue, and does nothing otherwise.
    /// </summary>
    internal unsafe static void ats(CPluginEngine* a)
    {
        ITaskQueueConsumer apiTaskQueue = CPluginManager.Instance().ApiTaskQueue;
        if (null != apiTaskQueue)
        {
            apiTaskQueue.Run();
        }
    }

    internal unsafe static void att(CPluginEngine* a)
    {
        CPluginManager.Instance().RegisterAnalysisPlugins();
    }

    /// <summary>
    /// True when the manager resolves a function plug-in with the given name.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool atu(CPluginEngine* a, sbyte* lpstFunctionName)
    {
        int found;
        if (CPluginManager.Instance().GetFunctionByName(new string(lpstFunctionName)) == null)
        {
            found = 0;
        }
        else
        {
            found = 1;
        }
        return (byte)found != 0;
    }

    internal unsafe static void atw(CPluginEngine* a)
    {
        CPluginManager.Instance().ClearFunctionResults();
    }

    /// <summary>
    /// Sets the workspace unit system from the raw int. The global settings are then rebuilt if
    /// they are delay-loaded, so cached values follow the new setting. Nothing happens when no
    /// workspace is open.
    /// </summary>
    internal unsafe static void aua(CPluginEngine* a, int unitSystem)
    {
        if (CPluginManager.Instance().CurrentWorkspace != null)
        {
            CPluginManager.Instance().CurrentWorkspace.UnitSystem = (UnitSystem)unitSystem;
            NamedWorkspaceItemDelayLoadedCollection<GlobalSettings> namedWorkspaceItemDelayLoadedCollection = CPluginManager.Instance().CurrentWorkspace.GlobalSettings as NamedWorkspaceItemDelayLoadedCollection<GlobalSettings>;
            if (null != namedWorkspaceItemDelayLoadedCollection)
            {
                namedWorkspaceItemDelayLoadedCollection.RebuildIfNeeded();
            }
        }
    }

    /// <summary>
    /// Same pattern as aua, for the multiplier mode.
    /// </summary>
    internal unsafe static void aub(CPluginEngine* a, int multiplierMode)
    {
        if (CPluginManager.Instance().CurrentWorkspace != null)
        {
            CPluginManager.Instance().CurrentWorkspace.MultiplierMode = (MultiplierMode)multiplierMode;
            NamedWorkspaceItemDelayLoadedCollection<GlobalSettings> namedWorkspaceItemDelayLoadedCollection = CPluginManager.Instance().CurrentWorkspace.GlobalSettings as NamedWorkspaceItemDelayLoadedCollection<GlobalSettings>;
            if (null != namedWorkspaceItemDelayLoadedCollection)
            {
                namedWorkspaceItemDelayLoadedCollection.RebuildIfNeeded();
            }
        }
    }

    /// <summary>
    /// Same pattern as aua, for showing aliases as display names.
    /// </summary>
    internal unsafe static void aud(CPluginEngine* a, [MarshalAs(UnmanagedType.U1)] bool bAlias)
    {
        if (CPluginManager.Instance().CurrentWorkspace != null)
        {
            CPluginManager.Instance().CurrentWorkspace.UseAliasAsDisplayName = bAlias;
            NamedWorkspaceItemDelayLoadedCollection<GlobalSettings> namedWorkspaceItemDelayLoadedCollection = CPluginManager.Instance().CurrentWorkspace.GlobalSettings as NamedWorkspaceItemDelayLoadedCollection<GlobalSettings>;
            if (null != namedWorkspaceItemDelayLoadedCollection)
            {
                namedWorkspaceItemDelayLoadedCollection.RebuildIfNeeded();
            }
        }
    }

    internal unsafe static void aue(CPluginEngine* a, sbyte* lpszFormat)
    {
        CPluginManager.Instance().AddOfmInfoToMessageCenter(lpszFormat);
    }

    internal unsafe static void auf(CPluginEngine* a, sbyte* lpszFormat)
    {
        CPluginManager.Instance().AddOfmWarningToMessageCenter(lpszFormat);
    }

    /// <summary>
    /// Forwards an error to the message center only when the string is non-null and non-empty. aui
    /// forwards the same call without this check.
    /// </summary>
    internal unsafe static void aug(CPluginEngine* a, sbyte* lpszFormat)
    {
        if (lpszFormat != null)
        {
            sbyte* end = lpszFormat;
            if (*lpszFormat != 0)
            {
                do
                {
                    end++;
                }
                while (*end != 0);
            }
            if ((ulong)((nint)end - (nint)lpszFormat) > 0uL)
            {
                CPluginManager.Instance().AddOfmErrorToMessageCenter(lpszFormat);
            }
        }
    }

    internal unsafe static void auh(CPluginEngine* a, sbyte* lpszFormat)
    {
        CPluginManager.Instance().AddOfmInfoToMessageCenter(lpszFormat);
    }

    internal unsafe static void aui(CPluginEngine* a, sbyte* lpszFormat)
    {
        CPluginManager.Instance().AddOfmErrorToMessageCenter(lpszFormat);
    }

    internal unsafe static void auj(CPluginEngine* a)
    {
    }

    /// <summary>
    /// Empties the manager's tree of analysis nodes. aun then adds nodes to it one at a time.
    /// </summary>
    internal unsafe static void auk(CPluginEngine* a)
    {
        CPluginManager.Instance().rootAnalysisNode.Clear();
    }

    internal unsafe static void aul(CPluginEngine* a)
    {
    }

    internal unsafe static void aum(CPluginEngine* a)
    {
    }

    /// <summary>
    /// Adds an analysis node built from the native strings. Path is passed before Name in the
    /// constructor call, so the argument order must follow the constructor.
    /// </summary>
    internal unsafe static void aun(CPluginEngine* a, sbyte* GUIDstring, sbyte* Name, sbyte* Path, sbyte* sType)
    {
        AnalysisNode item = new AnalysisNode(new string(GUIDstring), new string(Path), new string(Name), new string(sType));
        CPluginManager.Instance().rootAnalysisNode.Add(item);
    }

    internal unsafe static void auo(CPluginEngine* a, sbyte* GUIDstring)
    {
    }

    internal unsafe static void aup(CPluginEngine* a, sbyte* GUIDstring)
    {
    }

    internal unsafe static void auq(CPluginEngine* a, sbyte* GUIDstring)
    {
    }

    internal unsafe static void aur(CPluginEngine* a, sbyte* GUIDstring, sbyte* OldName, sbyte* NewName)
    {
    }

    /// <summary>
    /// Returns bru for the two result times.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool auw(std.fu* a, CResultTime* _Left, CResultTime* _Right)
    {
        return bru(_Left, _Right);
    }

    /// <summary>
    /// Rebuilds the delay-loaded unit collection and then calls avi. Nothing happens if the
    /// manager, application, current workspace or delay-loaded collection is missing.
    /// </summary>
    internal unsafe static void avh(CPlugInObjectSynchronizer* a)
    {
        CPluginManager instance = CPluginManager.Instance();
        if (null != instance)
        {
            IOfmApplication ofmApplication = instance.OfmApplication;
            if (null != ofmApplication)
            {
                Workspace currentWorkspace = ofmApplication.CurrentWorkspace;
                if (null != currentWorkspace)
                {
                    NamedWorkspaceItemDelayLoadedCollection<Unit> namedWorkspaceItemDelayLoadedCollection = currentWorkspace.Units as NamedWorkspaceItemDelayLoadedCollection<Unit>;
                    if (null != namedWorkspaceItemDelayLoadedCollection)
                    {
                        namedWorkspaceItemDelayLoadedCollection.RebuildIfNeeded();
                        avi(a);
                    }
                }
            }
        }
    }


    /// <summary>
    /// Rebuilds the delay-loaded filter archives of the current workspace, with the same null chain
    /// as avh but no call to avi.
    /// </summary>
    internal unsafe static void avj(CPlugInObjectSynchronizer* a)
    {
        CPluginManager instance = CPluginManager.Instance();
        if (null != instance)
        {
            IOfmApplication ofmApplication = instance.OfmApplication;
            if (null != ofmApplication)
            {
                Workspace currentWorkspace = ofmApplication.CurrentWorkspace;
                if (null != currentWorkspace)
                {
                    NamedWorkspaceItemDelayLoadedCollection<FilterArchive> namedWorkspaceItemDelayLoadedCollection = currentWorkspace.FilterArchives as NamedWorkspaceItemDelayLoadedCollection<FilterArchive>;
                    if (null != namedWorkspaceItemDelayLoadedCollection)
                    {
                        namedWorkspaceItemDelayLoadedCollection.RebuildIfNeeded();
                    }
                }
            }
        }
    }


    /// <summary>
    /// Rebuilds the delay-loaded colors, then calls avi, as avh does for units.
    /// </summary>
    internal unsafe static void avk(CPlugInObjectSynchronizer* a)
    {
        CPluginManager instance = CPluginManager.Instance();
        if (null != instance)
        {
            IOfmApplication ofmApplication = instance.OfmApplication;
            if (null != ofmApplication)
            {
                Workspace currentWorkspace = ofmApplication.CurrentWorkspace;
                if (null != currentWorkspace)
                {
                    NamedWorkspaceItemDelayLoadedCollection<Color> namedWorkspaceItemDelayLoadedCollection = currentWorkspace.Colors as NamedWorkspaceItemDelayLoadedCollection<Color>;
                    if (null != namedWorkspaceItemDelayLoadedCollection)
                    {
                        namedWorkspaceItemDelayLoadedCollection.RebuildIfNeeded();
                        avi(a);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the delay-loaded multipliers, then calls avi.
    /// </summary>
    internal unsafe static void avl(CPlugInObjectSynchronizer* a)
    {
        CPluginManager instance = CPluginManager.Instance();
        if (null != instance)
        {
            IOfmApplication ofmApplication = instance.OfmApplication;
            if (null != ofmApplication)
            {
                Workspace currentWorkspace = ofmApplication.CurrentWorkspace;
                if (null != currentWorkspace)
                {
                    NamedWorkspaceItemDelayLoadedCollection<Multiplier> namedWorkspaceItemDelayLoadedCollection = currentWorkspace.Multipliers as NamedWorkspaceItemDelayLoadedCollection<Multiplier>;
                    if (null != namedWorkspaceItemDelayLoadedCollection)
                    {
                        namedWorkspaceItemDelayLoadedCollection.RebuildIfNeeded();
                        avi(a);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the delay-loaded deviations only.
    /// </summary>
    internal unsafe static void avm(CPlugInObjectSynchronizer* a)
    {
        CPluginManager instance = CPluginManager.Instance();
        if (null != instance)
        {
            IOfmApplication ofmApplication = instance.OfmApplication;
            if (null != ofmApplication)
            {
                Workspace currentWorkspace = ofmApplication.CurrentWorkspace;
                if (null != currentWorkspace)
                {
                    NamedWorkspaceItemDelayLoadedCollection<Deviation> namedWorkspaceItemDelayLoadedCollection = currentWorkspace.Deviations as NamedWorkspaceItemDelayLoadedCollection<Deviation>;
                    if (null != namedWorkspaceItemDelayLoadedCollection)
                    {
                        namedWorkspaceItemDelayLoadedCollection.RebuildIfNeeded();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the delay-loaded completions only.
    /// </summary>
    internal unsafe static void avn(CPlugInObjectSynchronizer* a)
    {
        CPluginManager instance = CPluginManager.Instance();
        if (null != instance)
        {
            IOfmApplication ofmApplication = instance.OfmApplication;
            if (null != ofmApplication)
            {
                Workspace currentWorkspace = ofmApplication.CurrentWorkspace;
                if (null != currentWorkspace)
                {
                    NamedWorkspaceItemDelayLoadedCollection<Completion> namedWorkspaceItemDelayLoadedCollection = currentWorkspace.Completions as NamedWorkspaceItemDelayLoadedCollection<Completion>;
                    if (null != namedWorkspaceItemDelayLoadedCollection)
                    {
                        namedWorkspaceItemDelayLoadedCollection.RebuildIfNeeded();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the delay-loaded wellbores only.
    /// </summary>
    internal unsafe static void avo(CPlugInObjectSynchronizer* a)
    {
        CPluginManager instance = CPluginManager.Instance();
        if (null != instance)
        {
            IOfmApplication ofmApplication = instance.OfmApplication;
            if (null != ofmApplication)
            {
                Workspace currentWorkspace = ofmApplication.CurrentWorkspace;
                if (null != currentWorkspace)
                {
                    NamedWorkspaceItemDelayLoadedCollection<Wellbore> namedWorkspaceItemDelayLoadedCollection = currentWorkspace.Wellbores as NamedWorkspaceItemDelayLoadedCollection<Wellbore>;
                    if (null != namedWorkspaceItemDelayLoadedCollection)
                    {
                        namedWorkspaceItemDelayLoadedCollection.RebuildIfNeeded();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the delay-loaded categories, then calls avq instead of avi.
    /// </summary>
    internal unsafe static void avp(CPlugInObjectSynchronizer* a)
    {
        CPluginManager instance = CPluginManager.Instance();
        if (null != instance)
        {
            IOfmApplication ofmApplication = instance.OfmApplication;
            if (null != ofmApplication)
            {
                Workspace currentWorkspace = ofmApplication.CurrentWorkspace;
                if (null != currentWorkspace)
                {
                    NamedWorkspaceItemDelayLoadedCollection<Category> namedWorkspaceItemDelayLoadedCollection = currentWorkspace.Categories as NamedWorkspaceItemDelayLoadedCollection<Category>;
                    if (null != namedWorkspaceItemDelayLoadedCollection)
                    {
                        namedWorkspaceItemDelayLoadedCollection.RebuildIfNeeded();
                        avq(a);
                    }
                }
            }
        }
    }
}
