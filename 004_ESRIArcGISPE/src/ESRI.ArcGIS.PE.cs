using System;
using System.Collections.Generic;
using ESRI.ArcGIS.PE.DB.Builtin;

namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// Provides methods to retrieve predefined objects.
    /// </summary>
    public class PeFactoryPredefined
    {
        /// <summary>
        /// Constant to specify the GCS extent-intersection option as NONE.
        /// </summary>
        public const int PE_EXTENT_OPTS_NONE = 0;
        /// <summary>
        /// Constant to specify the GCS extent-intersection option as PARTIAL.
        /// </summary>
        public const int PE_EXTENT_OPTS_PARTIAL = 2;

        /// <summary>
        /// Provides a list of predefined objects of the specified type for a specified GCS extent.
        /// </summary>
        /// <param name="type">Type of the objects to search for.
        /// PE_TYPE_GEOGCS, PE_TYPE_PROJCS, PE_TYPE_GEOXYZCS, PE_TYPE_VERTCS, PE_TYPE_HVCOORDSYS, PE_TYPE_GEOGTRAN, PE_TYPE_VERTTRAN.</param>
        /// <param name="ext">The GCS extent to use for search.</param>
        /// <param name="options">List of options to use for extent-intersection.
        /// By default, only predefined objects that match the specified GCS extent are included
        /// in the resulting list. Predefined objects that intersect the specified GCS extent are not considered.
        /// Specify PE_EXTENT_OPTS_PARTIAL to instruct the function to include predefined objects that intersect the specified GCS extent in the resulting list.</param>
        /// <param name="num">Receives the number of objects in the list.</param>
        /// <returns>List of predefined objects.</returns>
        /// <seealso cref="getList(int,PeInteger)"/>
        /// <seealso cref="PeTable"/>
        public static PeTable[] getList(int type, PeGCSExtent ext, int options, PeInteger num)
        {
            // A null result is distinct from an empty array: null means the type is not listed
            // here or has no code-range table, while an empty array means the table exists but
            // nothing matched the extent.
            PeTable[] list = null;
            switch (type)
            {
                case PeConstants.PE_FACTORY_TYPE_GEOGCS:
                case PeConstants.PE_FACTORY_TYPE_PROJCS:
                case PeConstants.PE_FACTORY_TYPE_GEOXYZCS:
                case PeConstants.PE_FACTORY_TYPE_HVCOORDSYS:
                case PeConstants.PE_FACTORY_TYPE_VERTCS:
                case PeConstants.PE_FACTORY_TYPE_GEOGTRAN:
                case PeConstants.PE_FACTORY_TYPE_VERTTRAN:
                    break;
                default:
                    // Unsupported types still reset the caller's count to 0, so a stale value from
                    // an earlier call is never left behind.
                    if (num != null)
                        num.val = 0;
                    return null;
            }
            // The database must be initialised before the code-range table or any find call is
            // used; every list path that reads the factory database calls this first.
            PeDatabase.init(null, 0);
            // The code-range table gives the inclusive min/max code spans to scan for this type; a
            // null table yields a null list and a count of 0.
            PeFactoryCodeRangeTable ct = PeFactoryCodeRanges.getTable(type);
            if (ct != null)
            {
                List<PeTable> table = new List<PeTable>();
                // One key is reused for the whole scan and only its code is changed per iteration,
                // so no key object is allocated per candidate code.
                PeDatabaseKeyTypeCode key = new PeDatabaseKeyTypeCode(type, 0);
                for (int i = 0; i < ct.getSize(); i++)
                {
                    PeFactoryCodeRangeEntry e = ct.getEntry(i);
                    // Both bounds are inclusive, so a range with min 5700 and max 5799 probes 100
                    // codes; each code is looked up even if no object exists for it.
                    for (int j = e.getMinCode(); j <= e.getMaxCode(); j++)
                    {
                        key.code = j;
                        // The first lookup is made with the type 16777216 rather than the
                        // requested type, and its result is cast to PeFactoryObjMetadata below to
                        // read the area of use for this code.
                        PeFactoryObj obj = PeFactoryFind.find(0, 16777216, key, 3);
                        // Only objects with at least one of the low four status bits set are
                        // considered; a found object whose status has none of those bits is
                        // skipped like a missing one.
                        if ((obj != null) && (obj.mHdr.getStatus() & 15) != 0)
                        {
                            PeFactoryObjMetadata cobj = (PeFactoryObjMetadata)obj;
                            // The candidate's area is rebuilt from the metadata bounds (south,
                            // left, north, right) together with its prime meridian and factor, so
                            // it is compared in the same form as the caller's extent.
                            PeGCSExtent extent = new PeGCSExtent(cobj.mSlat, cobj.mLlon, cobj.mNlat, cobj.mRlon, cobj.mPrimem, cobj.mFactor);
                            // The intersect result is treated as a code: 4 always selects, 2 and 3
                            // select only with the PARTIAL option, and any other value, including
                            // 0, excludes the object.
                            int sam = PeGCSExtent.gcs_extent_intersect(ext, extent, null);
                            bool select = false;
                            switch (sam)
                            {
                                case 2:
                                case 3:
                                    // Options are tested as a bit mask, so other bits may be
                                    // combined with PE_EXTENT_OPTS_PARTIAL without disabling it;
                                    // PE_EXTENT_OPTS_NONE (0) never sets it.
                                    if ((options & PE_EXTENT_OPTS_PARTIAL) != 0)
                                        select = true;
                                    break;
                                case 4:
                                    select = true;
                                    break;
                                default:
                                    break;
                            }
                            if (select)
                            {
                                // The name comes from a second lookup of the same code under the
                                // requested type; if that lookup returns null, the code is dropped
                                // even though its extent matched.
                                PeDatabaseKeyCode key2 = new PeDatabaseKeyCode(j);
                                PeFactoryObj obj2 = PeFactoryFind.find(0, type, key2, 1);
                                if (obj2 != null)
                                {
                                    table.Add(new PeTable(j, obj2.mHdr.getName()));
                                }
                            }
                        }
                    }
                }
                list = table.ToArray();
                // Results are ordered by name with string.CompareTo, which is culture-sensitive,
                // rather than by code; a null name would throw during the sort.
                Array.Sort(list, delegate(PeTable p1, PeTable p2) { return p1.getName().CompareTo(p2.getName()); });
            }
            if (num != null)
            {
                // The count always equals the returned array length, or 0 when the list is null.
                num.val = (list == null) ? 0 : list.Length;
            }
            return list;
        }

        /// <summary>
        /// Provides a list of predefined objects of the specified type.
        /// </summary>
        /// <param name="type">Type of the object to search.  PE_TYPE_GEOGCS, PE_TYPE_PROJCS, PE_TYPE_GEOXYZCS, PE_TYPE_HVCOORDSYS.</param>
        /// <param name="num">Receives the number of objects in the list.</param>
        /// <returns>List of predefined objects.</returns>
        /// <seealso cref="PeTable"/>
        public static PeTable[] getList(int type, PeInteger num)
        {
            PeTable[] list = null;
            switch (type)
            {
                // Method, projection and parameter lists come from built-in static lists rather
                // than the code-range scan, and they skip database initialisation.
                case PeConstants.PE_FACTORY_TYPE_METHOD:
                    return method(num);
                case PeConstants.PE_FACTORY_TYPE_VTMETHOD:
                    return vtmethod(num);
                case PeConstants.PE_FACTORY_TYPE_HTMETHOD:
                    return htmethod(num);
                case PeConstants.PE_FACTORY_TYPE_PROJECTION:
                    return projection(num);
                case PeConstants.PE_FACTORY_TYPE_PARAMETER:
                    return parameter(num);
                default:
                    PeDatabase.init(null, 0);
                    PeFactoryCodeRangeTable ct = PeFactoryCodeRanges.getTable(type);
                    if (ct != null)
                    {
                        List<PeTable> table = new List<PeTable>();
                        // Unlike the extent overload, this scan looks objects up directly under
                        // the requested type and applies no area test.
                        PeDatabaseKeyCode key = new PeDatabaseKeyCode(0);
                        for (int i = 0; i < ct.getSize(); i++)
                        {
                            PeFactoryCodeRangeEntry e = ct.getEntry(i);
                            for (int j = e.getMinCode(); j <= e.getMaxCode(); j++)
                            {
                                key.code = j;
                                PeFactoryObj obj = PeFactoryFind.find(0, type, key, 1);
                                // Same status filter as the extent overload: a code is listed only
                                // if at least one of its low four status bits is set.
                                if ((obj != null) && (obj.mHdr.getStatus() & 15) != 0)
                                {
                                    table.Add(new PeTable(j, obj.mHdr.getName()));
                                }
                            }
                        }
                        list = table.ToArray();
                        // Sorted by name with the same culture-sensitive comparison used by the
                        // other list builders.
                        Array.Sort(list, delegate(PeTable p1, PeTable p2) { return p1.getName().CompareTo(p2.getName()); });
                    }
                    // The count is set only on this path; the returns in the cases above delegate
                    // counting to the list methods they call.
                    if (num != null)
                    {
                        num.val = (list == null) ? 0 : list.Length;
                    }
                    return list;
            } // switch
        }

        /// <summary>
        /// Provides a list of predefined GEOGCS objects.
        /// </summary>
        /// <param name="num">Receives the number of objects in the list.</param>
        /// <returns>List of predefined GEOGCS objects.</returns>
        /// <seealso cref="getList(int,PeInteger)"/>
        /// <seealso cref="PeTable"/>
        public static PeTable[] geogcs(PeInteger num)
        {
            return getList(PeConstants.PE_FACTORY_TYPE_GEOGCS, num);
        }

        /// <summary>
        /// Provides a list of predefined PROJCS objects.
        /// </summary>
        /// <param name="num">Receives the number of objects in the list.</param>
        /// <returns>List of predefined PROJCS objects.</returns>
        /// <seealso cref="getList(int,PeInteger)"/>
        /// <seealso cref="PeTable"/>
        public static PeTable[] projcs(PeInteger num)
        {
            return getList(PeConstants.PE_FACTORY_TYPE_PROJCS, num);
        }

        /// <summary>
        /// Provides a list of predefined VERTCS objects.
        /// </summary>
        /// <param name="num">Receives the number of objects in the list.</param>
        /// <returns>List of predefined VERTCS objects.</returns>
        /// <seealso cref="getList(int,PeInteger)"/>
        /// <seealso cref="PeTable"/>
        public static PeTable[] vertcs(PeInteger num)
        {
            return getList(PeConstants.PE_FACTORY_TYPE_VERTCS, num);
        }

        /// <summary>
        /// Provides a list of predefined GEOXYZCS objects.
        /// </summary>
        /// <param name="num">Receives the number of objects in the list.</param>
        /// <returns>List of predefined GEOXYZCS objects.</returns>
        /// <seealso cref="getList(int,PeInteger)"/>
        /// <seealso cref="PeTable"/>
        public static PeTable[] geoxyzcs(PeInteger num)
        {
            return getList(PeConstants.PE_FACTORY_TYPE_GEOXYZCS, num);
        }

        /// <summary>
        /// Provides a list of predefined HVCOORDSYS objects.
        /// </summary>
        /// <param name="num">Receives the number of objects in the list.</param>
        /// <returns>List of predefined HVCOORDSYS objects.</returns>
        /// <seealso cref="getList(int,PeInteger)"/>
        /// <seealso cref="PeTable"/>
        public static PeTable[] hvcoordsys(PeInteger num)
        {
            return getList(PeConstants.PE_FACTORY_TYPE_HVCOORDSYS, num);
        }

        /// <summary>
        /// Provides a list of predefined DATUM objects.
        /// </summary>
        /// <param name="num">Receives the number of objects in the list.</param>
        /// <returns>List of predefined DATUM objects.</returns>
        /// <seealso cref="getList(int,PeInteger)"/>
        /// <seealso cref="PeTable"/>
        public static PeTable[] datum(PeInteger num)
        {
            return getList(PeConstants.PE_FACTORY_TYPE_DATUM, num);
        }

        /// <summary>
        /// Provides a list of predefined VDATUM objects.
        /// </summary>
        /// <param name="num">Receives the number of objects in the list.</param>
        /// <returns>List of predefined VDATUM objects.</returns>
        /// <seealso cref="getList(int,PeInteger)"/>
        /// <seealso cref="PeTable"/>
        public static PeTable[] vdatum(PeInteger num)
        {
            return getList(PeConstants.PE_FACTORY_TYPE_VDATUM, num);
        }

        /// <summary>
        /// Provides a list of predefined GEOGTRAN objects.
        /// </summary>
        /// <param name="num">Receives the number of objects in the list.</param>
        /// <returns>List of predefined GEOGTRAN objects.</returns>
        /// <seealso cref="getList(int,PeInteger)"/>
        /// <seealso cref="PeTable"/>
        public static PeTable[] geogtran(PeInteger num)
        {
            return getList(PeConstants.PE_FACTORY_TYPE_GEOGTRAN, num);
        }

        /// <summary>
        /// Provides a list of predefined VERTTRAN objects.
        /// </summary>
        /// <param name="num">Receives the number of objects in the list.</param>
        /// <returns>List of predefined VERTTRAN objects.</returns>
        /// <seealso cref="getList(int,PeInteger)"/>
        /// <seealso cref="PeTable"/>
        public static PeTable[] verttran(PeInteger num)
        {
            return getList(PeConstants.PE_FACTORY_TYPE_VERTTRAN, num);
        }

        /// <summary>
        /// Provides a list of predefined ANGUNIT objects.
        /// </summary>
        /// <param name="num">Receives the number of objects in the list.</param>
        /// <returns>List of predefined ANGUNIT objects.</returns>
        /// <seealso cref="getList(int,PeInteger)"/>
        /// <seealso cref="PeTable"/>
        public static PeTable[] angunit(PeInteger num)
        {
            return getList(PeConstants.PE_FACTORY_TYPE_ANGUNIT, num);
        }
        
        /// <summary>
        /// Provides a list of predefined LINUNIT objects.
        /// </summary>
        /// <param name="num">Receives the number of objects in the list.</param>
        /// <returns>List of predefined LINUNIT objects.</returns>
        /// <seealso cref="getList(int,PeInteger)"/>
        /// <seealso cref="PeTable"/>
        public static PeTable[] linunit(PeInteger num)
        {
            return getList(PeConstants.PE_FACTORY_TYPE_LINUNIT, num);
        }

        /// <summary>
        /// Provides a list of predefined AREAUNIT objects.
        /// </summary>
        /// <param name="num">Receives the number of objects in the list.</param>
        /// <returns>List of predefined AREAUNIT objects.</returns>
        /// <seealso cref="getList(int,PeInteger)"/>
        /// <seealso cref="PeTable"/>
        public static PeTable[] areaunit(PeInteger num)
        {
            return getList(PeConstants.PE_FACTORY_TYPE_AREAUNIT, num);
        }

        /// <summary>
        /// Provides a list of predefined PRIMEM objects.
        /// </summary>
        /// <param name="num">Receives the number of objects in the list.</param>
        /// <returns>List of predefined PRIMEM objects.</returns>
        /// <seealso cref="getList(int,PeInteger)"/>
        /// <seealso cref="PeTable"/>
        public static PeTable[] primem(PeInteger num)
        {
            return getList(PeConstants.PE_FACTORY_TYPE_PRIMEM, num);
        }

        /// <summary>
        /// Provides a list of predefined SPHEROID objects.
        /// </summary>
        /// <param name="num">Receives the number of objects in the list.</param>
        /// <returns>List of predefined SPHEROID objects.</returns>
        /// <seealso cref="getList(int,PeInteger)"/>
        /// <seealso cref="PeTable"/>
        public static PeTable[] spheroid(PeInteger num)
        {
            return getList(PeConstants.PE_FACTORY_TYPE_SPHEROID, num);
        }

        /// <summary>
        /// Provides a list of predefined METHOD objects.
        /// </summary>
        /// <param name="num">Receives the number of objects in the list.</param>
        /// <returns>List of predefined METHOD objects.</returns>
        /// <seealso cref="getList(int,PeInteger)"/>
        /// <seealso cref="PeTable"/>
        public static PeTable[] method(PeInteger num)
        {
            // The array is sized to the built-in list and filled completely, so the result is
            // never null and has a count of 0 when the list is empty.
            int size = PeMethList.getSize();
            PeTable[] pTable = new PeTable[size];
            for (int i = 0; i < size; i++)
            {
                pTable[i] = new PeTable(PeMethList.getCode(i), PeMethList.getName(i));
            }
            // Sorting happens after the array is fully filled, so list order from the built-in
            // list is not preserved in the result.
            Array.Sort(pTable, delegate(PeTable p1, PeTable p2) { return p1.getName().CompareTo(p2.getName()); });
            if (num != null)
            {
                num.val = pTable.Length;
            }
            return pTable;
        }

        /// <summary>
        /// Provides a list of predefined HTMETHOD objects.
        /// </summary>
        /// <param name="num">Receives the number of objects in the list.</param>
        /// <returns>List of predefined HTMETHOD objects.</returns>
        /// <seealso cref="getList(int,PeInteger)"/>
        /// <seealso cref="PeTable"/>
        public static PeTable[] htmethod(PeInteger num)
        {
            // Built like method(): one entry per built-in list index, then sorted by name.
            int size = PeHTMethList.getSize();
            PeTable[] pTable = new PeTable[size];
            for (int i = 0; i < size; i++)
            {
                pTable[i] = new PeTable(PeHTMethList.getCode(i), PeHTMethList.getName(i));
            }
            Array.Sort(pTable, delegate(PeTable p1, PeTable p2) { return p1.getName().CompareTo(p2.getName()); });
            if (num != null)
            {
                num.val = pTable.Length;
            }
            return pTable;
        }

        /// <summary>
        /// Provides a list of predefined VTMETHOD objects.
        /// </summary>
        /// <param name="num">Receives the number of objects in the list.</param>
        /// <returns>List of predefined VTMETHOD objects.</returns>
        /// <seealso cref="getList(int,PeInteger)"/>
        /// <seealso cref="PeTable"/>
        public static PeTable[] vtmethod(PeInteger num)
        {
            // Built like method(): one entry per built-in list index, then sorted by name.
            int size = PeVTMethList.getSize();
            PeTable[] pTable = new PeTable[size];
            for (int i = 0; i < size; i++)
            {
                pTable[i] = new PeTable(PeVTMethList.getCode(i), PeVTMethList.getName(i));
            }
            Array.Sort(pTable, delegate(PeTable p1, PeTable p2) { return p1.getName().CompareTo(p2.getName()); });
            if (num != null)
            {
                num.val = pTable.Length;
            }
            return pTable;
        }

        /// <summary>
        /// Provides a list of predefined PROJECTION objects.
        /// </summary>
        /// <param name="num">Receives the number of objects in the list.</param>
        /// <returns>List of predefined PROJECTION objects.</returns>
        /// <seealso cref="getList(int,PeInteger)"/>
        /// <seealso cref="PeTable"/>
        public static PeTable[] projection(PeInteger num)
        {
            // Built like method(): one entry per built-in list index, then sorted by name.
            int size = PeProjList.getSize();
            PeTable[] pTable = new PeTable[size];
            for (int i = 0; i < size; i++)
            {
                pTable[i] = new PeTable(PeProjList.getCode(i), PeProjList.getName(i));
            }
            Array.Sort(pTable, delegate(PeTable p1, PeTable p2) { return p1.getName().CompareTo(p2.getName()); });
            if (num != null)
            {
                num.val = pTable.Length;
            }
            return pTable;
        }

        /// <summary>
        /// Provides a list of predefined PARAMETER objects.
        /// </summary>
        /// <param name="num">Receives the number of objects in the list.</param>
        /// <returns>List of predefined PARAMETER objects.</returns>
        /// <seealso cref="getList(int,PeInteger)"/>
        /// <seealso cref="PeTable"/>
        public static PeTable[] parameter(PeInteger num)
        {
            // Built like method(): one entry per built-in list index, then sorted by name.
            int size = PeParmList.getSize();
            PeTable[] pTable = new PeTable[size];
            for (int i = 0; i < size; i++)
            {
                pTable[i] = new PeTable(PeParmList.getCode(i), PeParmList.getName(i));
            }
            Array.Sort(pTable, delegate(PeTable p1, PeTable p2) { return p1.getName().CompareTo(p2.getName());});
            if (num != null)
            {
                num.val = pTable.Length;
            }
            return pTable;
        }

        /// <summary>
        /// Releases resources associated with the specified list of predefined names returned by
        /// the <see cref="getList(int,PeInteger)"/> method.
        /// </summary>
        /// <param name="list">List or predefined names.</param>
        /// <seealso cref="getList(int,PeInteger)"></seealso>
        /// <seealso cref="PeTable"/>
        public static void Delete(PeTable[] list)
        { 
            if (list != null)
            {
                // Each entry must be non-null; a null element throws here.
                for (int i = 0; i < list.Length; i++)
                {
                    // Clearing the names changes the caller's entries in place, so the array must
                    // not be used for names after this call.
                    list[i].setName(null);
                }
                // This only clears the local parameter; the caller's reference to the array is
                // unaffected.
                list = null;
            }
        }
    } // class PeFactoryPredefined

    /// <summary>
    /// The vertical coordinate system object which references a vertical datum and
    /// units of measurement.
    /// </summary>
    ///<remarks>
    ///A vertical coordinate system uses the vertical distance from a given surface
    /// as the measurement value.</remarks>
    public class PeFactoryObjVertcs : PeFactoryObj
    {
        /// <summary>Vertical datum.</summary>
        public int mMacroHVDatum;
        /// <summary>Units.</summary>
        public int mMacroLinunit;
        /// <summary>Projection parameters.</summary>
        public PeFactoryObjParameter[] mParams;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public PeFactoryObjVertcs()
        {
            mHdr = new PeHeader(PeConstants.PE_FACTORY_TYPE_VERTCS);
            this.mMacroHVDatum = 0;
            this.mMacroLinunit = 0;
            // The parameter array always has 16 slots; unused slots stay null and clone() relies
            // on this fixed size.
            mParams = new PeFactoryObjParameter[16];
            for (int i = 0; i < 16; i++)
                this.mParams[i] = null;
        }

        /// <summary>
        /// Creates a deep copy of this factory object.
        /// </summary>
        /// <returns>Cloned factory object.</returns>
        public override PeFactoryObj clone()
        {
            PeFactoryObjVertcs obj = new PeFactoryObjVertcs();
            // The header is cloned rather than shared, so renaming the copy does not change the
            // original.
            obj.mHdr = (PeHeader) this.mHdr.clone ();
            obj.mMacroHVDatum = this.mMacroHVDatum;
            obj.mMacroLinunit = this.mMacroLinunit;
            obj.mParams = new PeFactoryObjParameter[16];
            // Parameters are cloned one by one and null slots are kept null, so the copy's array
            // matches the original slot for slot.
            for (int i = 0; i < 16; i++)
                obj.mParams[i] = (this.mParams[i] == null) ? null : this.mParams[i].clone ();
            return obj;
        }
    } // PeFactoryObjVertcs

    /// <summary>
    /// The spheroid definition which includes the geometric shape and the shape parameters.
    /// </summary>
    public class PeFactoryObjSpheroid : PeFactoryObj
    {
        /// <summary>Semimajor axis.</summary>
        public double mAxis;
        /// <summary>Flattening value.</summary>
        public double mFlattening;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public PeFactoryObjSpheroid()
        {
            mHdr = new PeHeader(PeConstants.PE_FACTORY_TYPE_SPHEROID);
            mAxis = 0.0;
            mFlattening = 0.0;
        }

        /// <summary>
        /// Creates a deep copy of this factory object.
        /// </summary>
        /// <returns>Cloned factory object.</returns>
        public override PeFactoryObj clone()
        {
            PeFactoryObjSpheroid obj = new PeFactoryObjSpheroid();
            obj.mHdr = (PeHeader) this.mHdr.clone ();
            obj.mAxis = this.mAxis;
            obj.mFlattening = this.mFlattening;
            return obj;
        }
    } // PeFactoryObjSpheroid

    /// <summary>
    /// The deprecated spatial reference object.
    /// </summary>
    public class PeFactoryObjDeprecated : PeFactoryObj
    {
        /// <summary>Deprecated code value.</summary>
        public int code;
        /// <summary>Current status of the code - usually referred to as superseded.</summary>
        public int status;

        /// <summary>
        /// Constructor with input parameters.
        /// </summary>
        /// <param name="type">Object type.</param>
        /// <param name="code">Deprecated code.</param>
        /// <param name="status">Current status for the object - superseded.</param>
        public PeFactoryObjDeprecated(int type, int code, int status)
        {
            mHdr = new PeHeader(type);
            this.code = code;
            this.status = status;
        }

        /// <summary>
        /// Creates a deep copy of this factory object.
        /// </summary>
        /// <returns>Cloned factory object.</returns>
        public override PeFactoryObj clone()
        {
            // The constructor makes a fresh header from the type only; the next line replaces it
            // with a clone so name and code are copied as well.
            PeFactoryObjDeprecated obj = new PeFactoryObjDeprecated(mHdr.getType (), this.code, this.status);
            obj.mHdr = (PeHeader) this.mHdr.clone ();
            return obj;
        }
    } // PeFactoryObjDeprecated

    /// <summary>
    /// Definition of the units for measuring angles; useful when defining a GEOGCS object.
    /// </summary>
  
    public class PeFactoryObjAngunit : PeFactoryObj
    {
        public string mDisplay;
        public string mPlural;
        public string mAbbr;
        public double mFactor;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public PeFactoryObjAngunit()
        {
            mHdr = new PeHeader(PeConstants.PE_FACTORY_TYPE_ANGUNIT);
            mFactor = 0.0;
        }

        /// <summary>
        /// Creates a deep copy of this factory object.
        /// </summary>
        /// <returns>Cloned factory object.</returns>
        public override PeFactoryObj clone()
        {
            PeFactoryObjAngunit obj = new PeFactoryObjAngunit();
            obj.mHdr = (PeHeader) this.mHdr.clone ();
            // The string fields are assigned by reference; this is enough because C# strings are
            // immutable.
            obj.mDisplay = this.mDisplay;
            obj.mPlural = this.mPlural;
            obj.mAbbr = this.mAbbr;
            obj.mFactor = this.mFactor;
            return obj;
        }
    } // PeFactoryObjAngunit

}
