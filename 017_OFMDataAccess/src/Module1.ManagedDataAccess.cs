/*
 * Exposes native-callable entry points that forward raw pointers and flags to the static
 * OFMDataAccess.OFMDataManager and related managed services, mostly as one-line pass-throughs.
 * Alongside them are native helpers that move element arrays through an MFC archive in bounded
 * chunks, manage the lifetime of _bstr_t data blocks and recycle map nodes. Managed parameter
 * groups are reached from native structures through GCHandle values stored as integers.
 * GetDataType and GetFieldLength turn CLR column types into ADO codes and byte sizes for
 * OFMManagedGetFields. The remaining methods throw module-load exceptions or report the stored
 * DllMain reason.
 */
using System;
using System.Runtime.InteropServices;
using ATL;
using f;
// Module "class"
internal partial class Module1
{
    /// <summary>
    /// Moves nCount elements between the archive and the array as raw bytes, counting four bytes
    /// per element; bit 0 of m_nMode picks the direction. A zero count skips both loops, and a null
    /// array is accepted only when the count is zero.
    /// </summary>
    internal static unsafe void SerializeElements(CArchive* ar, CParameterGroup** pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        // The signed count is reinterpreted as unsigned, so a negative nCount becomes a very large
        // element count.
        uint remaining = (uint)nCount;
        CParameterGroup** current = pElements;
        // With bit 0 clear the elements go through biz; with it set they come back through bja,
        // whose returned byte count is checked.
        if ((ar->m_nMode & 1) == 0)
        {
            while (remaining > 0u)
            {
                // Chunks are capped at 536870911 elements so that chunk * 4, at most 2147483644,
                // never overflows a uint; for example nCount 10 gives one pass of 40 bytes.
                uint chunk = remaining >= 536870911u ? 536870911u : remaining;
                biz(ar, current, chunk * 4u);
                remaining -= chunk;
                // Pointer arithmetic counts elements, not bytes, so current moves past exactly the
                // chunk just handled.
                current += chunk;
            }
        }
        else
        {
            while (remaining > 0u)
            {
                uint chunk = remaining >= 536870911u ? 536870911u : remaining;
                uint size = chunk * 4u;
                // A read that yields fewer bytes than requested raises an archive exception rather
                // than leaving the rest of the array unfilled.
                if (bja(ar, current, size) != size)
                {
                    AfxThrowArchiveException(3, 0);
                    break;
                }
                remaining -= chunk;
                current += chunk;
            }
        }
    }
    /// <summary>
    /// Uses the same chunked scheme as the CParameterGroup overload, here for an array of
    /// CFacetGroup pointers.
    /// </summary>
    internal static unsafe void SerializeElements(CArchive* ar, CFacetGroup** pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        uint remaining = (uint)nCount;
        CFacetGroup** current = pElements;
        if ((ar->m_nMode & 1) == 0)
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
                    break;
                }
                remaining -= chunk;
                current += chunk;
            }
        }
    }
    /// <summary>
    /// Uses the same chunked scheme for an array of CParameterGroup.Type values, each counted as
    /// four bytes.
    /// </summary>
    internal static unsafe void SerializeElements(CArchive* ar, CParameterGroup.Type* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        uint remaining = (uint)nCount;
        CParameterGroup.Type* current = pElements;
        if ((ar->m_nMode & 1) == 0)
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
                    break;
                }
                remaining -= chunk;
                current += chunk;
            }
        }
    }
    /// <summary>
    /// Sets up a fresh _bstr_t data block with one reference and no narrow string. With fCopy and a
    /// non-null bstr, the block gets its own copy made by SysAllocStringByteLen using the source's
    /// byte length, so embedded nulls survive. Otherwise it adopts the caller's pointer as given,
    /// including null, and FreeBstrData later releases it.
    /// </summary>
    internal static unsafe _bstr_t.Data_t* InitBstrData(_bstr_t.Data_t* data, char* bstr, [MarshalAs(UnmanagedType.U1)] bool fCopy)
    {
        data->m_str = 0u;
        data->m_RefCount = 1;
        if (fCopy && bstr != null)
        {
            char* ptr = SysAllocStringByteLen((sbyte*)bstr, SysStringByteLen(bstr));
            data->m_wstr = (uint)ptr;
            if (ptr == null)
            {
                // A failed copy is reported through _com_issue_error; by then m_wstr has already
                // been set to null.
                _com_issue_error(-2147024882);
            }
        }
        else
        {
            data->m_wstr = (uint)bstr;
        }
        return data;
    }
    /// <summary>
    /// Releases both strings held by the block and zeroes each field, so a second call finds
    /// nothing to release. m_wstr goes to SysFreeString and m_str goes to bko.
    /// </summary>
    internal static unsafe void FreeBstrData(_bstr_t.Data_t* data)
    {
        uint pointer = data->m_wstr;
        if (pointer != 0u)
        {
            SysFreeString(pointer);
            data->m_wstr = 0u;
        }
        pointer = data->m_str;
        if (pointer != 0u)
        {
            bko(pointer);
            data->m_str = 0u;
        }
    }
    /// <summary>
    /// Hands the data block to beb and clears m_Data so the _bstr_t no longer refers to it; a null
    /// m_Data is left alone.
    /// </summary>
    internal static unsafe void FreeBstr(_bstr_t* bstr)
    {
        uint pointer = bstr->m_Data;
        if (pointer != 0u)
        {
            beb(pointer);
            bstr->m_Data = 0u;
        }
    }
    /// <summary>
    /// Only the lock field is torn down here, through bbc.
    /// </summary>
    internal static unsafe void DestroyConstructorArgs(CParameterConstructorArgs* args)
    {
        bbc(&args->@lock);
    }
    /// <summary>
    /// Reads the group type from the managed object behind the native group's handle, resolved
    /// through GetGroup.
    /// </summary>
    internal static unsafe CParameterGroup.Type GetGroupType(CParameterGroup* group)
    {
        return GetGroup(group->pGroup).GroupType;
    }
    internal static unsafe CParameterCatalog* GetOwner(CParameterGroup* group)
    {
        return group->pOwner;
    }
    /// <summary>
    /// Drops every parameter's Tag; the group and its parameter list are otherwise unchanged.
    /// </summary>
    internal static unsafe void ClearParameterTags(CParameterGroup* group)
    {
        foreach (Velroren.Production.Types.IParameter parameter in GetGroup(group->pGroup).Parameters)
        {
            parameter.Tag = null;
        }
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe Velroren.Production.Types.IParameterGroup GetGroup(hu* handle)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(handle->a);
        return (Velroren.Production.Types.IParameterGroup)gchandle.Target;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe Velroren.Production.Types.IParameterGroup GetGroupConst(hu* handle)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(handle->a);
        return (Velroren.Production.Types.IParameterGroup)gchandle.Target;
    }
    /// <summary>
    /// Returns an association node to the map's free list instead of releasing its memory: bkp is
    /// applied to the node, which is then pushed onto the front of m_pFreeList. When the count
    /// reaches zero, bcd is called on the whole map.
    /// </summary>
    internal static unsafe void FreeAssoc(cr* map, cr.CAssoc* assoc)
    {
        bkp((ap*)assoc);
        assoc->pNext = map->m_pFreeList;
        map->m_pFreeList = assoc;
        map->m_nCount--;
        if (map->m_nCount == 0)
        {
            bcd(map);
        }
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool OFMDataAccessInit()
    {
        return OFMDataAccess.OFMDataManager.Initialize();
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool OFMDataAccessClose()
    {
        OFMDataAccess.OFMDataManager.Terminate();
        return true;
    }
    internal static void CheckInLicense()
    {
        OFMDataAccess.OFMDataManager.CheckInLicense();
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckOutLicense(ap* strError)
    {
        return OFMDataAccess.OFMDataManager.CheckOutLicense(strError);
    }
    internal static unsafe void ReportLicenseCheckoutAttempt(sbyte* outputFilePath)
    {
        OFMDataAccess.OFMDataManager.ReportLicenseCheckoutAttempt(outputFilePath);
    }
    /// <summary>
    /// Each SQL wrapper here passes the app id and SQL text unchanged to OFMDataManager and returns
    /// its result; ExecuteManagedScalar also hands on the strOut pointer.
    /// </summary>
    internal static unsafe int ExecuteManagedScalar(sbyte* sAppId, sbyte* strSQL, ap* strOut)
    {
        return OFMDataAccess.OFMDataManager.ExecuteScalar(sAppId, strSQL, strOut);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TableHasDataManaged(sbyte* sAppId, sbyte* strSQL)
    {
        return OFMDataAccess.OFMDataManager.TableHasData(sAppId, strSQL);
    }
    internal static unsafe int ExecuteNonQueryManaged(sbyte* sAppId, sbyte* strSQL)
    {
        return OFMDataAccess.OFMDataManager.ExecuteNonQuery(sAppId, strSQL);
    }
    /// <summary>
    /// The DataReaderID slot is passed on as an int pointer, so the manager reads or writes it as a
    /// plain int; ReadNextRow later dereferences the same kind of slot to pick the reader. The
    /// argument order differs: bTimeDep and bBlob follow the reader pointer in the managed call.
    /// </summary>
    internal static unsafe int ReadTableUseReader(cq* ofmColumns, sbyte* sAppId, sbyte* strTableName, sbyte* strSQL, [MarshalAs(UnmanagedType.U1)] bool bTimeDep, DataReaderID * iRdr, [MarshalAs(UnmanagedType.U1)] bool bBlob)
    {
        return OFMDataAccess.OFMDataManager.ReadTableWrapper(ofmColumns, sAppId, strTableName, strSQL, (int*)iRdr, bTimeDep, bBlob);
    }
    internal static unsafe int ReadNextRow(sbyte* sAppId, DataReaderID* iRdr, cq* ofmColumns)
    {
        // *iRdr is read as an int at call time, so the slot must hold the current reader id.
        return OFMDataAccess.OFMDataManager.ReadNextRowWrapper(sAppId, *(int*)iRdr, ofmColumns);
    }
    internal static unsafe void AddAdapterFilterString(ap* strKey, [MarshalAs(UnmanagedType.U1)] bool bFirst)
    {
        OFMDataAccess.OFMDataManager.AddAdapterFilterString(strKey, bFirst);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool PeekReader(int iRdr)
    {
        // Peek and CloseManagedReader take the reader id by value rather than through a
        // DataReaderID pointer.
        return OFMDataAccess.OFMDataManager.Peek(iRdr);
    }
    internal static void CloseManagedReader(int iRdr)
    {
        OFMDataAccess.OFMDataManager.CloseManagedReader(iRdr);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool OFMManagedGetFields(ap* strDSN, ap* strQualifier, ap* strOwner, ap* strTable, hx* fields)
    {
        System.Data.DataTable DbSchema = null;
        // DbSchema is read only when the wrapper returns nonzero.
        if (OFMDataAccess.OFMDataManager.GetTableFieldsWrapper(strDSN, strQualifier, strOwner, ref DbSchema, strTable) != 0)
        {
            System.Collections.IEnumerator es = DbSchema.Columns.GetEnumerator();
            // bfc runs with the column count before any entry is written, and the loop then checks
            // each write against liMax.
            bfc(fields, DbSchema.Columns.Count, -1);
            int i = 0;
            if (es.MoveNext())
            {
                int ii = 0;
                do
                {
                    System.Data.DataColumn tbl = (System.Data.DataColumn)es.Current;
                    OFMDataAccess.DBFIELDINFO_t next = new OFMDataAccess.DBFIELDINFO_t();
                    next.fieldName = tbl.ColumnName;
                    // Type and length are narrowed to short; an Int32 column gives the adInteger
                    // code and length 4, and a string column with MaxLength 50 gives adChar and
                    // 50.
                    next.type = (short)(int)GetDataType(tbl.DataType);
                    next.len = (short)GetFieldLength(tbl.DataType, tbl.MaxLength);
                    // i counts the entries written and ii is their byte offset, so three columns
                    // land at offsets 0, 72 and 144. A column beyond liMax raises an
                    // invalid-argument exception.
                    if (ii >= 0 && i < fields->liMax)
                    {
                        IntPtr fieldInfo = new IntPtr(fields->lpInfo + ii);
                        // The true argument tells StructureToPtr to release what the slot
                        // previously held before writing the new entry.
                        Marshal.StructureToPtr(next, fieldInfo, true);
                        i++;
                        ii += 72;
                    }
                    else
                    {
                        AfxThrowInvalidArgException();
                    }
                }
                while (es.MoveNext());
            }
        }
        return fields->liMax > 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool RemoveManagedDataSource(ap* strAppID)
    {
        return OFMDataAccess.OFMDataManager.RemoveManagedDataSource(strAppID);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetLoggedInUserInfo(ap* strDataSourceID, [MarshalAs(UnmanagedType.U1)] bool bShared, ap* strUser, ap* strPwd)
    {
        return OFMDataAccess.OFMDataManager.GetLoggedInUserInfo(strDataSourceID, bShared, strUser, strPwd);
    }
    /// <summary>
    /// Asks the plugin manager's provider shim to complete a connection string, packing the seven
    /// connection fields into a string dictionary under fixed keys. If the plugin manager, its
    /// application mutex or its shim is missing, null is returned without calling the shim.
    /// </summary>
    internal static Tuple<string, Velroren.Production.Ofm.SecurityProviderShim.SerializableSecureString> CompleteConnectionString(string ConnectionName, string ConnectionString, string ConnectionDescription, string DriverName, string ServerName, string UserName, string SharedWSFileName)
    {
        if (OFMCalcEngine.CPluginManager.Instance() != null && OFMCalcEngine.CPluginManager.Instance().applicationMutex != null && OFMCalcEngine.CPluginManager.Instance().providerShim != null)
            using (var ignoredLockAchievedWhileInReleasedRegion = OFMCalcEngine.CPluginManager.Instance().applicationMutex.ReleasedRegion())
            {
                // The keys are all distinct, so Add cannot throw for duplicates; null argument
                // values are stored as null.
                var requestState = new System.Collections.Generic.Dictionary<string, string>();
                requestState.Add("ConnectionName", ConnectionName);
                requestState.Add("ConnectionString", ConnectionString);
                requestState.Add("ConnectionDescription", ConnectionDescription);
                requestState.Add("Driver", DriverName);
                requestState.Add("ServerName", ServerName);
                requestState.Add("UserName", UserName);
                requestState.Add("SharedFileName", SharedWSFileName);

                // The first argument is passed as 0, and the raw ConnectionString goes both into
                // the dictionary and in as the last argument.
                var completeConnectionString = OFMCalcEngine.CPluginManager.Instance().providerShim.Value.TryCompleteConnectionString(
                    0,
                    requestState,
                    ConnectionString);
                return completeConnectionString;
            }
        return null;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDataSourceConnected(ap* strId)
    {
        // The manager is asked only when blg returns false for strId, after the id text from bkj
        // is copied into a managed string; otherwise the result is false.
        bool jobResult = false;
        if (!blg((cj*)strId))
        {
            jobResult = OFMDataAccess.OFMDataManager.get_IsConnected(new string(bkj((cj*)strId)));
        }
        return jobResult;
    }
    internal static unsafe COfmSchemaManager* SetKeepOpen(COfmSchemaManager* manager, [MarshalAs(UnmanagedType.U1)] bool bSet)
    {
        // The keep-open flag is set on the static OFMDataManager rather than on the given manager,
        // which is returned unchanged.
        OFMDataAccess.OFMDataManager.SetKeepOpenFlag(bSet);
        return manager;
    }
    internal static unsafe void CloseMetaDataConnection(COfmSchemaManager* manager)
    {
        OFMDataAccess.OFMDataManager.CloseMetaDataConnection();
    }
    internal static unsafe int BeginManagedFetch(ap* sAppId, ap* strTableName)
    {
        // Fetch calls are keyed by app id and table name; the overload with strSQL also passes
        // query text.
        return OFMDataAccess.OFMDataManager.BeginFetch(sAppId, strTableName);
    }
    internal static unsafe int BeginManagedFetch(ap* sAppId, ap* strTableName, ap* strSQL)
    {
        return OFMDataAccess.OFMDataManager.BeginFetch(sAppId, strTableName, strSQL);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsQueryOpen(ap* sAppId, ap* strTableName)
    {
        return OFMDataAccess.OFMDataManager.IsQueryOpen(sAppId, strTableName);
    }
    internal static unsafe int EndManagedFetch(ap* sAppId, ap* strTableName)
    {
        return OFMDataAccess.OFMDataManager.EndFetch(sAppId, strTableName);
    }
    internal static unsafe int EndManagedFetch(ap* sAppId, ap* strTableName, [MarshalAs(UnmanagedType.U1)] bool bRemove)
    {
        // This overload forwards bRemove; the two-argument form calls the manager's overload
        // without it.
        return OFMDataAccess.OFMDataManager.EndFetch(sAppId, strTableName, bRemove);
    }
    internal static unsafe int CloseManagedFetch(ap* sAppId, ap* strTableName)
    {
        return OFMDataAccess.OFMDataManager.CloseFetch(sAppId, strTableName);
    }
    internal static unsafe int BulkManagedFetchSetParameter(ap* sAppId, ap* strTableName, sbyte* pParam, Int32 lIndex, Int32 type)
    {
        // pParam is passed as a raw byte pointer, with lIndex and type unchanged.
        return OFMDataAccess.OFMDataManager.BulkFetchSetParameter(sAppId, strTableName, pParam, lIndex, type);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool OFMManagedTableOrQueryExists(ap* sAppId, ap* sQual, ap* sOwner, ap* sTableName, ap* sTableType)
    {
        return OFMDataAccess.OFMDataManager.TableOrQueryExistsWrapper(sAppId, sQual, sOwner, sTableName, sTableType);
    }
    internal static unsafe void OFMManagedAddColumnToDB(ap* strDSN, ap* QualTableName, ap* TableName, ap* ColumnName, ap* ColumnType, Int32 len, ap* strError)
    {
        // Each schema-change wrapper forwards the DSN, names and sizes unchanged and passes the
        // strError pointer through to the manager.
        OFMDataAccess.OFMDataManager.AddColumnToDB(strDSN, QualTableName, TableName, ColumnName, ColumnType, len, strError);
    }
    internal static unsafe void OFMManagedAlterColumnInDB(ap* strDSN, ap* QualTableName, ap* Table, ap* Column, ap* type, Int32 len, ap* strError)
    {
        OFMDataAccess.OFMDataManager.AlterColumnInDB(strDSN, QualTableName, Table, Column, type, len, strError);
    }
    internal static unsafe void OFMManagedDeleteColumnFromDB(ap* strDSN, ap* QualTableName, ap* TableName, ap* ColumnName, ap* strError)
    {
        OFMDataAccess.OFMDataManager.DeleteColumnFromDB(strDSN, QualTableName, TableName, ColumnName, strError);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool OFMManagedCreateTable(ap* strDSN, ap* QualTableName, ap* TableName, CStringArray* ColumnNames, CStringArray* ColumnKeys, CStringArray* ColumnTypes, gc* lengths, ap* strError)
    {
        return OFMDataAccess.OFMDataManager.CreateTable(strDSN, QualTableName, TableName, ColumnNames, ColumnKeys, ColumnTypes, lengths, strError);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool OFMManagedDropTable(ap* strDSN, ap* QualTableName, ap* TableName, [MarshalAs(UnmanagedType.U1)] bool bTable, ap* strError)
    {
        return OFMDataAccess.OFMDataManager.DropTable(strDSN, QualTableName, TableName, bTable, strError);
    }
    internal static unsafe void RenameColumnToDB(ap* strDSN, ap* QualTableName, ap* TableName, ap* newColumnName, ap* oldColumnName, ap* ColumnType, Int32 len, ap* strError)
    {
        // The new column name comes before the old one, both in this signature and in the managed
        // call.
        OFMDataAccess.OFMDataManager.RenameColumnToDB(strDSN, QualTableName, TableName, newColumnName, oldColumnName, ColumnType, len, strError);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool OFMManagedCreateTblIndx(ap* strDSN, ap* strOwner, ap* QualTableName, ap* TableName, ap* indexName, CStringArray* primaryKey, [MarshalAs(UnmanagedType.U1)] bool bPrimary, ap* strError)
    {
        return OFMDataAccess.OFMDataManager.CreateTblIndx(strDSN, strOwner, QualTableName, TableName, indexName, primaryKey, bPrimary, strError);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool OFMManagedCreateDatabase(sbyte* lpszDatabase, ap* strErr)
    {
        return OFMDataAccess.OFMDataManager.CreateDatabase(lpszDatabase, strErr);
    }
    internal static unsafe Int32 OFMManagedGetOracleOwners(ap* strAppId, CStringArray* owners, ap* errOut)
    {
        // The owner listings pass the given CStringArray to the manager and return its Int32
        // result.
        return OFMDataAccess.OFMDataManager.GetOracleOwners(strAppId, owners, errOut);
    }
    internal static unsafe Int32 OFMManagedGetHanaOwners(ap* strAppId, CStringArray* owners, ap* errOut)
    {
        return OFMDataAccess.OFMDataManager.GetHanaOwners(strAppId, owners, errOut);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool OFMManagedGetPrimaryKeyFields(ap* strDSN, ap* QualTableName, ap* TableName, CStringArray* primaryKey, ap* strError)
    {
        return OFMDataAccess.OFMDataManager.GetPrimaryKeyFields(strDSN, QualTableName, TableName, primaryKey, strError);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool OFMManagedRenameTable(ap* strDSN, ap* qualifer, ap* oldTableName, ap* newTableName, ap* strError)
    {
        return OFMDataAccess.OFMDataManager.RenameTable(strDSN, qualifer, oldTableName, newTableName, strError);
    }
    internal static unsafe Int32 LoadMapperValuesByTime(sbyte* sAppId, sbyte* pstrTable, Int32 iTime, ap* strDateCol, Int32 nWellCount, Int32 nVar, Int32* nVarIndex, double** pdblValues)
    {
        // The mapper wrappers pass the table, the time and well indices, and the nVarIndex and
        // pdblValues buffers unchanged; buffer sizes are not checked here.
        return OFMDataAccess.OFMDataManager.LoadMapperValuesByTime(sAppId, pstrTable, iTime, strDateCol, nWellCount, nVar, nVarIndex, pdblValues);
    }
    internal static unsafe Int32 LoadMapperValuesByWell(sbyte* sAppId, sbyte* pstrTable, Int32 iTimeCount, ap* strDateCol, Int32 iWell, Int32 nVar, Int32* nVarIndex, double** pdblValues)
    {
        return OFMDataAccess.OFMDataManager.LoadMapperValuesByWell(sAppId, pstrTable, iTimeCount, strDateCol, iWell, nVar, nVarIndex, pdblValues);
    }
    internal static unsafe Int32 GetMapperRecordCount(sbyte* sAppId, sbyte* pstrTable)
    {
        return OFMDataAccess.OFMDataManager.GetMapperRecordCount(sAppId, pstrTable);
    }
    internal static unsafe Int32 PerformMapperQuery(sbyte* sAppId, sbyte* pstrTable, CStringArray* ColumnNames)
    {
        return OFMDataAccess.OFMDataManager.PerformMapperQuery(sAppId, pstrTable, ColumnNames);
    }
    internal static unsafe void ClearMapperTable(sbyte* sAppId)
    {
        OFMDataAccess.OFMDataManager.ClearMapperTable(sAppId);
    }
    internal static unsafe double GetMapperValue(sbyte* sAppId, sbyte* pstrTable, Int32 iCurrentRow, Int32 iTime, ap* strDateCol, Int32 iVar, Int32* nVarIndex)
    {
        return OFMDataAccess.OFMDataManager.GetMapperValue(sAppId, pstrTable, iCurrentRow, iTime, strDateCol, iVar, nVarIndex);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AccessDBHasLinks(sbyte* sAppId, ap* strError)
    {
        return OFMDataAccess.OFMDataManager.AccessDBHasLinks(sAppId, strError);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ImportLinksFromAccess(sbyte* sAppId, ap* strError)
    {
        return OFMDataAccess.OFMDataManager.ImportLinksFromAccess(sAppId, strError);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ConvertAccessTableLinkToOfmConnect(sbyte* sAppId, ap* strTableName, ap* strSourceName, ap* strOfmID, ap* owner)
    {
        return OFMDataAccess.OFMDataManager.ConvertAccessTableLinkToOfmConnect(sAppId, strTableName, strSourceName, strOfmID, owner);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsLogXMLOutput()
    {
        // Both of these methods read or write the static property Utils.XMLOutput, so the setting
        // is not tied to any instance.
        return Velroren.Production.Ofm.Data.Utils.XMLOutput;
    }
    internal static void SetXMLLogOutput([MarshalAs(UnmanagedType.U1)] bool bFlag)
    {
        Velroren.Production.Ofm.Data.Utils.XMLOutput = bFlag;
    }
    internal static void CloseAllOutput()
    {
        Velroren.Production.Ofm.Data.Utils.CloseAllOutput();
    }
    internal static unsafe ConnectionInfo* FindConnectionInfo(COfmProject* project, ap* strDbId, bool* bShared)
    {
        *(sbyte*)bShared = 0;
        for (int i = 0; i < 2; i++)
        {
            sbyte shared;
            // The second pass sees *bShared set to 1, so shared becomes 1 and the offset moves
            // from 60 to 80.
            if (*(sbyte*)bShared != 0)
            {
                shared = 1;
            }
            else
            {
                shared = 0;
            }
            ConnectionInfo* ptr = aqs((CDataSourceCollection*)((byte*)project + (shared + 3) * 20), strDbId);
            if (ptr != null)
            {
                return ptr;
            }
            *(sbyte*)bShared = 1;
        }
        return null;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNumericType(System.Type type)
    {
        // bool counts as numeric here, while char, IntPtr and types such as DateTime do not.
        return type == typeof(bool) || type == typeof(sbyte) || type == typeof(byte) || type == typeof(short) || type == typeof(ushort) || type == typeof(int) || type == typeof(uint) || type == typeof(long) || type == typeof(ulong) || type == typeof(float) || type == typeof(double) || type == typeof(decimal);
    }
    internal static DataTypeEnum GetDataType(System.Type type)
    {
        // Maps a column's CLR type to an ADO DataTypeEnum code, with several types sharing a code:
        // int, long, uint and ulong all give adInteger, and double and decimal both give
        // adVarNumeric. Byte arrays are matched by FullName and give adBinary, and any unlisted
        // type falls back to adChar.
        if (type == typeof(string))
        {
            return DataTypeEnum.adChar;
        }
        if (type == typeof(int))
        {
            return DataTypeEnum.adInteger;
        }
        if (type == typeof(long))
        {
            return DataTypeEnum.adInteger;
        }
        if (type == typeof(double))
        {
            return DataTypeEnum.adVarNumeric;
        }
        if (type == typeof(DateTime))
        {
            return DataTypeEnum.adDate;
        }
        if (type == typeof(short))
        {
            return DataTypeEnum.adSmallInt;
        }
        if (type == typeof(float))
        {
            return DataTypeEnum.adSingle;
        }
        if (type == typeof(decimal))
        {
            return DataTypeEnum.adVarNumeric;
        }
        if (type == typeof(bool))
        {
            return DataTypeEnum.adBoolean;
        }
        if (type == typeof(sbyte))
        {
            return DataTypeEnum.adTinyInt;
        }
        if (type == typeof(byte))
        {
            return DataTypeEnum.adTinyInt;
        }
        if (type == typeof(ushort))
        {
            return DataTypeEnum.adSmallInt;
        }
        if (type == typeof(uint))
        {
            return DataTypeEnum.adInteger;
        }
        if (type == typeof(ulong))
        {
            return DataTypeEnum.adInteger;
        }
        if (type == typeof(Guid))
        {
            return DataTypeEnum.adGUID;
        }
        if (type.FullName == "System.Byte[]") return DataTypeEnum.adBinary;
        return DataTypeEnum.adChar;
    }
    internal static Int32 GetFieldLength(System.Type type, Int32 len)
    {
        // Gives a fixed byte size for the listed value types and otherwise returns len unchanged,
        // so strings, Guid and byte arrays take the passed length. long and ulong report 4 and
        // decimal reports 8.
        if (type == typeof(bool))
        {
            return 1;
        }
        if (type == typeof(sbyte))
        {
            return 1;
        }
        if (type == typeof(byte))
        {
            return 1;
        }
        if (type == typeof(short))
        {
            return 2;
        }
        if (type == typeof(ushort))
        {
            return 2;
        }
        if (type == typeof(int))
        {
            return 4;
        }
        if (type == typeof(uint))
        {
            return 4;
        }
        if (type == typeof(long))
        {
            return 4;
        }
        if (type == typeof(ulong))
        {
            return 4;
        }
        if (type == typeof(float))
        {
            return 4;
        }
        if (type == typeof(double))
        {
            return 8;
        }
        if (type == typeof(decimal))
        {
            return 8;
        }
        if (type == typeof(DateTime))
        {
            return 8;
        }
        // For a DataColumn whose MaxLength was never set, len is -1 and that is what comes back.
        return len;
    }
    internal static void ThrowNestedModuleLoadException(System.Exception innerException, System.Exception nestedException)
    {
        // Every module-load helper here throws; none of them returns normally.
        throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }
    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new ModuleLoadException(errorMessage);
    }
    internal static void ThrowModuleLoadException(string errorMessage, System.Exception innerException)
    {
        throw new ModuleLoadException(errorMessage, innerException);
    }
    internal static void RegisterModuleUninitializer(EventHandler handler)
    {
        ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe Guid FromGUID(_GUID* guid)
    {
        // Copies the native GUID into a managed Guid field by field: Data1, Data2, Data3 and the
        // eight Data4 bytes in order.
        Guid guid2 = new Guid(guid->Data1, guid->Data2, guid->Data3, guid->Data4[0], guid->Data4[1], guid->Data4[2], guid->Data4[3], guid->Data4[4], guid->Data4[5], guid->Data4[6], guid->Data4[7]);
        return guid2;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        // Returns true only when __scrt_native_dllmain_reason is greater than 1; the values 0 and
        // 1 give false.
        return __scrt_native_dllmain_reason > 1U;
    }
}
