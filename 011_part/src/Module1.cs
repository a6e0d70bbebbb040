/*
 * Managed entry points for native callers, which pass pointers to small handle structs whose first
 * 64 bits hold a GCHandle that keeps a managed object alive. The bridge pointer is read as an
 * interop handle; each operation resolves that object, calls into the data layer, and converts the
 * result into native buffers or matrices. Exceptions are caught and sent to ReportException, and
 * the call then returns false or 0. A handle goes through AllocEmpty…, then Set…Target, then Get…,
 * and finally Free…, which clears the slot.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using NORVOTOR.Data;
using NORVOTOR.Data.Storage;
using NORVOTOR.Utilities;
using NORVOTOR.Utilities.Spreadsheet;
[assembly: ComVisible(false)]
[assembly: SecurityRules(SecurityRuleSet.Level1)]
[assembly: AssemblyVersion("1.0.6850.17283")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyTitle("NORVOTOR.Data.Interop")]
[assembly: AssemblyProduct("NORVOTOR.Data.Interop")]
[assembly: AssemblyDescription("")]
[assembly: Guid("e8c7f857-b3a6-4c81-90fc-576c869ddc40")]
[assembly: AssemblyFileVersion("1.0.6850.17283")]
[assembly: AllowPartiallyTrustedCallers]
internal partial class Module1
{
	[SecuritySafeCritical]
	internal unsafe static string GetStringFromHandle(StringHandle* handle)
	{
		// The slot is read as a raw 64-bit value and turned back into a GCHandle. A zero slot,
		// such as one already freed, makes the cast throw InvalidOperationException.
		IntPtr intPtr = new IntPtr(*(long*)handle);
		GCHandle gCHandle = (GCHandle)intPtr;
		// A handle allocated empty and never set yields null here, not an exception.
		return (string)gCHandle.Target;
	}

	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static void FreeStringHandle(StringHandle* handle)
	{
		IntPtr intPtr = new IntPtr(*(long*)handle);
		GCHandle gCHandle = (GCHandle)intPtr;
		// Freeing releases the object to the garbage collector. The slot is then zeroed so that
		// later Get or Free calls throw instead of reusing a released handle value.
		gCHandle.Free();
		*(long*)handle = 0L;
	}

	[SecuritySafeCritical]
	internal unsafe static AsyncResult GetAsyncResultFromHandle(AsyncResultHandle* handle)
	{
		IntPtr intPtr = new IntPtr(*(long*)handle);
		GCHandle gCHandle = (GCHandle)intPtr;
		// Same slot layout as the string handle; only the cast of the target differs.
		return (AsyncResult)gCHandle.Target;
	}

	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static void FreeAsyncResultHandle(AsyncResultHandle* handle)
	{
		IntPtr intPtr = new IntPtr(*(long*)handle);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(long*)handle = 0L;
	}

	internal unsafe static ExceptionLogger* RegisterUnhandledExceptionLogger(ExceptionLogger* logger)
	{
		// Each call adds one more subscription, so OnUnhandledException runs once per
		// registration. The logger pointer is not stored here; it is returned unchanged.
		AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(OnUnhandledException);
		return logger;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsConnectionReady(ManagedDbBridge* bridge, [MarshalAs(UnmanagedType.U1)] bool andCanWrite)
	{
		byte result;
		try
		{
			// The bridge pointer is read as an InteropHandle, so its first 8 bytes must hold an
			// allocated interop handle.
			PSDbConnection connection = GetInteropFromHandle((InteropHandle*)bridge).Connection;
			bool flag = connection.Connected;
			// Writability is checked only when connected. For example, Connected=true,
			// andCanWrite=true and Writable=false gives false, while Connected=false gives false
			// without reading Writable.
			if (flag && andCanWrite)
			{
				flag = connection.Writable;
			}
			result = (byte)(flag ? 1 : 0);
		}
		catch (Exception e)
		{
			ReportException(bridge, e);
			return false;
		}
		return result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryCreateDatabase(ManagedDbBridge* bridge, char* cxnStringW, IDbCreateOptions* options)
	{
		byte result;
		try
		{
			DbConnectionInfo cxnString = new DbConnectionInfo(new string(cxnStringW));
			ManagedDbCreateOptions managedDbCreateOptions = new ManagedDbCreateOptions(options);
			// The temporary connection created here serves only to inspect the new database.
			PSDbConnection pSDbConnection = PSDbConnection.CreateDatabase(cxnString, managedDbCreateOptions);
			if (pSDbConnection != null)
			{
				bool flag = false;
				// The bridge opens its own connection with the same string only when both tables
				// and units were installed; otherwise the result is false even though a database
				// came back.
				if (pSDbConnection.TablesInstalled && pSDbConnection.UnitsInstalled)
				{
					OpenConnection(bridge, cxnStringW);
					flag = true;
				}
				((IDisposable)pSDbConnection).Dispose();
				pSDbConnection = null;
				result = (byte)(flag ? 1 : 0);
			}
			else
			{
				// With no connection, success is possible only in capture mode, where it means
				// non-empty command text was produced rather than a database being created.
				if (!managedDbCreateOptions.CaptureCommandsOnly)
				{
					return false;
				}
				result = (byte)((!string.IsNullOrEmpty(managedDbCreateOptions.Commands)) ? 1 : 0);
			}
		}
		catch (Exception e)
		{
			ReportException(bridge, e);
			return false;
		}
		return result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryDeleteCollection(ManagedDbBridge* bridge, ulong collectionID)
	{
		byte result;
		try
		{
			// The unsigned ID is cast to long, so values above long.MaxValue become negative.
			result = (byte)(GetInteropFromHandle((InteropHandle*)bridge).Connection.DeleteCollection((long)collectionID) ? 1 : 0);
		}
		catch (Exception e)
		{
			ReportException(bridge, e);
			return false;
		}
		return result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryGetQueryText(ManagedDbBridge* bridge, char* queryNameW, IDataList* args, char* queryBuffer, int bufferLen)
	{
		string value = null;
		byte result;
		try
		{
			string text = new string(queryNameW);
			string[] embeddedQueryArgs = ToStringArray(args);
			value = null;
			// The output is copied into the caller's buffer even when the lookup fails, in which
			// case value may be null.
			bool flag = GetInteropFromHandle((InteropHandle*)bridge).TryGetEmbeddedQuery(text, embeddedQueryArgs, out value);
			CopyToBuffer(value, queryBuffer, bufferLen);
			result = (byte)(flag ? 1 : 0);
		}
		catch (Exception e)
		{
			ReportException(bridge, e);
			return false;
		}
		return result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryExecuteQuery(ManagedDbBridge* bridge, char* queryW, IDataMatrix* results, char* diagnosticsBuffer, int bufferLen)
	{
		DataTable dataTable = null;
		string value = null;
		byte result;
		try
		{
			string text = new string(queryW);
			dataTable = null;
			value = null;
			// The table is passed by ref and starts as null; the matrix and diagnostics buffer are
			// filled whether or not the query succeeded.
			bool flag = GetInteropFromHandle((InteropHandle*)bridge).ExecuteQuery(text, ref dataTable, out value);
			FillDataMatrix(dataTable, results);
			CopyToBuffer(value, diagnosticsBuffer, bufferLen);
			result = (byte)(flag ? 1 : 0);
		}
		catch (Exception e)
		{
			ReportException(bridge, e);
			return false;
		}
		return result != 0;
	}

	internal unsafe static void GetReportTable2(ManagedDbBridge* bridge, IReportSection* report, IDataList* collIds, IDataMatrix* ret)
	{
		try
		{
			ManagedReportSectionBridge managedReportSectionBridge = new ManagedReportSectionBridge(report);
			long[] collIDs = ToInt64Array(collIds);
			// The native report section is wrapped so the data layer can read it through its own
			// interface.
			DataTable reportTable = GetInteropFromHandle((InteropHandle*)bridge).GetReportTable((NORVOTOR.Data.Reporting.IReportSection)managedReportSectionBridge, collIDs);
			FillDataMatrix(reportTable, ret);
		}
		catch (Exception ex)
		{
			// On failure, ret is left in whatever state it reached, and the caller learns of the
			// error only through ReportException.
			ReportException(bridge, ex);
		}
	}

	internal unsafe static void GetViewData2(ManagedDbBridge* bridge, long collId, long viewId, IDataMatrix* ret)
	{
		try
		{
			FillDataMatrix(GetInteropFromHandle((InteropHandle*)bridge).GetViewData(collId, viewId), ret);
		}
		catch (Exception e)
		{
			ReportException(bridge, e);
		}
	}

	internal unsafe static int GetCollectionType2(ManagedDbBridge* bridge, long collId)
	{
		try
		{
			// A failed call also returns 0, so 0 alone does not tell a real type from an error.
			return GetInteropFromHandle((InteropHandle*)bridge).GetCollectionType(collId);
		}
		catch (Exception e)
		{
			ReportException(bridge, e);
			return 0;
		}
	}

	internal unsafe static long GetTimeSeriesRoot(ManagedDbBridge* bridge, long collId)
	{
		try
		{
			// Returns 0 on failure, the same value a root lookup could produce.
			return GetInteropFromHandle((InteropHandle*)bridge).GetTimeSeriesRootWithChild(collId);
		}
		catch (Exception e)
		{
			ReportException(bridge, e);
			return 0L;
		}
	}

	internal unsafe static void GetTimeSeriesHierarchy2(ManagedDbBridge* bridge, IDataList* objectTypeList, IDataMatrix* ret)
	{
		try
		{
			string[] objectTypes = ToStringArray(objectTypeList);
			// Object type names are turned into a string array before the hierarchy is queried.
			FillDataMatrix(GetInteropFromHandle((InteropHandle*)bridge).GetTimeSeriesHierarchy(objectTypes), ret);
		}
		catch (Exception e)
		{
			ReportException(bridge, e);
		}
	}

	internal unsafe static void GetCaseCompareHierarchy2(ManagedDbBridge* bridge, IDataList* objectTypeList, IDataMatrix* ret)
	{
		try
		{
			string[] objectTypes = ToStringArray(objectTypeList);
			FillDataMatrix(GetInteropFromHandle((InteropHandle*)bridge).GetCaseCompareHierarchy(objectTypes), ret);
		}
		catch (Exception e)
		{
			ReportException(bridge, e);
		}
	}

	internal unsafe static void CreateExcelReport(ManagedDbBridge* bridge, IDataMatrix* dataMatrix, IDataList* levelNames)
	{
		try
		{
			DataTable dataTable = ToDataTable(dataMatrix);
			DataTableReportOptions dataTableReportOptions = new DataTableReportOptions();
			dataTableReportOptions.LevelNames = ToStringArray(levelNames);
			// The call's return value is not used. Only exceptions raised while the call itself
			// runs reach the catch below.
			DataTableReport.CreateExcelReportAsync(dataTable, dataTableReportOptions);
		}
		catch (Exception e)
		{
			ReportException(bridge, e);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanReadCollection2(ManagedDbBridge* bridge, int collId, int parentId, char* nameW, char* collectionTypeW, [MarshalAs(UnmanagedType.U1)] bool ignoreHierarchy)
	{
		byte result;
		try
		{
			string name = new string(nameW);
			string collectionType = new string(collectionTypeW);
			// The int IDs are widened when the data layer takes longer types; the name strings are
			// copied from null-terminated native text.
			result = (byte)(GetInteropFromHandle((InteropHandle*)bridge).CanReadCollection(collId, parentId, name, collectionType, ignoreHierarchy) ? 1 : 0);
		}
		catch (Exception e)
		{
			ReportException(bridge, e);
			return false;
		}
		return result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanSaveCollection2(ManagedDbBridge* bridge, int collId, int parentId, char* nameW, char* collectionTypeW, char* lockedByW, [MarshalAs(UnmanagedType.U1)] bool ignoreHierarchy)
	{
		byte result;
		try
		{
			string name = new string(nameW);
			string collectionType = new string(collectionTypeW);
			// lockedBy is passed so the save check can consider the current lock holder.
			string lockedBy = new string(lockedByW);
			result = (byte)(GetInteropFromHandle((InteropHandle*)bridge).CanSaveCollection(collId, parentId, name, collectionType, lockedBy, ignoreHierarchy) ? 1 : 0);
		}
		catch (Exception e)
		{
			ReportException(bridge, e);
			return false;
		}
		return result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ValidateInstalledProviders(ManagedDbBridge* bridge)
	{
		byte result;
		try
		{
			// Validation does not touch the bridge's connection; the bridge is used only to report
			// errors.
			result = (byte)(PSDbConnection.ValidateInstalledProviders() ? 1 : 0);
		}
		catch (Exception e)
		{
			ReportException(bridge, e);
			return false;
		}
		return result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool InstallAndValidateProviders(ManagedDbBridge* bridge)
	{
		byte result;
		try
		{
			// Installing first means the result reflects the state after installation.
			PSDbConnection.InstallProviders();
			result = (byte)(PSDbConnection.ValidateInstalledProviders() ? 1 : 0);
		}
		catch (Exception e)
		{
			ReportException(bridge, e);
			return false;
		}
		return result != 0;
	}

	[SecuritySafeCritical]
	internal unsafe static DbObject GetDbObjectFromHandle(DbObjectHandle* handle)
	{
		IntPtr intPtr = new IntPtr(*(long*)handle);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (DbObject)gCHandle.Target;
	}

	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static void FreeDbObjectHandle(DbObjectHandle* handle)
	{
		IntPtr intPtr = new IntPtr(*(long*)handle);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(long*)handle = 0L;
	}

	internal unsafe static DbObjectHandle* AllocDbObjectHandle(DbObjectHandle* handle, DbObject target)
	{
		// A normal GCHandle keeps the target reachable until it is freed. Any handle already in
		// the slot is overwritten without being freed, so the slot must be empty or already
		// released.
		IntPtr value = (IntPtr)GCHandle.Alloc(target);
		*(long*)handle = value.ToInt64();
		return handle;
	}

	[SecuritySafeCritical]
	internal unsafe static DbCollection GetCollectionFromHandle(DbCollectionHandle* handle)
	{
		IntPtr intPtr = new IntPtr(*(long*)handle);
		GCHandle gCHandle = (GCHandle)intPtr;
		// GetCollectionTarget below reads the slot in exactly the same way.
		return (DbCollection)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static DbCollection GetCollectionTarget(DbCollectionHandle* handle)
	{
		IntPtr intPtr = new IntPtr(*(long*)handle);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (DbCollection)gCHandle.Target;
	}

	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static DbCollectionHandle* SetCollectionHandleTarget(DbCollectionHandle* handle, DbCollection target)
	{
		IntPtr intPtr = new IntPtr(*(long*)handle);
		GCHandle gCHandle = (GCHandle)intPtr;
		// The existing handle is reused and only its target changes, so no new allocation is made.
		// The slot must already hold an allocated handle.
		gCHandle.Target = target;
		return handle;
	}

	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static void FreeCollectionHandle(DbCollectionHandle* handle)
	{
		IntPtr intPtr = new IntPtr(*(long*)handle);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(long*)handle = 0L;
	}

	[SecuritySafeCritical, DebuggerStepThrough]
	internal unsafe static DbCollectionHandle* AllocEmptyCollectionHandle(DbCollectionHandle* handle)
	{
		// A handle with a null target reserves the slot, so a target can be set later without
		// another allocation.
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(long*)handle = value.ToInt64();
		return handle;
	}

	[SecuritySafeCritical]
	internal unsafe static NORVOTOR.Data.Interop GetInteropFromHandle(InteropHandle* handle)
	{
		IntPtr intPtr = new IntPtr(*(long*)handle);
		GCHandle gCHandle = (GCHandle)intPtr;
		// This is how every bridge operation above reaches the interop object.
		return (NORVOTOR.Data.Interop)gCHandle.Target;
	}

	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static InteropHandle* SetInteropHandleTarget(InteropHandle* handle, NORVOTOR.Data.Interop target)
	{
		IntPtr intPtr = new IntPtr(*(long*)handle);
		GCHandle gCHandle = (GCHandle)intPtr;
		// Replacing the target lets the previous object be collected once nothing else references
		// it.
		gCHandle.Target = target;
		return handle;
	}

	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static void FreeInteropHandle(InteropHandle* handle)
	{
		IntPtr intPtr = new IntPtr(*(long*)handle);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(long*)handle = 0L;
	}

	[SecuritySafeCritical, DebuggerStepThrough]
	internal unsafe static InteropHandle* AllocEmptyInteropHandle(InteropHandle* handle)
	{
		// The interop handle starts empty and must be given a target before any bridge operation
		// uses it.
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(long*)handle = value.ToInt64();
		return handle;
	}

	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static StringHandle* SetStringHandleTarget(StringHandle* handle, string target)
	{
		IntPtr intPtr = new IntPtr(*(long*)handle);
		GCHandle gCHandle = (GCHandle)intPtr;
		// Strings use the same slot layout; the target may be set repeatedly on one allocated
		// handle.
		gCHandle.Target = target;
		return handle;
	}

	[SecuritySafeCritical, DebuggerStepThrough]
	internal unsafe static StringHandle* AllocEmptyStringHandle(StringHandle* handle)
	{
		// Empty string handles resolve to null until a target is set.
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(long*)handle = value.ToInt64();
		return handle;
	}

	[SecuritySafeCritical]
	internal unsafe static AsyncResult GetAsyncResultTarget(AsyncResultHandle* handle)
	{
		IntPtr intPtr = new IntPtr(*(long*)handle);
		GCHandle gCHandle = (GCHandle)intPtr;
		// Identical to GetAsyncResultFromHandle.
		return (AsyncResult)gCHandle.Target;
	}

	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static AsyncResultHandle* SetAsyncResultHandleTarget(AsyncResultHandle* handle, AsyncResult target)
	{
		IntPtr intPtr = new IntPtr(*(long*)handle);
		GCHandle gCHandle = (GCHandle)intPtr;
		// Swaps the async result held by an existing handle.
		gCHandle.Target = target;
		return handle;
	}

	[SecuritySafeCritical, DebuggerStepThrough]
	internal unsafe static AsyncResultHandle* AllocEmptyAsyncResultHandle(AsyncResultHandle* handle)
	{
		// Reserves an async result slot with a null target.
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(long*)handle = value.ToInt64();
		return handle;
	}

	internal unsafe static DbObjectHandle* CopyDbObjectHandle(DbObjectHandle* handle, DbObjectHandle* source)
	{
		IntPtr intPtr = new IntPtr(*(long*)source);
		GCHandle sourceHandle = (GCHandle)intPtr;
		// A new, independent GCHandle to the same object is stored. Source and copy must each be
		// freed, and freeing one does not affect the other.
		IntPtr value = (IntPtr)GCHandle.Alloc(sourceHandle.Target);
		*(long*)handle = value.ToInt64();
		return handle;
	}
}
