/*
 * Copies spatial reference records from one PeDatabaseInfo to another by key code, and can also
 * pull in every record the copied one depends on. The public copy routes an object type to a
 * per-type copier. Each copier skips code 0 and hands the lookup to copy_generic; when recurse is
 * set and that step returned 0, it reads the dependent codes from the fetched record, calls the
 * copiers for them, then calls copy_metadata for the record's own code. Every copier looks in the
 * output before the input and adds nothing when the code is already there. Step results are OR-ed
 * together, so the caller gets 0 only when every step returned 0.
 */
namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// Class <c>PeDatabaseObj</c> is a class to manage spatial reference objects within a database.
    /// </summary>
    /// <since version="9.3" />

    public class PeDatabaseObj
    {
        /// <summary>
        /// Holder that lets copy_generic pass the record it found back to the calling copier while
        /// its return value carries the status; each copier makes a fresh one per call, so nothing
        /// is shared between copies.
        /// </summary>
        private class ObjPtr
        {
            internal PeFactoryObj obj;

            internal ObjPtr()
            {
                obj = null;
            }
        }

        /// <summary>
        /// Looks the code up in the output first and returns 0 with the existing record when it is
        /// there, so nothing is added twice. Otherwise it fetches the record from the input and
        /// adds it to the output, returning Addrec's status, or returns -1 when neither database
        /// has the code. Whenever the result is 0, p.obj holds the record (the output's copy if one
        /// already existed) and the caller reads dependent codes from it.
        /// </summary>
        private static int copy_generic(ObjPtr p, PeDatabaseInfo dbinp, PeDatabaseInfo dbout, int code, int objtype)
        {
            PeDatabaseKeyCode skey = new PeDatabaseKeyCode(code);
            p.obj = dbout.Search(objtype, 1, skey, 1);
            if (p.obj != null)
                return 0;
            p.obj = dbinp.Search(objtype, 1, skey, 1);
            if (p.obj == null)
                return -1;
            return dbout.Addrec(objtype, 1, p.obj);
        }

        /// <summary>
        /// Routes a coordinate system code of either kind, such as the one held by a combined
        /// horizontal/vertical system or a vertical transformation, to the geographic or projected
        /// copier by the value getMask returns for mask 3. Code 0 means no reference and yields 0;
        /// any other mask value yields -1.
        /// </summary>
        private static int copy_coordsys(PeDatabaseInfo dbinp, PeDatabaseInfo dbout, int code, bool recurse)
        {
            if (0 == code)
                return 0;

            int type = PeFactoryCodeRanges.getMask(3, code);
            switch (type)
            {
                case 1:
                    return copy_geogcs(dbinp, dbout, code, recurse);
                case 2:
                    return copy_projcs(dbinp, dbout, code, recurse);
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Same routing for a vertical system's datum reference, which may name a record for the
        /// datum copier (mask result 32) or the vertical datum copier (64); anything else returns
        /// -1 and code 0 returns 0.
        /// </summary>
        private static int copy_hvdatum(PeDatabaseInfo dbinp, PeDatabaseInfo dbout, int code, bool recurse)
        {
            if (0 == code)
                return 0;

            int type = PeFactoryCodeRanges.getMask(96, code);
            switch (type)
            {
                case 32:
                    return copy_datum(dbinp, dbout, code, recurse);
                case 64:
                    return copy_vdatum(dbinp, dbout, code, recurse);
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Like the other copiers, this one copies datum, prime meridian, angular unit and
        /// metadata only when recurse is true and the record itself was found.
        /// </summary>
        private static int copy_geogcs(PeDatabaseInfo dbinp, PeDatabaseInfo dbout, int code, bool recurse)
        {
            if (0 == code)
                return 0;

            ObjPtr p = new ObjPtr();
            int status = copy_generic(p, dbinp, dbout, code, 1);
            // Status is 0 both when the record was already in the output and when it was just
            // added, so dependents are checked in either case and any missing ones get filled in.
            if (recurse && 0 == status)
                {
                PeFactoryObjGeogcs geogcs = (PeFactoryObjGeogcs)(p.obj);
                // Each result is OR-ed in without stopping, so later dependents are still tried
                // after a failure; a -1 from any step leaves status at -1 because -1 has every bit
                // set, e.g. 0 | -1 | 0 gives -1.
                status |= copy_datum(dbinp, dbout, geogcs.mMacroDatum, recurse);
                status |= copy_primem(dbinp, dbout, geogcs.mMacroPrimem, recurse);
                status |= copy_angunit(dbinp, dbout, geogcs.mMacroAngunit, recurse);
                // Metadata is keyed by this object's type and the code read from the fetched
                // record's header, and is copied without recursion since the object itself is
                // handled here.
                status |= copy_metadata(dbinp, dbout, geogcs.mHdr.getCode(), 1, false);
            }
            return status;
        }

        private static int copy_projcs(PeDatabaseInfo dbinp, PeDatabaseInfo dbout, int code, bool recurse)
        {
            if (0 == code)
                return 0;

            ObjPtr p = new ObjPtr();
            int status = copy_generic(p, dbinp, dbout, code, 2);
            // A projected system pulls in its geographic system, which in turn pulls its datum
            // (and that datum's spheroid), prime meridian and angular unit, so one call can copy a
            // whole chain of records.
            if (recurse && 0 == status)
            {
                PeFactoryObjProjcs projcs = (PeFactoryObjProjcs)(p.obj);
                status |= copy_geogcs(dbinp, dbout, projcs.mMacroGeogcs, recurse);
                status |= copy_linunit(dbinp, dbout, projcs.mMacroLinunit, recurse);
                status |= copy_metadata(dbinp, dbout, projcs.mHdr.getCode(), 2, false);
            }
            return status;
        }

        private static int copy_vertcs(PeDatabaseInfo dbinp, PeDatabaseInfo dbout, int code, bool recurse)
        {

            if (0 == code)
                return 0;

            ObjPtr p = new ObjPtr();
            int status = copy_generic(p, dbinp, dbout, code, 8);
            if (recurse && 0 == status)
            {
                PeFactoryObjVertcs vertcs = (PeFactoryObjVertcs)(p.obj);
                // The datum code here may point at either datum kind, so it goes through
                // copy_hvdatum rather than straight to one datum copier.
                status |= copy_hvdatum(dbinp, dbout, vertcs.mMacroHVDatum, recurse);
                status |= copy_linunit(dbinp, dbout, vertcs.mMacroLinunit, recurse);
                status |= copy_metadata(dbinp, dbout, vertcs.mHdr.getCode(), 8, false);
            }
            return status;
        }

        private static int copy_geoxyzcs(PeDatabaseInfo dbinp, PeDatabaseInfo dbout, int code, bool recurse)
        {

            if (0 == code)
                return 0;

            ObjPtr p = new ObjPtr();
            int status = copy_generic(p, dbinp, dbout, code, 4);
            if (recurse && 0 == status)
            {
                PeFactoryObjGeoxyzcs xyzcs = (PeFactoryObjGeoxyzcs)(p.obj);
                // Same shape as the projected copier: the geographic system and linear unit, then
                // the record's metadata.
                status |= copy_geogcs(dbinp, dbout, xyzcs.mMacroGeogcs, recurse);
                status |= copy_linunit(dbinp, dbout, xyzcs.mMacroLinunit, recurse);
                status |= copy_metadata(dbinp, dbout, xyzcs.mHdr.getCode(), 4, false);
            }
            return status;
        }

        private static int copy_hvcoordsys(PeDatabaseInfo dbinp, PeDatabaseInfo dbout, int code, bool recurse)
        {
            if (0 == code)
                return 0;

            ObjPtr p = new ObjPtr();
            int status = copy_generic(p, dbinp, dbout, code, 16);
            if (recurse && 0 == status)
            {

                PeFactoryObjHVCoordsys hv = (PeFactoryObjHVCoordsys)(p.obj);
                // The horizontal part may be geographic or projected, so copy_coordsys picks the
                // copier; the vertical part always goes to copy_vertcs.
                status |= copy_coordsys(dbinp, dbout, hv.mMacroCoordsys, recurse);
                status |= copy_vertcs(dbinp, dbout, hv.mMacroVertcs, recurse);
                status |= copy_metadata(dbinp, dbout, hv.mHdr.getCode(), 16, false);
            }
            return status;
        }

        private static int copy_datum(PeDatabaseInfo dbinp, PeDatabaseInfo dbout, int code, bool recurse)
        {
            if (0 == code)
                return 0;

            ObjPtr p = new ObjPtr();
            int status = copy_generic(p, dbinp, dbout, code, 32);
            if (recurse && 0 == status)
            {

                PeFactoryObjDatum datum = (PeFactoryObjDatum)(p.obj);
                // A datum's only dependent here is its spheroid, and recursion ends there since
                // the spheroid copier copies just its own record.
                status |= copy_spheroid(dbinp, dbout, datum.mMacroSpheroid, recurse);
            }
            return status;
        }

        /// <summary>
        /// Leaf copier: copies only the vertical datum record, and recurse does not change what it
        /// copies.
        /// </summary>
        private static int copy_vdatum(PeDatabaseInfo dbinp, PeDatabaseInfo dbout, int code, bool recurse)
        {
            if (0 == code)
                return 0;

            ObjPtr p = new ObjPtr();
            int status = copy_generic(p, dbinp, dbout, code, 64);
            return status;
        }

        private static int copy_geogtran(PeDatabaseInfo dbinp, PeDatabaseInfo dbout, int code, bool recurse)
        {
            if (0 == code)
                return 0;

            ObjPtr p = new ObjPtr();
            int status = copy_generic(p, dbinp, dbout, code, 128);
            if (recurse && 0 == status)
            {

                PeFactoryObjGeogtran xform = (PeFactoryObjGeogtran)(p.obj);
                // Both the source and target geographic systems are copied, each with its own full
                // dependent chain when recurse is set.
                status |= copy_geogcs(dbinp, dbout, xform.mMacroGeogcs1, recurse);
                status |= copy_geogcs(dbinp, dbout, xform.mMacroGeogcs2, recurse);
                status |= copy_metadata(dbinp, dbout, xform.mHdr.getCode(), 128, false);
            }
            return status;
        }

        private static int copy_verttran(PeDatabaseInfo dbinp, PeDatabaseInfo dbout, int code, bool recurse)
        {
            if (0 == code)
                return 0;

            ObjPtr p = new ObjPtr();
            int status = copy_generic(p, dbinp, dbout, code, 524288);
            if (recurse && 0 == status)
            {

                PeFactoryObjVerttran xform = (PeFactoryObjVerttran)(p.obj);
                // The horizontal system may be geographic or projected, so it goes through
                // copy_coordsys, while both vertical systems are copied directly.
                status |= copy_coordsys(dbinp, dbout, xform.mMacroCoordsys, recurse);
                status |= copy_vertcs(dbinp, dbout, xform.mMacroVertcs1, recurse);
                status |= copy_vertcs(dbinp, dbout, xform.mMacroVertcs2, recurse);
                status |= copy_metadata(dbinp, dbout, xform.mHdr.getCode(), 524288, false);
            }
            return status;
        }

        /// <summary>
        /// Leaf copier for angular units; the prime meridian and spheroid copiers below have the
        /// same shape, so recurse does not change what any of them copies.
        /// </summary>
        private static int copy_angunit(PeDatabaseInfo dbinp, PeDatabaseInfo dbout, int code, bool recurse)
        {

            if (0 == code)
                return 0;

            ObjPtr p = new ObjPtr();
            int status = copy_generic(p, dbinp, dbout, code, 512);
            return status;
        }

        /// <summary>
        /// Copies a linear unit and, with recurse, the area unit that its mRefcode names.
        /// </summary>
        private static int copy_linunit(PeDatabaseInfo dbinp, PeDatabaseInfo dbout, int code, bool recurse)
        {
            ObjPtr p = new ObjPtr();
            int status = copy_generic(p, dbinp, dbout, code, 256);
            if (recurse && 0 == status)
            {
                PeFactoryObjLinunit u = (PeFactoryObjLinunit)(p.obj);
                // Passing false keeps copy_areaunit from calling back into copy_linunit, which
                // would otherwise bounce between the two unit kinds; an mRefcode of 0 makes
                // copy_areaunit return 0.
                status |= copy_areaunit(dbinp, dbout, u.mRefcode, false);
            }
            return status;
        }

        private static int copy_areaunit(PeDatabaseInfo dbinp, PeDatabaseInfo dbout, int code, bool recurse)
        {
            if (0 == code)
                return 0;

            ObjPtr p = new ObjPtr();
            int status = copy_generic(p, dbinp, dbout, code, 67108864);
            if (recurse && 0 == status)
            {
                PeFactoryObjAreaunit areaunit = (PeFactoryObjAreaunit)(p.obj);
                // Mirror of the linear unit case: the area unit's mRefcode names a linear unit,
                // copied with recurse false so the pair stops after one hop.
                status |= copy_linunit(dbinp, dbout, areaunit.mRefcode, false);
            }
            return status;
        }

        private static int copy_primem(PeDatabaseInfo dbinp, PeDatabaseInfo dbout, int code, bool recurse)
        {

            if (0 == code)
                return 0;

            ObjPtr p = new ObjPtr();
            int status = copy_generic(p, dbinp, dbout, code, 1024);
            return status;
        }

        private static int copy_spheroid(PeDatabaseInfo dbinp, PeDatabaseInfo dbout, int code, bool recurse)
        {
            if (0 == code)
                return 0;

            ObjPtr p = new ObjPtr();
            int status = copy_generic(p, dbinp, dbout, code, 2048);
            return status;
        }

        /// <summary>
        /// Copies the metadata record tied to an object of the given type and code, in the same
        /// order as copy_generic (output, then input, then Addrec) but with a key built from both
        /// type and code. A metadata record missing from both databases returns -1, which turns the
        /// calling copier's status to -1.
        /// </summary>
        private static int copy_metadata(PeDatabaseInfo dbinp, PeDatabaseInfo dbout, int code, int objtype, bool recurse)
        {
            ObjPtr p = new ObjPtr();
            if (0 == code)
                return 0;

            PeDatabaseKeyTypeCode skey = new PeDatabaseKeyTypeCode(objtype, code);
            if ((p.obj = dbout.Search(16777216, 1, skey, 3)) != null)
                return 0;
            if ((p.obj = dbinp.Search(16777216, 1, skey, 3)) == null)
                return -1;
            int status = dbout.Addrec(16777216, 1, p.obj);

            // With recurse it also copies the owning object itself; passing false means that
            // object's copier copies only its record and does not call copy_metadata again. Types
            // outside the listed cases copy only the metadata.
            if (recurse && 0 == status)
                switch (objtype)
                {
                    case 1:
                        status |= copy_geogcs(dbinp, dbout, code, false);
                        break;
                    case 2:
                        status |= copy_projcs(dbinp, dbout, code, false);
                        break;
                    case 8:
                        status |= copy_vertcs(dbinp, dbout, code, false);
                        break;
                    case 4:
                        status |= copy_geoxyzcs(dbinp, dbout, code, false);
                        break;
                    case 16:
                        status |= copy_hvcoordsys(dbinp, dbout, code, false);
                        break;
                    case 128:
                        status |= copy_geogtran(dbinp, dbout, code, false);
                        break;
                    case 524288:
                        status |= copy_verttran(dbinp, dbout, code, false);
                        break;
                }
            return status;
        }
       
        /// <summary>
        /// <c>copy</c> is a method that makes a copy of a spatial reference object in the input database,
        /// and if necessary, it's dependent child objects. If the parent and child objects already exist in
        /// the output database, it doesn't make a copy, just points to what already exists.
        /// </summary>
        /// <param name="dbinp">Instance of PeDatabaseInfo, which contains the connection parameters to the input database.</param>
        /// <param name="dbout">Instance of PeDatabaseInfo, which contains the connection parameters to the output database.</param>
        /// <param name="objtype">Integer value of the object type to be copied (as per code ranges listed in PeFactoryCodeRanges)</param>
        /// <param name="code">Primary Key of the spatial reference object to be copied.</param>
        /// <param name="recurse">If true, makes a copy of all dependent spatial reference objects.</param>
        /// <since version="9.3" />
        public static int copy(PeDatabaseInfo dbinp, PeDatabaseInfo dbout, int objtype, int code, bool recurse)
        {
            // Routes by object type to the matching copier; any other type returns -1 without
            // searching either database.
            switch (objtype)
            {
                case 1:
                    return copy_geogcs(dbinp, dbout, code, recurse);
                case 2:
                    return copy_projcs(dbinp, dbout, code, recurse);

                case 8:
                    return copy_vertcs(dbinp, dbout, code, recurse);

                case 4:
                    return copy_geoxyzcs(dbinp, dbout, code, recurse);

                case 16:
                    return copy_hvcoordsys(dbinp, dbout, code, recurse);

                case 32:
                    return copy_datum(dbinp, dbout, code, recurse);

                case 64:
                    return copy_vdatum(dbinp, dbout, code, recurse);

                case 128:
                    return copy_geogtran(dbinp, dbout, code, recurse);

                case 524288:
                    return copy_verttran(dbinp, dbout, code, recurse);

                case 512:
                    return copy_angunit(dbinp, dbout, code, recurse);

                case 256:
                    return copy_linunit(dbinp, dbout, code, recurse);

                case 67108864:
                    return copy_areaunit(dbinp, dbout, code, recurse);

                case 1024:
                    return copy_primem(dbinp, dbout, code, recurse);

                case 2048:
                    return copy_spheroid(dbinp, dbout, code, recurse);

                default :
                    return -1;
            }
        }

    }
}
