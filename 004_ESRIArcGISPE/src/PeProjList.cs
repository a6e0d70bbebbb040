namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// The projections the engine knows, by name and code, with their forward, inverse and
    /// constants functions. A PeProjection finds its functions here by its name.
    /// </summary>
    public class PeProjList
    {
        private static readonly PeProjListEntry[] list =
        {
            PePrjGaussKruger.vectorGaussKruger,
            PePrjGaussKruger.vector,
        };

        internal static PeProjListEntry getEntry(string name)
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

        internal static PeProjListEntry getEntry(int code)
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

        /// <summary>Gives the projection the code and authority of its entry.</summary>
        internal static void fillProjection(PeProjection projection)
        {
            PeProjListEntry entry = getEntry(projection.getName());
            if (entry != null)
            {
                projection.mHdr.setCode(entry.mCode, entry.mAuthName, entry.mAuthVersion);
            }
        }

        internal static PeProjectionFunction getForward(PeProjection projection)
        {
            PeProjListEntry entry = getEntry(projection.getName());
            return entry == null ? null : entry.mFwd;
        }

        internal static PeProjectionFunction getInverse(PeProjection projection)
        {
            PeProjListEntry entry = getEntry(projection.getName());
            return entry == null ? null : entry.mInv;
        }

        internal static PePCSConstFunction getPCSconstfunc(PeProjection projection)
        {
            PeProjListEntry entry = getEntry(projection.getName());
            return entry == null ? null : entry.mPCSconstfunc;
        }

        /// <summary>No projection of the list gives default parameters.</summary>
        internal static PePCSDefaultsFunction getDefaultsFunc(PeProjection projection)
        {
            return null;
        }

        // No projection of the list has a horizon function.
        internal static PeHorizonFunction getHorizonGCS(PeProjection projection) { return null; }
        internal static PeHorizonFunction getHorizonPCS(PeProjection projection) { return null; }
        internal static PeHorizonFunction getHorizonGCSRaster(PeProjection projection) { return null; }
        internal static PeHorizonFunction getHorizonPCSRaster(PeProjection projection) { return null; }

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

    /// <summary>
    /// The datum shift methods the engine knows. A PeMethod finds its functions here by its name.
    /// </summary>
    public class PeMethList
    {
        private static readonly PeMethListEntry[] list =
        {
            PeMthBursaWolf.vector,
            PeMthCoordinateFrame.vector,
            PeMthGeographic2DOffset.vector,
            PeMthLongitudeRotation.vector,
            PeMthNull.vector,
        };

        internal static PeMethListEntry getEntry(string name)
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

        internal static void fillMethod(PeMethod method)
        {
            PeMethListEntry entry = getEntry(method.getName());
            if (entry != null)
            {
                method.mHdr.setCode(entry.mCode, entry.mAuthName, entry.mAuthVersion);
            }
        }

        internal static PeMethodFunction getForward(PeMethod method)
        {
            PeMethListEntry entry = getEntry(method.getName());
            return entry == null ? null : entry.mFwd;
        }

        internal static PeMethodFunction getInverse(PeMethod method)
        {
            PeMethListEntry entry = getEntry(method.getName());
            return entry == null ? null : entry.mInv;
        }

        internal static PeGTConstFunction getGTconstfunc(PeMethod method)
        {
            PeMethListEntry entry = getEntry(method.getName());
            return entry == null ? null : entry.mGTconstfunc;
        }

        internal static PeGTDefaultsFunction getDefaultsFunc(PeMethod method)
        {
            PeMethListEntry entry = getEntry(method.getName());
            return entry == null ? null : entry.mGTdefaultsfunc;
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

    /// <summary>A vertical transformation method: code, names and its functions.</summary>
    public class PeVTMethListEntry
    {
        internal int mCode;
        internal string mAuthName;
        internal string mAuthVersion;
        internal string mName;
        internal PeVTMethodFunction mFwd;
        internal PeVTMethodFunction mInv;
        internal PeVTConstFunction mVTconstfunc;
        internal PeVTDefaultsFunction mVTdefaultsfunc;

        internal PeVTMethListEntry(int code, string authName, string authVersion, string name,
            PeVTMethodFunction fwd, PeVTMethodFunction inv, PeVTConstFunction vtconstfunc, PeVTDefaultsFunction vtdefaultsfunc)
        {
            mCode = code;
            mAuthName = authName;
            mAuthVersion = authVersion;
            mName = name;
            mFwd = fwd;
            mInv = inv;
            mVTconstfunc = vtconstfunc;
            mVTdefaultsfunc = vtdefaultsfunc;
        }
    }

    /// <summary>
    /// The vertical transformation methods the engine knows. The geoid and VERTCON grid methods
    /// and the offset-and-slope method are not built, so the list is empty and no vertical method
    /// can be made.
    /// </summary>
    public class PeVTMethList
    {
        private static readonly PeVTMethListEntry[] list = new PeVTMethListEntry[0];

        internal static PeVTMethListEntry getEntry(string name)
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

        internal static void fillVTMethod(PeVTMethod method)
        {
            PeVTMethListEntry entry = getEntry(method.getName());
            if (entry != null)
            {
                method.mHdr.setCode(entry.mCode, entry.mAuthName, entry.mAuthVersion);
            }
        }

        internal static PeVTMethodFunction getForward(PeVTMethod method)
        {
            PeVTMethListEntry entry = getEntry(method.getName());
            return entry == null ? null : entry.mFwd;
        }

        internal static PeVTMethodFunction getInverse(PeVTMethod method)
        {
            PeVTMethListEntry entry = getEntry(method.getName());
            return entry == null ? null : entry.mInv;
        }

        internal static PeVTConstFunction getVTconstfunc(PeVTMethod method)
        {
            PeVTMethListEntry entry = getEntry(method.getName());
            return entry == null ? null : entry.mVTconstfunc;
        }

        internal static PeVTDefaultsFunction getDefaultsFunc(PeVTMethod method)
        {
            PeVTMethListEntry entry = getEntry(method.getName());
            return entry == null ? null : entry.mVTdefaultsfunc;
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
