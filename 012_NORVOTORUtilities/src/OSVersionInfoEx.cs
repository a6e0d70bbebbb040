/*
 * Builds a friendly description of the running Windows system from its version numbers, product
 * type, suite flags, product info code and service pack string. GetVersionEx is called lazily and
 * its struct is cached only after a successful call. The product type and suite masks are derived
 * from that struct, and the product info code comes from GetProductInfo. Each mask is cached once
 * computed. Name, Edition and ServicePack each map these values to text, and FullName joins them
 * with the OS bitness from Architecture. Every public getter catches exceptions and falls back to
 * an empty string, except FullName, which falls back to Environment.OSVersion text. GetTrueVersion
 * may replace the reported version with one queried from WMI.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace NORVOTOR.Utilities
{
    internal static class OSVersionInfoEx
    {
        /// <summary>
        /// Stays null until GetVersionEx succeeds. A failed call leaves it null, so later reads
        /// call the API again.
        /// </summary>
        private static OSVERSIONINFOEX? myOSVERSIONINFOEX = null;
        /// <summary>
        /// Unlike the struct cache, each mask cache stores its default before reading. Once set, a
        /// mask is not recomputed, even if version info becomes available later.
        /// </summary>
        private static BitMask<ProductType>? myProductTypeMask = null;
        private static BitMask<Suite>? mySuiteMask = null;
        private static BitMask<ProductInfo>? myProductInfoMask = null;

        /// <summary>
        /// The field order and the inline 128-character CSDVersion buffer follow the native
        /// OSVERSIONINFOEX. Marshal.SizeOf therefore includes the buffer when the size field is
        /// set.
        /// </summary>
        private struct OSVERSIONINFOEX
        {
            public int OSVersionInfoSize;
            public int MajorVersion;
            public int MinorVersion;
            public int BuildNumber;
            public int PlatformId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string CSDVersion;
            public Int16 ServicePackMajor;
            public Int16 ServicePackMinor;
            public Int16 SuiteMask;
            public byte ProductType;
            public byte Reserved;
        }

        /// <summary>
        /// The native call needs OSVersionInfoSize set before it is made; OSVERSIONINFO sets it.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetVersionEx")]
        static extern bool GetVersionEx(ref OSVERSIONINFOEX osVersionInfo);

        /// <summary>
        /// Writes the product code to productInfo. ProductInfoMask ignores the returned bool.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetProductInfo")]
        static extern bool GetProductInfo(
            int OSMajorVersion,
            int OSMinorVersion,
            int SpMajorVersion,
            int SpMinorVersion,
            out int productInfo);

        /// <summary>
        /// Values of the product type byte. Name and Edition only test for VER_NT_WORKSTATION, and
        /// treat everything else as a server.
        /// </summary>
        private enum ProductType : UInt32
        {
            VER_NT_WORKSTATION = 0x00000001,
            VER_NT_DOMAIN_CONTROLLER = 0x00000002,
            VER_NT_SERVER = 0x00000003,
        }

        /// <summary>
        /// Flag bits tested against the 16-bit suite mask.
        /// </summary>
        [Flags]
        private enum Suite : UInt32
        {
            VER_SUITE_SMALLBUSINESS = 0x00000001,
            VER_SUITE_ENTERPRISE = 0x00000002,
            VER_SUITE_BACKOFFICE = 0x00000004,
            VER_SUITE_COMMUNICATIONS = 0x00000008,
            VER_SUITE_TERMINAL = 0x00000010,
            VER_SUITE_SMALLBUSINESSRESTRICTED = 0x00000020,
            VER_SUITE_EMBEDDEDNT = 0x00000040,
            VER_SUITE_DATACENTER = 0x00000080,
            VER_SUITE_SINGLEUSERTS = 0x00000100,
            VER_SUITE_PERSONAL = 0x00000200,
            VER_SUITE_BLADE = 0x00000400,
            VER_SUITE_EMBEDDED_RESTRICTED = 0x00000800,
            VER_SUITE_SECURITY_APPLIANCE = 0x00001000,
            VER_SUITE_STORAGE_SERVER = 0x00002000,
            VER_SUITE_COMPUTE_SERVER = 0x00004000,
            VER_SUITE_WH_SERVER = 0x00008000,
        }

        /// <summary>
        /// Product codes are plain values, not flags. Edition tests them in its own order, and the
        /// first match wins.
        /// </summary>
        private enum ProductInfo
        {
            PRODUCT_UNDEFINED = 0x00000000,
            PRODUCT_ULTIMATE = 0x00000001,
            PRODUCT_PROFESSIONAL = 0x00000030,
            PRODUCT_HOME_BASIC = 0x00000002,
            PRODUCT_HOME_PREMIUM = 0x00000003,
            PRODUCT_ENTERPRISE = 0x00000004,
            PRODUCT_BUSINESS = 0x00000006,
            PRODUCT_STARTER = 0x0000000B,
            PRODUCT_CLUSTER_SERVER = 0x00000012,
            PRODUCT_DATACENTER_SERVER = 0x00000008,
            PRODUCT_DATACENTER_SERVER_CORE = 0x0000000C,
            PRODUCT_ENTERPRISE_SERVER = 0x0000000A,
            PRODUCT_ENTERPRISE_SERVER_CORE = 0x0000000E,
            PRODUCT_ENTERPRISE_SERVER_IA64 = 0x0000000F,
            PRODUCT_SMALLBUSINESS_SERVER = 0x00000009,
            PRODUCT_STANDARD_SERVER = 0x00000007,
            PRODUCT_STANDARD_SERVER_CORE = 0x0000000D,
            PRODUCT_WEB_SERVER = 0x00000011,
        }

        public static string FullName
        {
            get
            {
                try
                {
                    // An empty Name means the version was not recognized. In that case nothing is
                    // appended and the Environment.OSVersion fallback below is used.
                    StringBuilder fullname = new StringBuilder(Name);
                    if (fullname.Length > 0)
                    {
                        string editon = Edition;
                        if (!String.IsNullOrEmpty(editon))
                        {
                            fullname.Append(" ");
                            fullname.Append(editon);
                        }
                        string servicePack = ServicePack;
                        if (!String.IsNullOrEmpty(servicePack))
                        {
                            fullname.Append(" ");
                            fullname.Append(servicePack);
                        }
                        // Parts are joined with single spaces, and the bitness goes in
                        // parentheses. For example, "Windows 7" + "Ultimate Edition" + "Service
                        // Pack 1" + "64-bit" gives "Windows 7 Ultimate Edition Service Pack 1
                        // (64-bit)".
                        string architecture = Architecture.OSDescription;
                        if (!String.IsNullOrEmpty(architecture))
                        {
                            fullname.AppendFormat(" ({0})", architecture);
                        }

                        return fullname.ToString();
                    }
                }
                catch (System.Exception ex)
                {
                    ExceptionHandler.HandleVeryQuietly(ex);
                }
                // Reached when Name is empty or when building the string threw.
                try
                {
                    return Environment.OSVersion.ToString();
                }
                catch (System.Exception oex)
                {
                    ExceptionHandler.HandleVeryQuietly(oex);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the OS name.
        /// </summary>
        /// <returns>The OS friendly name.</returns>
        /// <remarks>The following notes are copied from the article titled <a href="http://www.codeproject.com/KB/cs/osversion.aspx">Finding the version of the currently installed Windows OS</a>.<br/>
        /// A caveat about using Environment.OSVersion.Version: It completely ignores Windows 95, 98, Me and does not disambiguate between Windows NT/2000/XP, even though there are differences between all of the platforms.
        /// You can solve this problem using the OSVersion.Platform property (which will be one of the VER_PLATFORM_* constants), then use the Environment.OSVersion.Version data in conjunction with the version data described above.Now, on to the code!
        /// On Windows 95, 98, Me you'll be able to map the VER_NT_WORKSTATION constant: VER_NT_WORKSTATION.95 = 4.0, Win.98 = 4.10, Win.Me = 4.90
        /// On NT4, 2000, XP*, and 2003 Server machines, you'll be able to map the VER_NT_WORKSTATION constant: VER_NT_WORKSTATION.NT 4 = 4.0, NT.2000 = 5.0, XP = 5.1, Win.2003 = 5.2 / Win.Vista / Win.2008 and Win.7 = 6.0x
        /// *Currently there is no SKU info available for the XP 64 bit machines (to be determined if it is Home or Pro).
        /// </remarks>
        public static string Name
        {
            // Chooses the name by platform, then by major and minor version, and uses the product
            // type to split workstation from server. For example, 6.1 with VER_NT_WORKSTATION
            // gives "Windows 7", and 6.1 otherwise gives "Windows Server 2008 R2". Any version not
            // listed returns an empty string.
            get
            {
                try
                {
                    System.OperatingSystem osInfo = Environment.OSVersion;
                    // The corrected version is used so the switches below see the version that WMI
                    // reports.
                    Version osTrueVersion = osInfo.GetTrueVersion();
                    BitMask<ProductType> productType = ProductTypeMask;
                    BitMask<Suite> productSuite = SuiteMask;
                    if (PlatformID.Win32Windows == osInfo.Platform)
                    {
                        switch (osTrueVersion.Minor)
                        {
                            case 0: return "Windows 95";
                            case 10:
                                {
                                    if (osTrueVersion.Revision.ToString() == "2222A")
                                        return "Windows 98 Second Edition";
                                    else
                                        return "Windows 98";
                                }
                            case 90: return "Windows Me";
                        }
                    }
                    else if (PlatformID.Win32NT == osInfo.Platform)
                    {
                        switch (osTrueVersion.Major)
                        {
                            case 3: return "Windows NT 3.51";
                            case 4: return "Windows NT 4.0";
                            case 5:
                                switch (osTrueVersion.Minor)
                                {
                                    case 0: return "Windows 2000";
                                    case 1: return "Windows XP";
                                    // For 5.2 the order matters. The R2 metric is checked first,
                                    // then the storage and home server suites. A workstation on a
                                    // 64-bit OS is named Windows XP, and everything else is Server
                                    // 2003. If the bitness is unknown, GetValueOrDefault gives
                                    // false and the result is Server 2003.
                                    case 2:
                                        if (SystemMetrics.GetMetric(SystemMetrics.Metric.SM_SERVERR2) != 0)
                                            return "Windows Server 2003 R2";
                                        else if (productSuite.Has(Suite.VER_SUITE_STORAGE_SERVER))
                                            return "Windows Storage Server 2003";
                                        else if (productSuite.Has(Suite.VER_SUITE_WH_SERVER))
                                            return "Windows Home Server";
                                        else if (productType.Is(ProductType.VER_NT_WORKSTATION) &&
                                            Architecture.OSIs64Bit.GetValueOrDefault() == true)
                                            return "Windows XP";
                                        else
                                            return "Windows Server 2003";
                                }
                                // Unlisted 5.x minors break out and end in the empty-string
                                // return.
                                break;
                            case 6:
                                switch (osTrueVersion.Minor)
                                {
                                    case 0:
                                        if (productType.Is(ProductType.VER_NT_WORKSTATION))
                                            return "Windows Vista";
                                        else
                                            return "Windows Server 2008";
                                    case 1:
                                        if (productType.Is(ProductType.VER_NT_WORKSTATION))
                                            return "Windows 7";
                                        else
                                            return "Windows Server 2008 R2";
                                    case 2:
                                        if (productType.Is(ProductType.VER_NT_WORKSTATION))
                                            return "Windows 8";
                                        else
                                            return "Windows Server 2012";
                                    case 3:
                                        if (productType.Is(ProductType.VER_NT_WORKSTATION))
                                            return "Windows 8.1";
                                        else
                                            return "Windows Server 2012 R2";
                                }
                                // Unlisted 6.x minors also end in the empty-string return.
                                break;
                            // Major 10 ignores the minor version; only the product type splits the
                            // two names.
                            case 10:
                                if (productType.Is(ProductType.VER_NT_WORKSTATION))
                                    return "Windows 10";
                                else
                                    return "Windows Server Technical Preview";
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    ExceptionHandler.HandleVeryQuietly(ex);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the edition of the operating system running on this computer.
        /// </summary>
        /// <returns>String that contains the edition of the operating system.</returns>
        public static string Edition
        {
            // Versions 3 and 4 use the product type, 5.x uses the product type and suite flags by
            // minor version, and 6 and later use the GetProductInfo code. Majors below 3 and
            // unlisted 5.x minors give an empty string.
            get
            {
                try
                {
                    Version osVersion = Environment.OSVersion.GetTrueVersion();
                    BitMask<ProductType> productType = ProductTypeMask;
                    BitMask<Suite> productSuite = SuiteMask;

                    //--- find out if a server or workstation version
                    if ((3 == osVersion.Major) || (4 == osVersion.Major))
                    {
                        //--- version 3 or 4
                        if (productType.Is(ProductType.VER_NT_WORKSTATION))
                        {
                            return "Workstation";
                        }
                        else
                        {
                            return "Server";
                        }
                    }
                    else if (5 == osVersion.Major)
                    {
                        switch (osVersion.Minor)
                        {
                            //--- find out if running under version 5.x
                            case 0x00:
                                // The checks run in order, so Datacenter wins over Enterprise when
                                // both suite bits are set.
                                if (productType.Is(ProductType.VER_NT_WORKSTATION))
                                    return "Professional";
                                if (productSuite.Has(Suite.VER_SUITE_DATACENTER))
                                    return "Datacenter Server";
                                if (productSuite.Has(Suite.VER_SUITE_ENTERPRISE))
                                    return "Advanced Server";
                                return "Server";
                            case 0x01: return productSuite.Has(Suite.VER_SUITE_PERSONAL) ? "Home Edition" : "Professional";
                            case 0x02:
                                // For 5.2 servers, compute cluster is tested first, then
                                // datacenter, enterprise and blade. The blade suite is reported as
                                // "Web Edition", and no matching bit gives "Standard Edition".
                                if (productType.Has(ProductType.VER_NT_WORKSTATION))
                                    return "Professional";
                                else
                                {
                                    if (productSuite.Has(Suite.VER_SUITE_COMPUTE_SERVER))
                                        return "Compute Cluster Edition";

                                    if (productSuite.Has(Suite.VER_SUITE_DATACENTER))
                                        return "Datacenter Edition";
                                    if (productSuite.Has(Suite.VER_SUITE_ENTERPRISE))
                                        return "Enterprise Edition";
                                    if (productSuite.Has(Suite.VER_SUITE_BLADE))
                                        return "Web Edition";
                                    return "Standard Edition";
                                }
                        }
                    }
                    else if (osVersion.Major >= 6)
                    {
                        // An undefined code, which is also the cached default when GetProductInfo
                        // throws, gives an empty edition.
                        BitMask<ProductInfo> productInfo = ProductInfoMask;
                        if (productInfo.Is(ProductInfo.PRODUCT_UNDEFINED))
                            return string.Empty;

                        // Tested in this fixed order; the first match decides, and an unlisted
                        // code falls through to empty.
                        if (productInfo.Has(ProductInfo.PRODUCT_ULTIMATE))
                            return "Ultimate Edition";
                        if (productInfo.Has(ProductInfo.PRODUCT_PROFESSIONAL))
                            return "Professional";
                        if (productInfo.Has(ProductInfo.PRODUCT_HOME_PREMIUM))
                            return "Home Premium Edition";
                        if (productInfo.Has(ProductInfo.PRODUCT_HOME_BASIC))
                            return "Home Basic Edition";
                        if (productInfo.Has(ProductInfo.PRODUCT_ENTERPRISE))
                            return "Enterprise Edition";
                        if (productInfo.Has(ProductInfo.PRODUCT_BUSINESS))
                            return "Business Edition";
                        if (productInfo.Has(ProductInfo.PRODUCT_STARTER))
                            return "Starter Edition";
                        if (productInfo.Has(ProductInfo.PRODUCT_CLUSTER_SERVER))
                            return "Cluster Server Edition";
                        if (productInfo.Has(ProductInfo.PRODUCT_DATACENTER_SERVER))
                            return "Datacenter Edition";
                        if (productInfo.Has(ProductInfo.PRODUCT_DATACENTER_SERVER_CORE))
                            return "Datacenter Edition (core installation)";
                        if (productInfo.Has(ProductInfo.PRODUCT_ENTERPRISE_SERVER))
                            return "Enterprise Edition";
                        if (productInfo.Has(ProductInfo.PRODUCT_ENTERPRISE_SERVER_CORE))
                            return "Enterprise Edition (core installation)";
                        if (productInfo.Has(ProductInfo.PRODUCT_ENTERPRISE_SERVER_IA64))
                            return "Enterprise Edition for Itanium-based Systems";
                        if (productInfo.Has(ProductInfo.PRODUCT_SMALLBUSINESS_SERVER))
                            return "Small Business Server";
                        if (productInfo.Has(ProductInfo.PRODUCT_STANDARD_SERVER))
                            return "Standard Edition";
                        if (productInfo.Has(ProductInfo.PRODUCT_STANDARD_SERVER_CORE))
                            return "Standard Edition (core installation)";
                        if (productInfo.Has(ProductInfo.PRODUCT_WEB_SERVER))
                            return "Web Server Edition";

                        return string.Empty; 
                    }
                }
                catch (System.Exception ex)
                {
                    ExceptionHandler.HandleVeryQuietly(ex);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the service pack information of the operating system running on this computer.
        /// </summary>
        /// <returns>String that contains the service pack information of the operating system.</returns>
        public static string ServicePack
        {
            // Returns the CSDVersion text as stored. When no version info is available, .Value
            // throws InvalidOperationException, which is caught, and the result is empty.
            get
            {
                try
                {
                    OSVERSIONINFOEX? osVersionInfoEx = OSVERSIONINFO;
                    return osVersionInfoEx.Value.CSDVersion;
                }
                catch (System.Exception ex)
                {
                    ExceptionHandler.HandleVeryQuietly(ex);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// The size field must be set before the call. Only a successful result is cached; a failed
        /// call or exception returns null, and the next read tries again.
        /// </summary>
        private static OSVERSIONINFOEX? OSVERSIONINFO
        {
            get
            {
                try
                {
                    if (!myOSVERSIONINFOEX.HasValue)
                    {
                        OSVERSIONINFOEX osVersionInfoEx = new OSVERSIONINFOEX();
                        osVersionInfoEx.OSVersionInfoSize = Marshal.SizeOf(typeof(OSVERSIONINFOEX));
                        if (GetVersionEx(ref osVersionInfoEx))
                        {
                            myOSVERSIONINFOEX = osVersionInfoEx;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    myOSVERSIONINFOEX = null;
                    ExceptionHandler.HandleVeryQuietly(ex);
                }
                return myOSVERSIONINFOEX;
            }
        }

        /// <summary>
        /// VER_NT_WORKSTATION is stored first, so a system without version info is treated as a
        /// workstation. The product type byte replaces it when version info exists.
        /// </summary>
        private static BitMask<ProductType> ProductTypeMask
        {
            get
            {
                try
                {
                    if (!myProductTypeMask.HasValue)
                    {
                        myProductTypeMask = ProductType.VER_NT_WORKSTATION;
                        OSVERSIONINFOEX? osVersionInfoEx = OSVERSIONINFO;
                        if (osVersionInfoEx != null)
                        {
                            myProductTypeMask = (BitMask<ProductType>)osVersionInfoEx.Value.ProductType;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    ExceptionHandler.HandleVeryQuietly(ex);
                }
                return myProductTypeMask.GetValueOrDefault();
            }
        }

        /// <summary>
        /// VER_SUITE_ENTERPRISE is stored first as the default when version info is missing.
        /// Otherwise the 16-bit SuiteMask is converted.
        /// </summary>
        private static BitMask<Suite> SuiteMask
        {
            get
            {
                try
                {
                    if (!mySuiteMask.HasValue)
                    {
                        mySuiteMask = Suite.VER_SUITE_ENTERPRISE;
                        OSVERSIONINFOEX? osVersionInfoEx = OSVERSIONINFO;
                        if (osVersionInfoEx != null)
                        {
                            mySuiteMask = (BitMask<Suite>)osVersionInfoEx.Value.SuiteMask;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    ExceptionHandler.HandleVeryQuietly(ex);
                }
                return mySuiteMask.GetValueOrDefault();
            }
        }

        /// <summary>
        /// PRODUCT_UNDEFINED is cached before the lookup, so an exception from GetTrueVersion or
        /// the native call leaves it cached. The service pack arguments are passed as 0, 0.
        /// </summary>
        private static BitMask<ProductInfo> ProductInfoMask
        {
            get
            {
                try
                {
                    if (!myProductInfoMask.HasValue)
                    {
                        myProductInfoMask = ProductInfo.PRODUCT_UNDEFINED;
                        Version osTrueVersion = Environment.OSVersion.GetTrueVersion();
                        int productInfo;
                        GetProductInfo(osTrueVersion.Major, osTrueVersion.Minor, 0, 0, out productInfo);
                        myProductInfoMask = (BitMask<ProductInfo>)productInfo;
                    }
                }
                catch (System.Exception ex)
                {
                    ExceptionHandler.HandleVeryQuietly(ex);
                }
                return myProductInfoMask.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Gets the true version for Windows versions 8.1 and higher.
        /// </summary>
        /// <param name="osInfo">The os info.</param>
        /// <returns>The os version reported by the system management class because .NET does not fully support all Windows versions.</returns>
        public static Version GetTrueVersion(this System.OperatingSystem osInfo)
        {
            // WMI is queried when the reported major is 6 or the minor is 2, for example a
            // reported 6.2. If WMI's first parsable version has the same major and minor, the
            // reported version is kept. Otherwise the WMI version is returned, or null when no row
            // parses.
            Version result = osInfo.Version;
            if (result.Major == 6 || result.Minor == 2)
            {
                // The scope string becomes \\MACHINENAME\root\cimv2, the cimv2 namespace on the
                // local machine.
                System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(
                    new System.Management.ManagementScope("\\\\" + System.Environment.MachineName + "\\root\\cimv2"),
                    new System.Management.WqlObjectQuery("SELECT Version FROM Win32_OperatingSystem"));
                System.Management.ManagementObjectCollection objects = searcher.Get();
                Version version = null;
                foreach (System.Management.ManagementObject currentObj in objects)
                {
                    // Version.TryParse sets version to null on failure. The loop stops at the
                    // first row that parses.
                    if (System.Version.TryParse(Convert.ToString(currentObj["Version"]), out version))
                    {
                        break;
                    }
                }

                if (null != version && version.Major == result.Major && version.Minor == result.Minor)
                {
                    return result;
                }

                return version;
            }
            return result;
        }
    }
}
