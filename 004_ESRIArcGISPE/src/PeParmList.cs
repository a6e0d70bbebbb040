namespace ESRI.ArcGIS.PE
{
    /// <summary>A parameter the engine knows: code, name, its slot in a parameter array and the object kinds that take it.</summary>
    public class PeParmListEntry
    {
        internal int mCode;
        internal string mName;
        internal int mIndex;
        internal int mType;

        internal PeParmListEntry(int code, string name, int index, int type)
        {
            mCode = code;
            mName = name;
            mIndex = index;
            mType = type;
        }
    }

    /// <summary>
    /// The parameters of projections (PE_TYPE_PROJCS), datum shifts (PE_TYPE_GEOGTRAN) and vertical
    /// transformations (PE_TYPE_VERTTRAN), with the slots the PeDefs.PE_PARM_* constants give them.
    /// The codes are those of PeDBbuiltinParameterDef.
    /// </summary>
    public class PeParmList
    {
        private const int PCS = PeDefs.PE_TYPE_PROJCS;
        private const int GT = PeDefs.PE_TYPE_GEOGTRAN;
        private const int VT = PeDefs.PE_TYPE_VERTTRAN;

        private static readonly PeParmListEntry[] list =
        {
            new PeParmListEntry(100001, "False_Easting", PeDefs.PE_PARM_X0, PCS),
            new PeParmListEntry(100002, "False_Northing", PeDefs.PE_PARM_Y0, PCS),
            new PeParmListEntry(100003, "Scale_Factor", PeDefs.PE_PARM_K0, PCS),
            new PeParmListEntry(100004, "Azimuth", PeDefs.PE_PARM_ALPHA, PCS),
            new PeParmListEntry(100005, "Height", PeDefs.PE_PARM_HEIGHT, PCS),
            new PeParmListEntry(100006, "Vertical_Shift", PeDefs.PE_PARM_Z0, VT),
            new PeParmListEntry(100007, "Direction", PeDefs.PE_PARM_DIR, VT),
            new PeParmListEntry(100010, "Central_Meridian", PeDefs.PE_PARM_LAM0, PCS),
            new PeParmListEntry(100011, "Longitude_Of_Origin", PeDefs.PE_PARM_LAM0, PCS),
            new PeParmListEntry(100012, "Longitude_Of_Center", PeDefs.PE_PARM_LAMC, PCS),
            new PeParmListEntry(100013, "Longitude_Of_1st", PeDefs.PE_PARM_LAM1, PCS),
            new PeParmListEntry(100014, "Longitude_Of_2nd", PeDefs.PE_PARM_LAM2, PCS),
            new PeParmListEntry(100020, "Central_Parallel", PeDefs.PE_PARM_PHI0, PCS),
            new PeParmListEntry(100021, "Latitude_Of_Origin", PeDefs.PE_PARM_PHI0, PCS),
            new PeParmListEntry(100022, "Latitude_Of_Center", PeDefs.PE_PARM_PHIC, PCS),
            new PeParmListEntry(100023, "Latitude_Of_1st", PeDefs.PE_PARM_PHI1, PCS),
            new PeParmListEntry(100024, "Latitude_Of_2nd", PeDefs.PE_PARM_PHI2, PCS),
            new PeParmListEntry(100025, "Standard_Parallel_1", PeDefs.PE_PARM_PHI1, PCS),
            new PeParmListEntry(100026, "Standard_Parallel_2", PeDefs.PE_PARM_PHI2, PCS),
            new PeParmListEntry(100027, "Pseudo_Standard_Parallel_1", PeDefs.PE_PARM_PHI1, PCS),
            new PeParmListEntry(100035, "Auxiliary_Sphere_Type", PeDefs.PE_PARM_AUXS, PCS),
            new PeParmListEntry(100036, "Option", PeDefs.PE_PARM_OPTION, PCS),
            new PeParmListEntry(100037, "X_Scale", PeDefs.PE_PARM_XS, PCS),
            new PeParmListEntry(100038, "Y_Scale", PeDefs.PE_PARM_YS, PCS),
            new PeParmListEntry(100039, "XY_Plane_Rotation", PeDefs.PE_PARM_XYR, PCS),
            new PeParmListEntry(100040, "X_Axis_Translation", PeDefs.PE_PARM_DX, GT),
            new PeParmListEntry(100041, "Y_Axis_Translation", PeDefs.PE_PARM_DY, GT),
            new PeParmListEntry(100042, "Z_Axis_Translation", PeDefs.PE_PARM_DZ, GT),
            new PeParmListEntry(100043, "X_Axis_Rotation", PeDefs.PE_PARM_RX, GT),
            new PeParmListEntry(100044, "Y_Axis_Rotation", PeDefs.PE_PARM_RY, GT),
            new PeParmListEntry(100045, "Z_Axis_Rotation", PeDefs.PE_PARM_RZ, GT),
            new PeParmListEntry(100046, "Scale_Difference", PeDefs.PE_PARM_DS, GT),
            new PeParmListEntry(100047, "Dataset_Name", PeDefs.PE_PARM_ND, GT | VT),
            new PeParmListEntry(100048, "X_Coordinate_Of_Rotation_Origin", PeDefs.PE_PARM_XCR, GT),
            new PeParmListEntry(100049, "Y_Coordinate_Of_Rotation_Origin", PeDefs.PE_PARM_YCR, GT),
            new PeParmListEntry(100050, "Z_Coordinate_Of_Rotation_Origin", PeDefs.PE_PARM_ZCR, GT),
            new PeParmListEntry(100051, "Longitude_Offset", PeDefs.PE_PARM_DLON, GT),
            new PeParmListEntry(100052, "Latitude_Offset", PeDefs.PE_PARM_DLAT, GT),
            new PeParmListEntry(100060, "Vertical_Offset", PeDefs.PE_PARM_VO, VT),
            new PeParmListEntry(100061, "Latitude_Of_Evaluation", PeDefs.PE_PARM_PHIE, VT),
            new PeParmListEntry(100062, "Longitude_Of_Evaluation", PeDefs.PE_PARM_LAME, VT),
            new PeParmListEntry(100063, "Inclination_North", PeDefs.PE_PARM_INCN, VT),
            new PeParmListEntry(100064, "Inclination_East", PeDefs.PE_PARM_INCE, VT),
            new PeParmListEntry(100065, "Interpolation_Type", PeDefs.PE_PARM_INTERP, VT),
        };

        internal static PeParmListEntry getEntry(string name)
        {
            for (int i = 0; i < list.Length; i++)
            {
                if (PeString.equals(name, list[i].mName))
                {
                    return list[i];
                }
            }
            return null;
        }

        private static PeParmListEntry getEntry(int code)
        {
            for (int i = 0; i < list.Length; i++)
            {
                if (list[i].mCode == code)
                {
                    return list[i];
                }
            }
            return null;
        }

        /// <summary>The slot of a parameter code, or -1 for an unknown code.</summary>
        internal static int getIndex(int code)
        {
            PeParmListEntry entry = getEntry(code);
            return entry == null ? -1 : entry.mIndex;
        }

        /// <summary>Gives the parameter the code of the entry of its name.</summary>
        internal static void setCode(PeParameter parameter)
        {
            PeParmListEntry entry = getEntry(parameter.getName());
            if (entry != null)
            {
                parameter.mHdr.setCode(entry.mCode, PeDefs.PE_AUTHORITY_ESRI, PeDefs.PE_VERSION_ESRI);
            }
        }

        /// <summary>A new parameter of the code with the value 0, or null for an unknown code.</summary>
        internal static PeParameter getParameter(int code)
        {
            PeParmListEntry entry = getEntry(code);
            return entry == null ? null : new PeParameter(entry.mName, 0.0);
        }

        public static int getSize()
        {
            return list.Length;
        }

        public static int getCode(int i)
        {
            return list[i].mCode;
        }

        public static string getName(int i)
        {
            return list[i].mName;
        }
    }
}
