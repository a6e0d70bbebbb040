/*
 * Static helpers behind a GIS map view hosted in an MFC window. They recover managed objects, such
 * as the map control, well layers, dictionaries and context menus, from GCHandles kept in native
 * structures, and they serialize arrays through a CArchive. They also handle the view's creation,
 * focus, mouse, filter and settings events. Most handlers take a raw CGisView pointer and reach
 * its state by fixed byte offsets: the map root at 888, the well layer at 880, the callbacks at
 * 920, and flags at 588/589 that cache a one-time coordinate check. OnShowFilter rebuilds the well
 * layer and its record-set wrapper, and the click and filter handlers then select wells in that
 * wrapper by their index.
 */
using Microsoft.VisualC.MFC;
using Velroren.Production.Gis;
using Velroren.Production.Gis.ArcGisWpf.Toolkit.Controls;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Shape;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using System.Windows.Media.Imaging;

internal partial class Module1
{
	/// <summary>
	/// The first 32-bit word of the native root holds a GCHandle. Converting it back gives the
	/// managed context menu, so the handle must have been allocated and not yet freed.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe IMapContextMenu GetMapContextMenuFromHandle(MapContextMenuRoot* handle)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(int*)handle);
		return (IMapContextMenu)gchandle.Target;
	}

	/// <summary>
	/// Releases the GCHandle stored in the root and then zeroes the word, so the root no longer
	/// carries a handle value after it is freed.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeMapContextMenuHandle(MapContextMenuRoot* handle)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(int*)handle);
		gchandle.Free();
		*(int*)handle = 0;
	}

	/// <summary>
	/// Same handle-to-object pattern, used for the string dictionary kept by a native root.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Dictionary<string, string> GetDictHandle(StringDictionaryRoot* handle)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(int*)handle);
		return (Dictionary<string, string>)gchandle.Target;
	}

	/// <summary>
	/// Handle dictionary; its Count is what the mouse handlers test before calling UnSelect.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Dictionary<IntPtr, IntPtr> GetDict2Handle(HandleDictionaryRoot* handle)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(int*)handle);
		return (Dictionary<IntPtr, IntPtr>)gchandle.Target;
	}

	/// <summary>
	/// Returns the map control behind a root; GetMapObject below does exactly the same and is used
	/// interchangeably.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe IMapControl GetMap(MapControlRoot* handle)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(int*)handle);
		return (IMapControl)gchandle.Target;
	}

	[SecuritySafeCritical]
	internal static unsafe IMapControl GetMapObject(MapControlRoot* handle)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(int*)handle);
		return (IMapControl)gchandle.Target;
	}

	/// <summary>
	/// Returns the managed well layer that OnCreate and OnShowFilter attach at offset 880 of the
	/// view.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe CWellLayer GetWellLayer(WellLayerRoot* handle)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(int*)handle);
		return (CWellLayer)gchandle.Target;
	}

	internal static unsafe void delete(void* A_0, void* A_1)
	{
	}

	/// <summary>
	/// Copies nCount 32-bit values to or from the archive. Bit 0 of the word at offset 24 of the
	/// archive selects the direction: clear means write, set means read. A null buffer is rejected
	/// only when nCount is non-zero, so an empty call with a null buffer does nothing.
	/// </summary>
	internal static unsafe void Serialize(CArchive* ar, uint* pElements, int nCount)
	{
		if (nCount != 0 && pElements == null)
		{
			AfxThrowInvalidArgException();
		}
		if ((*(int*)((byte*)ar + 24) & 1) == 0)
		{
			uint toWrite = (uint)nCount;
			while (toWrite > 0U)
			{
				// Chunks are capped at 536,870,911 elements so that chunk*4 (at most
				// 2,147,483,644) fits in a uint. For example, 600,000,000 elements go out as
				// 536,870,911 and then 63,129,089.
				uint writeChunk = (toWrite >= 536870911U) ? 536870911U : toWrite;
				CArchive_WriteNonTrivial(ar, (void*)pElements, writeChunk * 4U);
				toWrite -= writeChunk;
				pElements = (uint*)((byte*)pElements + writeChunk * 4U);
			}
			return;
		}
		uint toRead = (uint)nCount;
		while (toRead > 0U)
		{
			uint readChunk = (toRead >= 536870911U) ? 536870911U : toRead;
			uint byteCount = readChunk * 4U;
			// A short read throws an archive exception with code 3 instead of leaving part of the
			// buffer filled silently.
			if (CArchive_ReadNonTrivial(ar, (void*)pElements, byteCount) != byteCount)
			{
				AfxThrowArchiveException(3, 0);
				return;
			}
			toRead -= readChunk;
			pElements = (uint*)((byte*)pElements + byteCount);
		}
	}

	internal static unsafe CWinApp* AfxGetApp()
	{
		// The application pointer is read from the second 32-bit slot of the module state.
		return *(CWinApp**)((byte*)AfxGetModuleState() + 4);
	}

	internal static unsafe void* Allocate(uint nSize)
	{
		return @new(nSize);
	}

	internal static unsafe void AssertValid(CObject* A_0)
	{
	}

	internal static unsafe void DeleteRaw(void* p)
	{
		delete(p);
	}

	/// <summary>
	/// Writing stores the element count from offset 8 of the array. Reading first reads the count
	/// and resizes the array, so the element buffer at offset 4 is large enough before the raw
	/// elements are read into it.
	/// </summary>
	internal static unsafe void SerializeElements(CGisLayerArray* layers, CArchive* ar)
	{
		if ((*(int*)((byte*)ar + 24) & 1) == 0)
		{
			CArchive_WriteCount(ar, (uint)(*(int*)((byte*)layers + 8)));
		}
		else
		{
			uint count = CArchive_ReadCount(ar);
			CGisLayerArray_SetSize(layers, (int)count, -1);
		}
		SerializeElements(ar, *(CGisLayer***)((byte*)layers + 4), *(int*)((byte*)layers + 8));
	}

	/// <summary>
	/// Same chunked copy as the uint overload. The 4-byte pointer values of the layers are written
	/// or read as they are, with no per-object serialization.
	/// </summary>
	internal static unsafe void SerializeElements(CArchive* ar, CGisLayer** pElements, int nCount)
	{
		if (nCount != 0 && pElements == null)
		{
			AfxThrowInvalidArgException();
		}
		if ((*(int*)((byte*)ar + 24) & 1) == 0)
		{
			uint toWrite = (uint)nCount;
			while (toWrite > 0U)
			{
				uint writeChunk = (toWrite >= 536870911U) ? 536870911U : toWrite;
				CArchive_WriteNonTrivial(ar, (void*)pElements, writeChunk * 4U);
				toWrite -= writeChunk;
				pElements = (CGisLayer**)((byte*)pElements + writeChunk * 4U);
			}
			return;
		}
		uint toRead = (uint)nCount;
		while (toRead > 0U)
		{
			uint readChunk = (toRead >= 536870911U) ? 536870911U : toRead;
			uint byteCount = readChunk * 4U;
			if (CArchive_ReadNonTrivial(ar, (void*)pElements, byteCount) != byteCount)
			{
				AfxThrowArchiveException(3, 0);
				return;
			}
			toRead -= readChunk;
			pElements = (CGisLayer**)((byte*)pElements + byteCount);
		}
	}

	internal static unsafe void OnDraw(CWinFormsView* view, CDC* dc)
	{
	}

	/// <summary>
	/// The control holder sits 244 bytes into the site. An invalid-argument exception is thrown if
	/// either the holder's target or its control is null.
	/// </summary>
	internal static unsafe Control WrappedControl(CWinFormsControlSite* site)
	{
		ControlHolderRoot* ptr = (ControlHolderRoot*)((byte*)site + 244);
		Control control = GetControlHolder(ptr).m_pControl;
		if (GetControlHolderTarget(ptr) == null || control == null)
		{
			AfxThrowInvalidArgException();
		}
		return control;
	}

	internal static unsafe void PostNcDestroy(CWinFormsControlContainer* container)
	{
		CWnd_PostNcDestroy((CWnd*)container);
	}

	/// <summary>
	/// These accessors only do pointer arithmetic on the view address and dereference nothing; the
	/// data lies 312 bytes in, and the parent window lies 280 bytes before the view.
	/// </summary>
	internal static unsafe COfmData* GetData(CGisView* pGisView)
	{
		return (COfmData*)((byte*)pGisView + 312);
	}

	internal static unsafe CWnd* GetParentWnd(CGisView* pGisView)
	{
		return (CWnd*)((byte*)pGisView - 280);
	}

	/// <summary>
	/// Returns a fixed message value whatever view is passed.
	/// </summary>
	internal static unsafe uint GetDefRelaMsg(CGisView* pGisView)
	{
		return 23358U;
	}

	internal static unsafe void SetModified(CGisView* pGisView)
	{
	}

	internal static unsafe CRuntimeClass* GetBaseClass()
	{
		return CWinFormsView_GetThisClass();
	}

	/// <summary>
	/// Allocates 936 bytes and runs the CGisView constructor on them. If the constructor throws,
	/// flag stays false and the finally block frees the memory through DeleteRaw. A failed
	/// allocation returns null without running the constructor.
	/// </summary>
	internal static unsafe CObject* CreateObject()
	{
		CGisView* ptr = (CGisView*)@new(936U);
		bool flag = false;
		CGisView* result;
		try
		{
			if (ptr != null)
			{
				result = CGisView_CGisView(ptr);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&DeleteRaw), (void*)ptr);
			}
		}
		return (CObject*)result;
	}

	internal static unsafe CRuntimeClass* GetRuntimeClass()
	{
		return CGisView_GetThisClass();
	}

	internal static unsafe AFX_MSGMAP* GetMessageMap(CGisDoc* A_0)
	{
		return CGisDoc_GetThisMessageMap();
	}

	/// <summary>
	/// The base view is created first. The callbacks (920), the well layer (880) and the surveys
	/// layer (884) are then attached whatever the base result was, and that result is returned
	/// unchanged.
	/// </summary>
	internal static unsafe int OnCreate(CGisView* pGisView, tagCREATESTRUCTA* lpCreateStruct)
	{
		int result = CView_OnCreate((CView*)pGisView, lpCreateStruct);
		SetCallBacks((CallBacksRoot*)((byte*)pGisView + 920), new CGisCallBacks(pGisView));
		SetWellLayer((WellLayerRoot*)((byte*)pGisView + 880), new CWellLayer(pGisView));
		SetWellSurveysLayer((WellSurveysLayerRoot*)((byte*)pGisView + 884), new CWellSurveysLayer(pGisView));
		return result;
	}

	internal static unsafe AFX_MSGMAP* GetMessageMap(CGisView* pGisView)
	{
		return CGisView_GetThisMessageMap();
	}

	/// <summary>
	/// Builds a view model over this view's map, adds the default services, and shows the server
	/// view as a modal dialog with a title from GetMapServerTitle.
	/// </summary>
	internal static unsafe void OnMapServerView(CGisView* pGisView)
	{
		MapServerViewModel mapServerViewModel = new MapServerViewModel(GetMapObject((MapControlRoot*)((byte*)pGisView + 888)), (RelatedProperties)null);
		MapServerView mapServerView = new MapServerView(mapServerViewModel, new string(GetMapServerTitle()), (BitmapFrame)null);

		mapServerViewModel.AddDefaultServices();
		((MapUserControl)mapServerView).ShowDialog();
	}

	internal static unsafe bool OnSetFocus(CGisView* pGisView, CEventArgs* pEventArg)
	{
		ActivateMap(pGisView);
		return true;
	}

	/// <summary>
	/// Message-style overload that forwards with null event arguments and always reports 1.
	/// </summary>
	internal unsafe static int OnKillFocus(CGisView* pGisView, uint wParam, int lParam)
	{
		Module1.OnKillFocus(pGisView, null);
		return 1;
	}

	/// <summary>
	/// Byte 588 marks that the coordinate check has run, and byte 589 caches its result, so
	/// WarnGISLatLongsNotAssigned runs only once until OnWLDSChanged resets it. When the result is
	/// non-zero, the wells are reloaded and zoomed to, and the seismic lines and surveys are
	/// refreshed under a wait cursor.
	/// </summary>
	internal unsafe static bool OnKillFocus(CGisView* pGisView, CEventArgs* pEventArg)
	{
		if (*((byte*)pGisView + 588) == 0)
		{
			*(bool*)((byte*)pGisView + 589) = Module1.WarnGISLatLongsNotAssigned();
			*((byte*)pGisView + 588) = 1;
		}
		byte value = *((byte*)pGisView + 589);
		if (value != 0)
		{
			MapControlRoot* ptr = (MapControlRoot*)((byte*)pGisView + 888);
			((IMap)GetMap(ptr)).SetMousePointerWait();
			Module1.OnShowFilter(pGisView, true, null);
			Module1.LoadSeisLinesOfIntAndRez(pGisView);
			Module1.RefreshSurveys(pGisView);
			((IMap)GetMap(ptr)).UnSetMousePointerWait();
		}
		return true;
	}

	/// <summary>
	/// Does nothing unless the surveys record set at offset 896 exists. When adding, each of the
	/// two sets (normal at 896, faded at 900) is added only if it is non-empty, and its layer then
	/// has Select turned off. The saved visibility flag at 590 is then reapplied. When removing,
	/// Select is turned back on and a set is removed only if its layer is found.
	/// </summary>
	internal unsafe static void UpdateCompletions(CGisView* pGisView, bool bAdd)
	{
		RecordSetRoot* surveySetRoot = (RecordSetRoot*)((byte*)pGisView + 896);
		if (GetRecordSetObject(surveySetRoot) != null)
		{
			MapControlRoot* mapRoot = (MapControlRoot*)((byte*)pGisView + 888);
			if (bAdd)
			{
				bool flag2 = ((RecordSet)Module1.GetRecordSet(surveySetRoot)).Count > 0;
				if (flag2)
				{
					((IMapSets)GetMap(mapRoot)).AddSet(GetRecordSetObject(surveySetRoot));
					object layer = ((IMapLayers)GetMap(mapRoot)).GetLayer(CWellSurveysLayer.LayerName);
					bool flag3 = layer != null;
					if (flag3)
					{
						((IMapLayers)GetMap(mapRoot)).AllowExecuteOperation(OperationType.Select, layer, false);
					}
				}
				RecordSetRoot* fadedSetRoot = (RecordSetRoot*)((byte*)pGisView + 900);
				bool flag4 = ((RecordSet)Module1.GetRecordSet(fadedSetRoot)).Count > 0;
				if (flag4)
				{
					((IMapSets)GetMap(mapRoot)).AddSet(GetRecordSetObject(fadedSetRoot));
					object layer2 = ((IMapLayers)GetMap(mapRoot)).GetLayer(CWellSurveysLayer.FadedLayerName);
					bool flag5 = layer2 != null;
					if (flag5)
					{
						((IMapLayers)GetMap(mapRoot)).AllowExecuteOperation(OperationType.Select, layer2, false);
					}
				}
				Module1.SwitchSurveysVisibility(pGisView, *((byte*)pGisView + 590) != 0);
			}
			else
			{
				object layer3 = ((IMapLayers)GetMap(mapRoot)).GetLayer(CWellSurveysLayer.LayerName);
				bool flag6 = layer3 != null;
				if (flag6)
				{
					((IMapLayers)GetMap(mapRoot)).AllowExecuteOperation(OperationType.Select, layer3, true);
					((IMapSets)GetMap(mapRoot)).RemoveSet(GetRecordSetObject(surveySetRoot));
				}
				object layer4 = ((IMapLayers)GetMap(mapRoot)).GetLayer(CWellSurveysLayer.FadedLayerName);
				bool flag7 = layer4 != null;
				if (flag7)
				{
					((IMapLayers)GetMap(mapRoot)).AllowExecuteOperation(OperationType.Select, layer4, true);
					((IMapSets)GetMap(mapRoot)).RemoveSet(GetRecordSetObject((RecordSetRoot*)((byte*)pGisView + 900)));
				}
			}
		}
	}

	/// <summary>
	/// Drops any map selection while the handle dictionary at 924 holds entries, then clears the
	/// well selection.
	/// </summary>
	internal unsafe static bool OnLButtonUp(CGisView* pGisView, CEventArgs* pEventArg)
	{
		bool flag = Module1.GetDict2Handle((HandleDictionaryRoot*)((byte*)pGisView + 924)).Count > 0;
		if (flag)
		{
			((IMapAction)GetMap((MapControlRoot*)((byte*)pGisView + 888))).UnSelect();
		}
		Module1.ClearWellSelection(pGisView);
		return true;
	}

	/// <summary>
	/// Runs only when the cached coordinate check (589) passed; otherwise it warns and returns
	/// false. A clear byte 877 clears the current selection first. In database mode, the top
	/// wellbore is selected. Otherwise every item of the database is filtered with bUnselect false,
	/// so the selections add up instead of replacing one another.
	/// </summary>
	internal unsafe static bool OnLButtonDown(CGisView* pGisView, CEventArgs* pEventArg)
	{
		MapControlRoot* mapRoot = (MapControlRoot*)((byte*)pGisView + 888);
		if (*((byte*)pGisView + 589) != 0)
		{
			if (*((byte*)pGisView + 877) == 0)
			{
				bool flag3 = Module1.GetDict2Handle((HandleDictionaryRoot*)((byte*)pGisView + 924)).Count > 0;
				if (flag3)
				{
					((IMapAction)GetMap(mapRoot)).UnSelect();
				}
				Module1.ClearWellSelection(pGisView);
			}
			bool flag4 = Module1.GetEntityType(Module1.Entities()) == CEntities.eEntityType.eEntityDataBase;
			if (flag4)
			{
				bool flag5 = Module1.GetDatabase(Module1.Entities()) != null && *((byte*)pGisView + 876) == 0;
				if (flag5)
				{
					Module1.GetItemCount((CItemArray*)((byte*)Module1.GetDatabase(Module1.Entities()) + 12));
					((IMapAction)GetMap(mapRoot)).UnSelect();
					CWellboreItem* pWellboreItem = Module1.GetDatabaseTopItem(Module1.GetDatabase(Module1.Entities()));
					Module1.OnLButtonDown(pGisView, pWellboreItem);
				}
				return true;
			}
			bool flag6 = Module1.GetDatabase(Module1.Entities()) != null && *((byte*)pGisView + 876) == 0;
			if (flag6)
			{
				Module1.GetItemData((CItemArray*)((byte*)Module1.GetDatabase(Module1.Entities()) + 12), 0);
				int count = Module1.GetItemCount((CItemArray*)((byte*)Module1.GetDatabase(Module1.Entities()) + 12));
				((IMapAction)GetMap(mapRoot)).UnSelect();
				int index = 0;
				bool flag7 = 0 < count;
				if (flag7)
				{
					do
					{
						CCompletionItem** completion = Module1.GetItemData((CItemArray*)((byte*)Module1.GetDatabase(Module1.Entities()) + 12), index);
						Module1.OnFilter(pGisView, *completion, false);
						index++;
					}
					while (index < count);
				}
			}
			return true;
		}
		Module1.WarnGISLatLongsNotAssigned();
		return false;
	}

	/// <summary>
	/// Scans all completions of the well layer and selects each one whose wellbore matches; there
	/// is no break, so every completion of that wellbore is selected. The selection key is the
	/// completion's index as a string (index 3 gives FieldValue(IdField, "3")), so the wrapper's
	/// ids must follow the order of Completions(true). Select is enabled only for the duration of
	/// each selection.
	/// </summary>
	internal unsafe static void OnLButtonDown(CGisView* pGisView, CWellboreItem* pWellbore)
	{
		bool flag = pWellbore != null;
		if (flag)
		{
			bool flag2 = *((byte*)pGisView + 876) == 0;
			if (flag2)
			{
				MapControlRoot* ptr = (MapControlRoot*)((byte*)pGisView + 888);
				WellLayerRoot* wellRoot = (WellLayerRoot*)((byte*)pGisView + 880);
				((IMapLayers)GetMap(ptr)).AllowExecuteOperation(OperationType.EntityFind, ((IMapLayers)GetMap(ptr)).GetLayer(CWellLayer.LayerName), false);
				int num = Module1.GetItemCount((CItemArray*)Module1.GetWellLayer(wellRoot).Completions(true));
				int num2 = 0;
				bool flag3 = 0 < num;
				if (flag3)
				{
					do
					{
						bool flag4 = Module1.GetWellbore(*(CCompletionItem**)Module1.ElementAt((CItemArray*)Module1.GetWellLayer(wellRoot).Completions(true), num2)) == pWellbore;
						if (flag4)
						{
							Module1.GetWellLayer(wellRoot).EnableSelect = true;
							FieldValue fieldValue;
							string s = string.Format("{0}", num2);
							RecordSetWrapperRoot* ptr2 = (RecordSetWrapperRoot*)((byte*)pGisView + 892);
							fieldValue = new FieldValue(Module1.GetWrapper(ptr2).IdField, s);
							((IMapLayers)GetMap(ptr)).AllowExecuteOperation(OperationType.EntityFind, ((IMapLayers)GetMap(ptr)).GetLayer(CWellLayer.LayerName), true);
							((IMapAction)GetMap(ptr)).SelectByFieldValue((IFieldSelectableSet)Module1.GetWrapperObject(ptr2), fieldValue, true);
							((IMapLayers)GetMap(ptr)).AllowExecuteOperation(OperationType.EntityFind, ((IMapLayers)GetMap(ptr)).GetLayer(CWellLayer.LayerName), false);
							Module1.GetWellLayer(wellRoot).EnableSelect = false;
						}
						num2++;
					}
					while (num2 < num);
				}
			}
		}
	}

	/// <summary>
	/// Uses the same lazy coordinate check as OnKillFocus and also requires byte 876 to be clear.
	/// If the action carries a non-empty item array at offset 24, each item is selected without
	/// unselecting. Otherwise the database's top item is selected and replaces the current
	/// selection.
	/// </summary>
	internal unsafe static bool OnFilter(CGisView* pGisView, CEventArgs* pEventArg)
	{
		if (*((byte*)pGisView + 588) == 0)
		{
			*(bool*)((byte*)pGisView + 589) = Module1.WarnGISLatLongsNotAssigned();
			*((byte*)pGisView + 588) = 1;
		}
		bool flag3 = *((byte*)pGisView + 589) != 0 && *((byte*)pGisView + 876) == 0;
		if (flag3)
		{
			((IMapAction)GetMap((MapControlRoot*)((byte*)pGisView + 888))).UnSelect();
			bool flag4 = Module1.GetDatabase(Module1.Entities()) != null;
			if (flag4)
			{
				CFilterAction* action = (CFilterAction*)Module1.GetAction(pEventArg);
				if (action != null && Module1.GetItemCount(*(CItemArray**)((byte*)action + 24)) > 0)
				{
					int num = Module1.GetItemCount(*(CItemArray**)((byte*)action + 24));
					int num2 = 0;
					bool flag7 = 0 < num;
					if (flag7)
					{
						do
						{
							CCompletionItem* pCompletion = *(CCompletionItem**)Module1.GetCompletionAt(*(CItemArray**)((byte*)action + 24), num2);
							Module1.OnFilter(pGisView, pCompletion, false);
							num2++;
						}
						while (num2 < num);
					}
				}
				else
				{
					CCompletionItem* topItem = Module1.GetTopItem(Module1.GetDatabase(Module1.Entities()));
					Module1.OnFilter(pGisView, topItem, true);
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Requires a completion, a clear byte 876 and a non-null wrapper set. EntityFind is switched
	/// on around the optional UnSelect and around the selection itself, then switched off again.
	/// Unlike the wellbore overload, the scan stops at the first matching index.
	/// </summary>
	internal unsafe static void OnFilter(CGisView* pGisView, CCompletionItem* pCompletion, bool bUnselect)
	{
		bool flag = true;
		WellLayerRoot* wellRoot = (WellLayerRoot*)((byte*)pGisView + 880);
		if (pCompletion != null && *((byte*)pGisView + 876) == 0 && null != (object)Module1.GetWellLayer(wellRoot).wrapperSet)
		{
			MapControlRoot* ptr = (MapControlRoot*)((byte*)pGisView + 888);
			((IMapLayers)GetMap(ptr)).AllowExecuteOperation(OperationType.EntityFind, ((IMapLayers)GetMap(ptr)).GetLayer(CWellLayer.LayerName), true);
			bool flag2 = bUnselect == flag;
			if (flag2)
			{
				((IMapAction)GetMap(ptr)).UnSelect();
			}
			((IMapLayers)GetMap(ptr)).AllowExecuteOperation(OperationType.EntityFind, ((IMapLayers)GetMap(ptr)).GetLayer(CWellLayer.LayerName), false);
			int num = 0;
			int num2 = Module1.GetItemCount((CItemArray*)Module1.GetWellLayer(wellRoot).Completions(true));
			bool flag3 = 0 < num2;
			if (flag3)
			{
				do
				{
					bool flag4 = pCompletion == *(CCompletionItem**)Module1.ElementAt((CItemArray*)Module1.GetWellLayer(wellRoot).Completions(true), num);
					if (flag4)
					{
						Module1.GetWellLayer(wellRoot).EnableSelect = true;
						FieldValue fieldValue;
						string s = string.Format("{0}", num);
						fieldValue = new FieldValue(Module1.GetWellLayer(wellRoot).wrapperSet.IdField, s);
						((IMapLayers)GetMap(ptr)).AllowExecuteOperation(OperationType.EntityFind, ((IMapLayers)GetMap(ptr)).GetLayer(CWellLayer.LayerName), true);
						((IMapAction)GetMap(ptr)).SelectByFieldValue((IFieldSelectableSet)Module1.GetWellLayer(wellRoot).wrapperSet, fieldValue, true);
						((IMapLayers)GetMap(ptr)).AllowExecuteOperation(OperationType.EntityFind, ((IMapLayers)GetMap(ptr)).GetLayer(CWellLayer.LayerName), false);
						Module1.GetWellLayer(wellRoot).EnableSelect = false;
						break;
					}
					num++;
				}
				while (num < num2);
			}
		}
	}

	/// <summary>
	/// Reloads the wells but keeps the map's current extent instead of zooming to them, then
	/// refreshes the surveys.
	/// </summary>
	internal unsafe static bool OnShowFilter(CGisView* pGisView, CEventArgs* pEventArg)
	{
		IMap map = Module1.GetMapObject((MapControlRoot*)((byte*)pGisView + 888));
		Module1.OnShowFilter(pGisView, false, map.CurrentExtent);
		Module1.RefreshSurveys(pGisView);
		return true;
	}

	internal unsafe static bool SizeUnitUpdateUI(CGisView* pGisView, CEventArgs* pEventArg)
	{
		Module1.SizeUnitUpdateUI(pGisView);
		return true;
	}

	/// <summary>
	/// Unit mode 0 maps to metric and 1 maps to English. Any other value leaves the display unit
	/// unchanged.
	/// </summary>
	internal unsafe static void SizeUnitUpdateUI(CGisView* pGisView)
	{
		MapControlRoot* ptr = (MapControlRoot*)((byte*)pGisView + 888);
		bool flag = Module1.GetUnitMode() == 0;
		if (flag)
		{
			IMap map = (IMap)GetMap(ptr);
			map.DisplayUnit = Unit.Metric;
		}
		else
		{
			bool flag2 = Module1.GetUnitMode() == 1;
			if (flag2)
			{
				IMap map2 = (IMap)GetMap(ptr);
				map2.DisplayUnit = Unit.English;
			}
		}
	}

	/// <summary>
	/// A null action, or one whose first byte is non-zero, triggers a full well reload zoomed to
	/// the wells. Survey coordinates, seismic lines and surveys are corrected or refreshed in every
	/// case, and the well set is then selected.
	/// </summary>
	internal unsafe static bool OnDeviationChanged(CGisView* pGisView, CEventArgs* pEventArg)
	{
		CDeviationChangeAction* ptr = (CDeviationChangeAction*)Module1.GetAction(pEventArg);
		bool flag = ptr == null || *(byte*)ptr != 0;
		if (flag)
		{
			Module1.OnShowFilter(pGisView, true, null);
		}
		Module1.WarnAndCorrectSurveyCoordinates();
		Module1.LoadSeisLinesOfIntAndRez(pGisView);
		Module1.RefreshSurveys(pGisView);
		IMapSets mapSets = (IMapSets)GetMap((MapControlRoot*)((byte*)pGisView + 888));
		mapSets.SelectSet(CWellLayer.LayerName);
		return true;
	}

	/// <summary>
	/// Clears the cached check and runs it again at once. On failure the well set is removed from
	/// the map. On success OnKillFocus runs, and because 588/589 are now set it performs the full
	/// reload.
	/// </summary>
	internal unsafe static bool OnWLDSChanged(CGisView* pGisView, CEventArgs* pEventArg)
	{
		*((byte*)pGisView + 589) = 0;
		*((byte*)pGisView + 588) = 0;
		byte flag = (byte)(Module1.WarnGISLatLongsNotAssigned() ? 1 : 0);
		*((byte*)pGisView + 589) = flag;
		*((byte*)pGisView + 588) = 1;
		bool flag2 = flag == 0;
		if (flag2)
		{
			IMapSets mapSets = (IMapSets)GetMap((MapControlRoot*)((byte*)pGisView + 888));
			mapSets.RemoveSet(CWellLayer.LayerName);
		}
		else
		{
			Module1.OnKillFocus(pGisView, null);
		}
		return true;
	}

	/// <summary>
	/// The base activation always runs. On activation only, the status bar is cleared and the view
	/// target embedded 280 bytes into the view is notified.
	/// </summary>
	internal unsafe static void UpdateUI(CGisView* pGisView, int bActivate, CView* pActivateView, CView* pDeactiveView)
	{
		Module1.CWinFormsView_OnActivateView((CWinFormsView*)pGisView, bActivate, pActivateView, pDeactiveView);
		bool flag = bActivate != 0;
		if (flag)
		{
			Module1.ClearStatusBarText();
			Module1.LcpViewTarget_OnActivateView((COfmViewTarget*)((byte*)pGisView + 280));
		}
	}

	/// <summary>
	/// Skipped while OnShowFilter holds the busy flag at 856. In the cross-section cases, the well
	/// limit is recomputed into offset 688 and the renderers are reapplied. The view state is
	/// updated in every case.
	/// </summary>
	internal unsafe static void OnMapSettingsChanged(CGisView* pGisView, object sender, EventArgs e)
	{
		bool flag = *((byte*)pGisView + 856) == 0;
		if (flag)
		{
			CallBacksRoot* callBacks = (CallBacksRoot*)((byte*)pGisView + 920);
			bool flag2 = (*(short*)((byte*)Module1.GetMapControl() + 84) == 0 && Module1.GetCallBacks(callBacks).m_eAction == OperationType.CrossSection) || Module1.GetCallBacks(callBacks).m_eAction == OperationType.CrossSection2;
			if (flag2)
			{
				*(int*)((byte*)pGisView + 688) = Module1.ComputeWellLimit(pGisView);
				Module1.RefreshWellRenderers(pGisView);
			}
		}
		Module1.UpdateViewState(pGisView);
	}

	internal unsafe static void SetMapSurvey(CGisView* pGisView, object sender, EventArgs e)
	{
	}

	/// <summary>
	/// Each of these Show* helpers only asks the callbacks object to perform a single operation
	/// type.
	/// </summary>
	internal unsafe static void ShowMapActionCircle(CGisView* pGisView)
	{
		Module1.GetCallBacks((CallBacksRoot*)((byte*)pGisView + 920)).PerformAction(OperationType.WellCombineEnd);
	}

	internal unsafe static void ShowMapSelectArt(CGisView* pGisView)
	{
		Module1.GetCallBacks((CallBacksRoot*)((byte*)pGisView + 920)).PerformAction(OperationType.WellChecker);
	}

	/// <summary>
	/// Passes the 32-bit value at offset 32 of the view, together with 1, to MapDeviationMenu.
	/// </summary>
	internal unsafe static void ShowContextMenu(CGisView* pGisView)
	{
		Module1.MapDeviationMenu(*(int*)((byte*)pGisView + 32), 1);
	}

	internal unsafe static void ShowHideWellNames(CGisView* pGisView)
	{
		// Toggles byte 680 between 0 and 1 and then asks the well layer to redraw its names.
		byte value = (byte)((*((byte*)pGisView + 680) == 0) ? 1 : 0);
		*((byte*)pGisView + 680) = value;
		Module1.GetWellLayer((WellLayerRoot*)((byte*)pGisView + 880)).ShowHideWellnames();
	}

	internal unsafe static void RefreshWellRenderers(CGisView* pGisView)
	{
		MapControlRoot* ptr = (MapControlRoot*)((byte*)pGisView + 888);
		IMap map = (IMap)GetMap(ptr);
		map.SetMousePointerWait();
		Module1.PrintStatusBar(Module1.GetUpdatingStatusText());
		WellLayerRoot* wellRoot = (WellLayerRoot*)((byte*)pGisView + 880);
		// Assigning the symbol renderer back to itself makes the property setter run again with
		// the same value. The label renderer is replaced with the layer's own renderer.
		Module1.GetWellLayer(wellRoot).wrapperSet.SymbolRenderer = Module1.GetWellLayer(wellRoot).wrapperSet.SymbolRenderer;
		Module1.GetWellLayer(wellRoot).wrapperSet.LabelRenderer = (object)Module1.GetWellLayer(wellRoot).m_LabelRenderer;
		((IMap)GetMap(ptr)).UnSetMousePointerWait();
		Module1.PrintStatusBar(Module1.GetIdleStatusText());
	}

	internal unsafe static void ShowActionCircle(CGisView* pGisView)
	{
		Module1.GetCallBacks((CallBacksRoot*)((byte*)pGisView + 920)).PerformAction(OperationType.FilterSurveys);
	}

	/// <summary>
	/// The well selection and map graphics are cleared on every call, even when the coordinate
	/// check fails and only a message box is shown. Byte 856 is set for the length of the rebuild,
	/// and OnMapSettingsChanged ignores events while it is set.
	/// </summary>
	internal unsafe static void OnShowFilter(CGisView* pGisView, bool bZoomToWell, IExtent currentExtent)
	{
		object obj = null;
		Module1.ClearWellSelection(pGisView);
		MapControlRoot* ptr = (MapControlRoot*)((byte*)pGisView + 888);
		((IMapGraphics)Module1.GetMapObject(ptr)).Clear();
		if (*((byte*)pGisView + 588) == 0)
		{
			*(bool*)((byte*)pGisView + 589) = Module1.WarnGISLatLongsNotAssigned();
			*((byte*)pGisView + 588) = 1;
		}
		bool flag3 = *((byte*)pGisView + 589) != 0;
		if (flag3)
		{
			try
			{
				WellLayerRoot* wellRoot = (WellLayerRoot*)((byte*)pGisView + 880);
				RecordSetWrapperRoot* wrapperRoot = (RecordSetWrapperRoot*)((byte*)pGisView + 892);
				((IMap)GetMap(ptr)).SetMousePointerWait();
				Module1.PrintStatusBar(Module1.ResourceString(23316U));
				// The old layer's events are unhooked before it is replaced, so only the new
				// CWellLayer keeps responding.
				Module1.GetWellLayer(wellRoot).FinalEventUnhook();
				Module1.SetWellLayer(wellRoot, new CWellLayer(pGisView));
				*((byte*)pGisView + 856) = 1;
				int iFiltered = Module1.ComputeWellLimit(pGisView);
				*(int*)((byte*)pGisView + 688) = iFiltered;
				obj = ((IMapLayers)GetMap(ptr)).GetLayer(CWellLayer.LayerName);
				bool flag4 = obj != null;
				if (flag4)
				{
					((IMapLayers)GetMap(ptr)).AllowExecuteOperation(OperationType.Select, obj, true);
				}
				((IMapSets)GetMap(ptr)).RemoveSet(Module1.GetWrapperObject(wrapperRoot));
				Module1.SetRecordSetWrapper(wrapperRoot, Module1.GetWellLayer(wellRoot).wrapperSet);
				Module1.GetWellLayer(wellRoot).m_bFirstWellWithBadCoordinates = true;
				// Resetting the flag before AddOfmWells makes the first well with bad coordinates
				// during this load be treated as the first again.
				Module1.GetWellLayer(wellRoot).AddOfmWells();
				((IMapSets)GetMap(ptr)).AddSet(Module1.GetWrapperObject(wrapperRoot));
				obj = ((IMapLayers)GetMap(ptr)).GetLayer(CWellLayer.LayerName);
				bool flag5 = obj != null;
				if (flag5)
				{
					((IMapLayers)GetMap(ptr)).AllowExecuteOperation(OperationType.Select, obj, false);
				}
				*((byte*)pGisView + 856) = 0;
				Module1.PrintStatusBar(Module1.GetIdleStatusText());
				((IMap)GetMap(ptr)).UnSetMousePointerWait();
				((IMapSets)GetMap(ptr)).SelectSet(CWellLayer.LayerName);
				((IMapLayers)GetMap(ptr)).AllowExecuteOperation(OperationType.EntityFind, ((IMapLayers)GetMap(ptr)).GetLayer(CWellLayer.LayerName), true);
				CallBacksRoot* ptr3 = (CallBacksRoot*)((byte*)pGisView + 920);
				Module1.GetCallBacks(ptr3).AddContextMenu();
				bool flag7 = bZoomToWell;
				// bZoomToWell zooms to the whole new well set; otherwise the map returns to the
				// extent passed in.
				if (flag7)
				{
					((IMapAction)GetMap(ptr)).ZoomToSet(Module1.GetWrapperObject(wrapperRoot));
				}
				else
				{
					((IMapAction)GetMap(ptr)).ZoomToExtent(currentExtent);
				}
				Module1.CWnd_SendMessage((CWnd*)pGisView, 15U, 0U, 0);
				Module1.GetCallBacks(ptr3).DrawLegend();
				Module1.OnViewExtent(pGisView);
			}
			catch (Exception ex)
			{
				// Errors are only traced. The busy flag, status text and cursor are restored, and
				// the exception is not passed to the caller.
				string message = ex.Message;
				Trace.WriteLine(message);
				*((byte*)pGisView + 856) = 0;
				Module1.PrintStatusBar(Module1.GetIdleStatusText());
				((IMap)GetMap(ptr)).UnSetMousePointerWait();
			}
		}
		else
		{
			Module1.AfxMessageBox(Module1.GetNoCoordinatesText(), 0U, 0U);
		}
	}

	/// <summary>
	/// Returns the short at offset 106 of the map control when the short at offset 100 is non-zero
	/// and the value is not negative; otherwise it returns 1,000,000. For example, a flag of 1 with
	/// 250 gives 250, a flag of 1 with -1 gives 1,000,000, and a flag of 0 gives 1,000,000.
	/// </summary>
	internal unsafe static int CountFiltered(CGisView* pGisView)
	{
		int num = *(short*)((byte*)Module1.GetMapControlPtr() + 106);
		int value = (*(short*)((byte*)Module1.GetMapControlPtr() + 100) != 0 && num >= 0) ? num : 1000000;

		return value;
	}

	/// <summary>
	/// The flag saved at 590 is the one UpdateCompletions reapplies after adding survey sets. Layer
	/// visibility changes only if the surveys layer exists, showing also calls ShowPopup with null
	/// arguments, and the input value is returned unchanged.
	/// </summary>
	internal unsafe static bool SwitchSurveysVisibility(CGisView* pGisView, bool bShown)
	{
		*(bool*)((byte*)pGisView + 590) = bShown;
		MapControlRoot* ptr = (MapControlRoot*)((byte*)pGisView + 888);
		IMapLayers mapLayers = (IMapLayers)GetMap(ptr);
		object layer = mapLayers.GetLayer(CWellSurveysLayer.LayerName);
		bool flag = layer != null;
		if (flag)
		{
			byte b = (byte)((bShown) ? 1 : 0);
			mapLayers = (IMapLayers)GetMap(ptr);
			mapLayers.SetLayerVisibility(layer, b != 0);
		}
		bool flag2 = bShown;
		if (flag2)
		{
			IMapAction mapAction = (IMapAction)GetMap(ptr);
			mapAction.ShowPopup((PointFeature)null, (RelatedProperties)null);
		}
		return bShown;
	}
}
