namespace ESRI.ArcGIS.PE
{
    /**
     * Units validation.
     */
    internal class PeUnitValidate
    {
        /** Precision parameters. */
        private const double ANG_EPS = 1.862645149230957e-09;
        private const double LIN_EPS = 3.725290298461914e-09;

        /**
         * Validate angular unit value.
         *
         * @param value Unit value to be validated.
         * @param name  Unit name from search. May be null.
         *
         * @retval value Unit value validated or unchanged.
         */
        internal static double validateAngunit(double value, string name)
        {
            int i;

            for (i = 0; i < PeAngunitTbl.list.Length; i++)
            {
                // The first table entry within PE_EQ of the value wins, unless a name is given. If
                // a name is given, the entry's name must also match. The value then snaps to the
                // exact value stored in the table, and if nothing matches, the input comes back
                // unchanged.
                if (PeMacros.PE_EQ(value, PeAngunitTbl.list[i].value))
                {
                    if (name == null || PeString.equals(name, PeAngunitTbl.list[i].name))
                    {
                        return PeAngunitTbl.list[i].value;
                    }
                }
            }
            return value;
        }

        /**
         * Validate linear unit value.
         *
         * @param value Unit value to be validated.
         * @param name  Unit name from search. May be null.
         *
         * @retval value Unit value validated or unchanged.
         */
        internal static double validateLinunit(double value, string name)
        {
            int i;

            for (i = 0; i < PeLinunitTbl.list.Length; i++)
            {
                if (PeMacros.PE_EQ(value, PeLinunitTbl.list[i].value))
                {
                    if (name == null || PeString.equals(name, PeLinunitTbl.list[i].name))
                    {
                        return PeLinunitTbl.list[i].value;
                    }
                }
            }
            return value;
        }

        /**
         * Validate any unit value.
         *
         * @param value Unit value to be validated.
         * @param name  Unit name from search. May be null.
         *
         * @retval value Unit value validated or unchanged.
         */
        internal static double validateAny(double value, string name)
        {
            int i;

            // Unlike the two methods above, both the value and the name must match here, and a
            // null name is not treated as matching everything. Angular units are searched before
            // linear ones, so if both tables hold a match, the angular value is the one returned.
            for (i = 0; i < PeAngunitTbl.list.Length; i++)
            {
                if (PeMacros.PE_EQ(value, PeAngunitTbl.list[i].value)
                    && PeString.equals(name, PeAngunitTbl.list[i].name))
                {
                    return PeAngunitTbl.list[i].value;
                }
            }

            for (i = 0; i < PeLinunitTbl.list.Length; i++)
            {
                if (PeMacros.PE_EQ(value, PeLinunitTbl.list[i].value)
                    && PeString.equals(name, PeLinunitTbl.list[i].name))
                {
                    return PeLinunitTbl.list[i].value;
                }
            }

            return value;
        }

        /**
         * Validate spheroid axis and flatenning.
         *
         * @param name  Spheroid name.
         * @param axis  Ellipsoid equatorial radius.
         * @param flat  Ellipsoid polar flattening.
         */
        internal static void validateSpheroid(string name, PeDouble axis, PeDouble flat)
        {
            int i;
            // Only the first spheroid whose name matches is checked. If its axis and flattening
            // are not both within tolerance, nothing changes and the search still stops, so later
            // entries with the same name are never tried. The axis is compared using ANG_EPS and
            // the flattening using LIN_EPS, as written.
            for (i = 0; i < PeSpheroidTbl.list.Length; i++)
            {
                if (PeString.equals(name, PeSpheroidTbl.list[i].name))
                {
                    if (PeMacros.PE_EQ_EPS(axis.val, PeSpheroidTbl.list[i].axis, ANG_EPS) &&
                        PeMacros.PE_EQ_EPS(flat.val, PeSpheroidTbl.list[i].flat, LIN_EPS))
                    {
                        axis.val = PeSpheroidTbl.list[i].axis;
                        flat.val = PeSpheroidTbl.list[i].flat;
                    }
                    break;
                }
            }
        }

    }
}
