/*
 * Handles commands, printing, a timer and teardown for a GIS view that arrives as a raw CGisView
 * pointer, reaching each managed collaborator through a fixed slot in the view's memory. Each slot
 * stores a GCHandle value as a 32-bit int. The typed helpers at the end do four jobs: allocate a
 * handle with a null target, set its target, read it back with a cast, and free it and zero the
 * slot. So a slot must be allocated before it is set or read, and it no longer refers to a handle
 * once freed. Most handlers fetch the callbacks object from slot 230 through ahv and forward to
 * it, while map operations use slot 222. Byte flags at offsets 772, 773 and 774 are flipped by
 * toggle handlers, and 773 also drives the overview map in ahj.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.VisualC.MFC;
using Velroren.Production.Gis;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Renderer;
using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Symbol;

internal partial class Module1
{
	/// <summary>
	/// Rebuilds the well layer's legend reverse filter only when both legend checks pass. The input
	/// flag is returned unchanged, so the caller gets back what it passed whether or not the filter
	/// was touched.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool afa(CGisView* e, [MarshalAs(UnmanagedType.U1)] bool bShown)
	{
		CGisView* ptr = (CGisView*)((byte*)e + (nint)230 * (nint)4);
		if (ahv((cp*)ptr).m_bLegendCreated && yz((an*)((byte*)e + (nint)220 * (nint)4)).m_Legend != null)
		{
			// Clearing first leaves the filter holding only the single well-layer entry added
			// below after each call.
			ahv((cp*)ptr).mapTocModel.LegendReverseFilter.Clear();
			List<string> legendItemsFilter = ahv((cp*)ptr).GetLegendItemsFilter(bShown);
			ahv((cp*)ptr).mapTocModel.LegendReverseFilter.Add(CWellLayer.LayerName, legendItemsFilter);
		}
		return bShown;
	}

	/// <summary>
	/// Builds two ShapeRecordSet values from the survey layer in slot 221. The false variant goes
	/// to slot 224, and the true variant goes to slot 225 only when the first came back non-null.
	/// The adu calls with false and then true bracket this work.
	/// </summary>
	internal unsafe static void afb(CGisView* e)
	{
		adu(e, false);
		CGisView* ptr2;
		CGisView* ptr = (CGisView*)((byte*)e + (nint)221 * (nint)4);
		ptr2 = (CGisView*)((byte*)e + (nint)224 * (nint)4);
		aim((cu*)ptr2, aix((cw*)ptr).Create(false));
		if (ail((cu*)ptr2) != null)
		{
			aim((cu*)((byte*)e + (nint)225 * (nint)4), aix((cw*)ptr).Create(true));
		}
		adu(e, true);
	}

	/// <summary>
	/// The key arguments are ignored, and the view is only passed on to aur as a CWnd.
	/// </summary>
	internal unsafe static void afd(CGisView* e, uint nChar, uint nRepCnt, uint nFlags)
	{
		aur((CWnd*)e);
	}

	/// <summary>
	/// Zooms the map in slot 222 to the WrapperSet held in slot 223.
	/// </summary>
	internal unsafe static void afe(CGisView* e)
	{
		((IMapAction)yx((am*)((byte*)e + (nint)222 * (nint)4))).ZoomToSet(aiq((cv*)((byte*)e + (nint)223 * (nint)4)));
	}

	/// <summary>
	/// afg through afp differ only in the OperationType code they pass to the callbacks object in
	/// slot 230.
	/// </summary>
	internal unsafe static void afg(CGisView* e)
	{
		ahv((cp*)((byte*)e + (nint)230 * (nint)4)).PerformAction((OperationType)14);
	}

	internal unsafe static void afi(CGisView* e)
	{
		ahv((cp*)((byte*)e + (nint)230 * (nint)4)).PerformAction((OperationType)6);
	}

	internal unsafe static void afk(CGisView* e)
	{
		ahv((cp*)((byte*)e + (nint)230 * (nint)4)).PerformAction((OperationType)5);
	}

	internal unsafe static void afm(CGisView* e)
	{
		ahv((cp*)((byte*)e + (nint)230 * (nint)4)).PerformAction((OperationType)0);
	}

	internal unsafe static void afo(CGisView* e)
	{
		ahv((cp*)((byte*)e + (nint)230 * (nint)4)).PerformAction((OperationType)25);
	}

	internal unsafe static void afp(CGisView* e)
	{
		ahv((cp*)((byte*)e + (nint)230 * (nint)4)).PerformAction((OperationType)24);
	}

	/// <summary>
	/// Flips the byte at offset 774 (0 becomes 1, any non-zero value becomes 0), then redraws the
	/// legend so it reflects the new state.
	/// </summary>
	internal unsafe static void afs(CGisView* e)
	{
		*((byte*)e + 774) = (byte)((*((byte*)e + 774) == 0) ? 1 : 0);
		ahv((cp*)((byte*)e + (nint)230 * (nint)4)).DrawLegend();
	}

	/// <summary>
	/// Flips the byte at offset 772. The popup is called with a null feature and null properties
	/// only when the flip leaves the byte at 0, so switching it on does nothing more here.
	/// </summary>
	internal unsafe static void afu(CGisView* e)
	{
		*((byte*)e + 772) = (byte)((*((byte*)e + 772) == 0) ? 1 : 0);
		if (*((byte*)e + 772) == 0)
		{
			((IMapAction)yx((am*)((byte*)e + (nint)222 * (nint)4))).ShowPopup((PointFeature)null, (RelatedProperties)null);
		}
	}

	/// <summary>
	/// Clears map graphics, then the status bar, then redraws the legend.
	/// </summary>
	internal unsafe static void afw(CGisView* e)
	{
		((IMapGraphics)yy((am*)((byte*)e + (nint)222 * (nint)4))).Clear();
		ClearStatusBar();
		ahv((cp*)((byte*)e + (nint)230 * (nint)4)).DrawLegend();
	}

	/// <summary>
	/// Pushes the count from aey into the map as the global SHAPEFILE_CLUSTER_COUNT and into each
	/// spatial file set. Sets that already use a ClusterRenderer only get the new MinCount. Other
	/// sets of ShapeType 1 whose renderer holds a PointSymbol are switched to a new
	/// ClusterRenderer.
	/// </summary>
	internal unsafe static void afy(CGisView* e)
	{
		WellSymbolMenu(*(int*)((byte*)e + (nint)8 * (nint)4));
		ClusterRenderer clusterRenderer = default(ClusterRenderer);
		PointSymbol pointSymbol = default(PointSymbol);
		CGisView* ptr = (CGisView*)((byte*)e + (nint)222 * (nint)4);
		((IMap)yy((am*)ptr)).SetGlobal("SHAPEFILE_CLUSTER_COUNT", (object)aey(e));
		foreach (string item in (IEnumerable<string>)((IMapLayers)yx((am*)ptr)).GetLayerNames())
		{
			object obj = ((IMapSets)yx((am*)ptr)).GetSet(item);
			// The exact-type test skips subclasses of SpatialFileSet as well as other set types.
			if (obj != null && obj.GetType() == typeof(SpatialFileSet))
			{
				SpatialFileSet spatialFileSet2 = (SpatialFileSet)obj;
				if (((object)spatialFileSet2.SymbolRenderer).GetType() == typeof(ClusterRenderer))
				{
					ClusterRenderer clusterRenderer2 = (ClusterRenderer)(object)spatialFileSet2.SymbolRenderer;
					if (clusterRenderer2 != null)
					{
						clusterRenderer2.MinCount = aey(e);
						// The renderer is assigned back to the set after MinCount changes.
						spatialFileSet2.SymbolRenderer = clusterRenderer2;
					}
				}
				else if (spatialFileSet2.ShapeType == (ShapeType)1)
				{
					// The cluster symbol is size 24, beige and 50 transparent. Its size also
					// becomes Minsize below, giving clusters a range of 24 to 64.
					pointSymbol = new PointSymbol();
					pointSymbol.Type = (PointSymbolType)0;
					pointSymbol.Size = 24;
					System.Drawing.Color beige = System.Drawing.Color.Beige;
					pointSymbol.Color = beige;
					pointSymbol.Transparency = 50.0;
					clusterRenderer = new ClusterRenderer();
					// This is a direct cast, so a renderer that is not a BasicRenderer throws here
					// instead of being skipped.
					BasicRenderer val = (BasicRenderer)(object)spatialFileSet2.SymbolRenderer;
					if (((object)val.Symbol).GetType() == typeof(PointSymbol))
					{
						// The layer's existing point symbol is kept as DefaultSymbol. The renderer
						// is replaced only when that symbol is exactly a PointSymbol; otherwise
						// the new objects are discarded.
						clusterRenderer.DefaultSymbol = (ISymbol)(PointSymbol)(object)val.Symbol;
						clusterRenderer.Symbol = (ISymbol)pointSymbol;
						clusterRenderer.Minsize = pointSymbol.Size;
						clusterRenderer.Maxsize = 64;
						clusterRenderer.Label = true;
						clusterRenderer.MinCount = aey(e);
						spatialFileSet2.SymbolRenderer = clusterRenderer;
					}
				}
			}
		}
	}

	/// <summary>
	/// Flips the byte at offset 773 and applies the result to the overview map through ahj.
	/// </summary>
	internal unsafe static void aga(CGisView* e)
	{
		*((byte*)e + 773) = (byte)((*((byte*)e + 773) == 0) ? 1 : 0);
		ahj(e);
	}

	/// <summary>
	/// Stores GetDeviceCaps(..., 4) divided by 10 in the double at slot 216 before calling auq. The
	/// division is integer, so a device value of 297 becomes 29 and is stored as 29.0.
	/// </summary>
	internal unsafe static void agc(CGisView* e, CDC* pDC, CPrintInfo* pInfo)
	{
		*(double*)((byte*)e + (nint)216 * (nint)4) = GetDeviceCaps(*(int*)((byte*)pDC + (nint)2 * (nint)4), 4) / 10;
		auq((CView*)e, pDC, pInfo);
	}

	/// <summary>
	/// Stores the same value as agc, then calls aum instead of auq.
	/// </summary>
	internal unsafe static void age(CGisView* e, CDC* pDC, CPrintInfo* pInfo)
	{
		*(double*)((byte*)e + (nint)216 * (nint)4) = GetDeviceCaps(*(int*)((byte*)pDC + (nint)2 * (nint)4), 4) / 10;
		aum((CView*)e, pDC, pInfo);
	}

	/// <summary>
	/// Reads an XML file and returns it re-serialized as a string. With XmlResolver set to null,
	/// Load fetches no external DTDs or entities.
	/// </summary>
	internal unsafe static string agh(CGisView* e, string strFile)
	{
		System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
		xmlDocument.XmlResolver = null;
		// Only XmlException is swallowed, so malformed content yields whatever Load left in the
		// document. Other errors, such as a missing file, still propagate to the caller.
		try
		{
			xmlDocument.Load(strFile);
		}
		catch (System.Xml.XmlException)
		{
		}
		System.IO.StringWriter stringWriter = new System.IO.StringWriter();
		System.Xml.XmlTextWriter w = new System.Xml.XmlTextWriter(stringWriter);
		xmlDocument.WriteTo(w);
		return stringWriter.ToString();
	}

	/// <summary>
	/// Starts timer id 10 with a 100 ms interval on the window handle stored at offset 8*4. The
	/// returned value is kept in slot 206 so agj can kill it.
	/// </summary>
	internal unsafe static void agi(CGisView* e)
	{
		*(int*)((byte*)e + (nint)206 * (nint)4) = (int)SetTimer(*(int*)((byte*)e + (nint)8 * (nint)4), 10u, 100u, 0);
	}

	/// <summary>
	/// Timer 10 acts as one-shot: it is killed and its slot zeroed before agk runs, so a later tick
	/// finds 0 and does not kill it again. Every event, including other ids, is then passed to aur.
	/// </summary>
	internal unsafe static void agj(CGisView* e, uint nIDEvent)
	{
		if (nIDEvent == 10)
		{
			uint num = (uint)(*(int*)((byte*)e + (nint)206 * (nint)4));
			if (num != 0)
			{
				KillTimer(*(int*)((byte*)e + (nint)8 * (nint)4), num);
				*(int*)((byte*)e + (nint)206 * (nint)4) = 0;
			}
			agk(e);
		}
		aur((CWnd*)e);
	}

	/// <summary>
	/// Events are unhooked from the callbacks object first, then agt and auc run in that order.
	/// </summary>
	internal unsafe static void agq(CGisView* e)
	{
		ahv((cp*)((byte*)e + (nint)230 * (nint)4)).UnhookFromEvents();
		agt(e);
		auc((CView*)e);
	}

	internal unsafe static void agv(CGisView* e)
	{
		ahv((cp*)((byte*)e + (nint)230 * (nint)4)).EditLayers();
	}

	/// <summary>
	/// Fills completions from the keys of the IntPtr dictionary in slot 231, after clearing it with
	/// atu. In Completion mode each key item is added, and flag records whether any key's owning
	/// collection has more than one item. In Perforation mode every item of that collection is
	/// added instead. With an empty dictionary the list stays empty and true is returned.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool aha(CGisView* e, CCompletionItems* completions, [MarshalAs(UnmanagedType.U1)] bool bWellboresOnly)
	{
		atu((cg*)completions);
		bool result = true;
		bool flag = false;
		if (yw((al*)((byte*)e + (nint)231 * (nint)4)).Count > 0)
		{
			foreach (IntPtr key in yw((al*)((byte*)e + (nint)231 * (nint)4)).Keys)
			{
				CCompletionItem* ptr = (CCompletionItem*)key.ToPointer();
				if (asc(Entities()) == CEntities.eEntityType.Completion)
				{
					aru((cg*)completions, ptr);
					if (!flag && arx((cg*)asb(asa(ptr))) > 1)
					{
						flag = true;
					}
				}
				else if (asc(Entities()) == CEntities.eEntityType.Perforation)
				{
					CCompletionItems* ptr2 = asb(asa(ptr));
					for (int i = 0; i < arx((cg*)ptr2); i++)
					{
						CCompletionItem** ptr3 = arv((cg*)ptr2, i);
						aru((cg*)completions, (CCompletionItem*)(*ptr3));
					}
				}
			}
		}
		// The selection dialog runs only when wellbores are not requested alone and flag was set
		// in Completion mode. The result is then true only when SelectCompletions returns 1. For
		// example, collections of sizes 1 and 3 open the dialog, while sizes 1 and 1 skip it.
		if (!bWellboresOnly && flag)
		{
			result = SelectCompletions(ako(), (eCompletionSelectMode)1, completions, 0) == 1;
		}
		return result;
	}

	/// <summary>
	/// Calls att with the range 0 to mf - 1, then ahh, and returns 0 as the message result.
	/// </summary>
	internal unsafe static int ahf(CGisView* e, uint wParam, int lParam)
	{
		att(acu(), 0, mf - 1);
		ahh(e);
		return 0;
	}

	/// <summary>
	/// Prints the map from slot 222 through the callbacks object in slot 230.
	/// </summary>
	internal unsafe static void ahi(CGisView* e)
	{
		IMapAction map = yy((am*)((byte*)e + (nint)222 * (nint)4));
		ahv((cp*)((byte*)e + (nint)230 * (nint)4)).Print(map);
	}

	/// <summary>
	/// Makes the overview map visible exactly when byte 773 is non-zero. When it is visible and the
	/// path string in slot 228 is neither null nor empty, that background is loaded.
	/// </summary>
	internal unsafe static void ahj(CGisView* e)
	{
		CGisView* ptr;
		byte b = *((byte*)e + 773);
		CGisView* ptr2 = (CGisView*)((byte*)e + (nint)222 * (nint)4);
		((IOverviewMap)yy((am*)ptr2)).Visible = b != 0;
		if (*((byte*)e + 773) != 0)
		{
			ptr = (CGisView*)((byte*)e + (nint)228 * (nint)4);
			if (!string.IsNullOrEmpty(aie((cr*)ptr)))
			{
				((IOverviewMapBackground)yy((am*)ptr2)).Load(aie((cr*)ptr));
			}
		}
	}

	/// <summary>
	/// Reads the slot's int back into a GCHandle and casts its target to the map control wrapper. A
	/// slot holding another type makes the cast throw.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static Velroren.Production.Gis.ArcGisWpf.Toolkit.Forms.MapControlArcGisWpfWrapper ahl(cn* e)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (Velroren.Production.Gis.ArcGisWpf.Toolkit.Forms.MapControlArcGisWpfWrapper)gCHandle.Target;
	}

	/// <summary>
	/// Frees the handle and sets the slot to 0, so later reads or sets through this slot no longer
	/// reach the old target.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void ahm(cn* e)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)e = 0;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void ahn(co* e)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)e = 0;
	}

	/// <summary>
	/// Allocates a normal GCHandle with a null target and stores its value as a 32-bit int. The
	/// matching setter fills in the target later.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static co* aho(co* e)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc((object)null);
		*(int*)e = intPtr.ToInt32();
		return e;
	}

	/// <summary>
	/// Replaces the target of the handle already in the slot, leaving the slot value itself
	/// unchanged, so an allocated handle must already be there.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ak* ahp(ak* e, Dictionary<string, string> t)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = (object)t;
		return e;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void ahq(ak* e)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)e = 0;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static ak* ahr(ak* e)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc((object)null);
		*(int*)e = intPtr.ToInt32();
		return e;
	}

	/// <summary>
	/// Setter for the IntPtr dictionary that aha reads from slot 231.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static al* ahs(al* e, Dictionary<IntPtr, IntPtr> t)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = (object)t;
		return e;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void aht(al* e)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)e = 0;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static al* ahu(al* e)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc((object)null);
		*(int*)e = intPtr.ToInt32();
		return e;
	}

	/// <summary>
	/// Most handlers above use this to reach the callbacks object in slot 230.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static CGisCallBacks ahv(cp* e)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (CGisCallBacks)gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static cp* ahw(cp* e, CGisCallBacks t)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = (object)t;
		return e;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void ahx(cp* e)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)e = 0;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static cp* ahy(cp* e)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc((object)null);
		*(int*)e = intPtr.ToInt32();
		return e;
	}

	/// <summary>
	/// ahz and aia perform the same read, and aik/ail, aip/aiq and ajf/ajg pair up the same way.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static PointFeature ahz(cq* e)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (PointFeature)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static PointFeature aia(cq* e)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (PointFeature)gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static cq* aib(cq* e, PointFeature t)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = (object)t;
		return e;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void aic(cq* e)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)e = 0;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static cq* aid(cq* e)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc((object)null);
		*(int*)e = intPtr.ToInt32();
		return e;
	}

	/// <summary>
	/// Returns the string target, which ahj tests with IsNullOrEmpty before loading it.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static string aie(cr* e)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (string)gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static cr* aif(cr* e, string t)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = (object)t;
		return e;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void aig(cr* e)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)e = 0;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static cr* aih(cr* e)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc((object)null);
		*(int*)e = intPtr.ToInt32();
		return e;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void aii(ct* e)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)e = 0;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static ct* aij(ct* e)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc((object)null);
		*(int*)e = intPtr.ToInt32();
		return e;
	}

	[SecuritySafeCritical]
	internal unsafe static ShapeRecordSet aik(cu* e)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (ShapeRecordSet)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static ShapeRecordSet ail(cu* e)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (ShapeRecordSet)gCHandle.Target;
	}

	/// <summary>
	/// Used by afb to store each created record set into its slot.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static cu* aim(cu* e, ShapeRecordSet t)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = (object)t;
		return e;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void ain(cu* e)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)e = 0;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static cu* aio(cu* e)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc((object)null);
		*(int*)e = intPtr.ToInt32();
		return e;
	}

	[SecuritySafeCritical]
	internal unsafe static WrapperSet aip(cv* e)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (WrapperSet)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static WrapperSet aiq(cv* e)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (WrapperSet)gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static cv* air(cv* e, WrapperSet t)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = (object)t;
		return e;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void ais(cv* e)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)e = 0;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static cv* ait(cv* e)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc((object)null);
		*(int*)e = intPtr.ToInt32();
		return e;
	}

	/// <summary>
	/// Stores an IMapControl as the target of an am slot, following the same set pattern as the
	/// other helpers.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static am* aiu(am* e, IMapControl t)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = (object)t;
		return e;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void aiv(am* e)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)e = 0;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static am* aiw(am* e)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc((object)null);
		*(int*)e = intPtr.ToInt32();
		return e;
	}

	[SecuritySafeCritical]
	internal unsafe static CWellSurveysLayer aix(cw* e)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (CWellSurveysLayer)gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static cw* aiy(cw* e, CWellSurveysLayer t)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = (object)t;
		return e;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void aiz(cw* e)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)e = 0;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static cw* aja(cw* e)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc((object)null);
		*(int*)e = intPtr.ToInt32();
		return e;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static an* ajb(an* e, CWellLayer t)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = (object)t;
		return e;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void ajc(an* e)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)e = 0;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static an* ajd(an* e)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc((object)null);
		*(int*)e = intPtr.ToInt32();
		return e;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void aje(ao* e)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)e = 0;
	}

	[SecuritySafeCritical]
	internal unsafe static CWinFormsEventsHelper ajf(ap* e)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (CWinFormsEventsHelper)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static CWinFormsEventsHelper ajg(ap* e)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (CWinFormsEventsHelper)gCHandle.Target;
	}

	/// <summary>
	/// Frees and zeroes an ai slot; aji allocates a fresh one with a null target.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void ajh(ai* e)
	{
		IntPtr intPtr = new IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)e = 0;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static ai* aji(ai* e)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc((object)null);
		*(int*)e = intPtr.ToInt32();
		return e;
	}
}
