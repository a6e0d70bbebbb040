namespace ESRI.ArcGIS.PE {
    using System;

    /**
    Limits, defines and constants used in the Projection Engine.
    
    All lengths are in meters, including heights, earth radii and ellipsoidal axes (a,b,c).  All angles internal to the projection engine are in radians.
    */
    public class PeDefs {
        /** PE version string */
        public const string PE_VERSION_ESRI="10.3.1";

        /** EPSG version */
        public const string PE_VERSION_EPSG="8.6.2";
        /** PE version - major. */
        public const int PE_VERSION_MAJOR=10;
        /** PE version - minor. */
        public const int PE_VERSION_MINOR=3;
        /** PE version - release. */
        public const int PE_VERSION_RELEASE=1;

        /* limits and maximums */
        /** maximum size of a string buffer for any numerical conversions. */
        public const int PE_BUFFER_MAX=3072;
        /** maximum size of names. */
        public const int PE_NAME_MAX=80;
        /** maximum size of authority names. */
        public const int PE_AUTH_MAX=16;
        /** maximum size of a number converted to a string. */
        public const int PE_NUMBUF_MAX=32;
        /** maximum size of GARS grid designations. */
        public const int PE_GARS_MAX=8;
        /** maximum size of GEOREF grid designations. */
        public const int PE_GEOREF_MAX=24;
        /** maximum size of MGRS grid designations. */
        public const int PE_MGRS_MAX=24;
        /** maximum size of USNG grid designations. */
        public const int PE_USNG_MAX=36;
        /** maximum size of decimal degree format designations. */
        public const int PE_DD_MAX=64;
        /** maximum size of sexagesimal degree format designations. */
        public const int PE_DMS_MAX=64;
        /** maximum size of degree decimal minute format designations. */
        public const int PE_DDM_MAX=64;
        /** maximum size of UTM coordinates. */
        public const int PE_UTM_MAX=24;
        /** maximum size of generic strings. */
        public const int PE_GENERIC_MAX=64;
        /** maximum number of projection parameters. */
        public const int PE_PARM_MAX=16;
        /** maximum number of parameters in an array. */
        public const int PE_ARRAY_MAX=16;
        /** maximum size of source metadata strings. */
        public const int PE_MSGSRC_MAX=256;
        /** maximum size of a message buffer before catenation. */
        public const int PE_MSGBUF_MAX=256;

        /* PeObject hdr type */
        /** no object. */
        public const int PE_TYPE_NONE=0;
        /** geographic coord system. */
        public const int PE_TYPE_GEOGCS=1;
        /** projected coord system. */
        public const int PE_TYPE_PROJCS=2;
        /** geographic or projected coord system. */
        public const int PE_TYPE_COORDSYS=3;
        /** vertical coord system. */
        public const int PE_TYPE_VERTCS=8;
        /** geoxyzcs coord system. */
        public const int PE_TYPE_GEOXYZCS=4;
        /** hvcoordsys coord system. */
        public const int PE_TYPE_HVCOORDSYS=16;
        /** horizontal datum. */
        public const int PE_TYPE_DATUM=32;
        /** vertical datum. */
        public const int PE_TYPE_VDATUM=64;
        /** vertical/horizontal datum. */
        public const int PE_TYPE_HVDATUM=96;
        /** horizontal geog transformation. */
        public const int PE_TYPE_GEOGTRAN=128;
        /** vertical transformation. */
        public const int PE_TYPE_VERTTRAN=524288;
        /** linear units. */
        public const int PE_TYPE_LINUNIT=256;
        /** angular units. */
        public const int PE_TYPE_ANGUNIT=512;
        /** linear or angular units. */
        public const int PE_TYPE_UNIT=768;
        /** areal units. */
        public const int PE_TYPE_AREAUNIT=67108864;
        /** primem. */
        public const int PE_TYPE_PRIMEM=1024;
        /** sphereoid. */
        public const int PE_TYPE_SPHEROID=2048;
        /** geog, geocentric or projection method. */
        public const int PE_TYPE_METHOD=4096;
        /** horizontal method. */
        public const int PE_TYPE_HTMETHOD=8192;
        /** vertical method. */
        public const int PE_TYPE_VTMETHOD=1048576;
        /** projection. */
        public const int PE_TYPE_PROJECTION=16384;
        /** parameter; */
        public const int PE_TYPE_PARAMETER=32768;
        /** authority. */
        public const int PE_TYPE_AUTHORITY=65536;
        /** adjhcs. */
        public const int PE_TYPE_ADJHCS=131072;
        /** array. */
        public const int PE_TYPE_ARRAY=262144;
        /** metadata. */
        public const int PE_TYPE_METADATA=16777216;
        /** defstring. */
        public const int PE_TYPE_DEFSTRING=33554432;
        /** areainfo. */
        public const int PE_TYPE_AREAINFO=2097152;
        /** description. */
        public const int PE_TYPE_DESCRIPTION=4194304;
        /** display name. */
        public const int PE_TYPE_DISPNAME=8388608;
        /** All. */
        public const int PE_TYPE_ALL=119537663;

        /* type names */
        /** geogcs. */
        public const string PE_NAME_GEOGCS="geogcs";
        /** projcs. */
        public const string PE_NAME_PROJCS="projcs";
        /** coordsys (geocentric). */
        public const string PE_NAME_COORDSYS="coordsys";
        /** vertcs. */
        public const string PE_NAME_VERTCS="vertcs";
        /** geoxyzcs. */
        public const string PE_NAME_GEOXYZCS="geoxyzcs";
        /** hvcoordsys. */
        public const string PE_NAME_HVCOORDSYS="hvcoordsys";
        /** datum. */
        public const string PE_NAME_DATUM="datum";
        /** vdatum. */
        public const string PE_NAME_VDATUM="vdatum";
        /** hvdatum. */
        public const string PE_NAME_HVDATUM="hvdatum";
        /** geogtran. */
        public const string PE_NAME_GEOGTRAN="geogtran";
        /** verttran. */
        public const string PE_NAME_VERTTRAN="verttran";
        /** linunit. */
        public const string PE_NAME_LINUNIT="linunit";
        /** angunit. */
        public const string PE_NAME_ANGUNIT="angunit";
        /** unit. */
        public const string PE_NAME_UNIT="unit";
        /** areaunit. */
        public const string PE_NAME_AREAUNIT="areaunit";
        /** primem. */
        public const string PE_NAME_PRIMEM="primem";
        /** spheroid. */
        public const string PE_NAME_SPHEROID="spheroid";
        /** method. */
        public const string PE_NAME_METHOD="method";
        /** htmethod. */
        public const string PE_NAME_HTMETHOD="htmethod";
        /** vtmethod. */
        public const string PE_NAME_VTMETHOD="vtmethod";
        /** projection. */
        public const string PE_NAME_PROJECTION="projection";
        /** parameter. */
        public const string PE_NAME_PARAMETER="parameter";
        /** authority. */
        public const string PE_NAME_AUTHORITY="authority";
        /** adjhcs. */
        public const string PE_NAME_ADJHCS="adjhcs";
        /** array. */
        public const string PE_NAME_ARRAY="array";
        /** metadata. */
        public const string PE_NAME_METADATA="metadata";
        /** area. */
        public const string PE_NAME_AREAINFO="areainfo";
        /** defstring */
        public const string PE_NAME_DEFSTRING="defstring";

        /* abbreviated type names */
        /** geogcs. */
        public const string PE_ABBR_GEOGCS="gcs";
        /** projcs. */
        public const string PE_ABBR_PROJCS="pcs";
        /** coordsys. */
        public const string PE_ABBR_COORDSYS="crs";
        /** vertcs. */
        public const string PE_ABBR_VERTCS="vcs";
        /** geoxyzcs. */
        public const string PE_ABBR_GEOXYZCS="xyz";
        /** hvcoordsys */
        public const string PE_ABBR_HVCOORDSYS="hvc";
        /** datum. */
        public const string PE_ABBR_DATUM="dat";
        /** vdatum. */
        public const string PE_ABBR_VDATUM="vdt";
        /** hvdatum. */
        public const string PE_ABBR_HVDATUM="hvd";
        /** geogtran. */
        public const string PE_ABBR_GEOGTRAN="gtf";
        /** verttran. */
        public const string PE_ABBR_VERTTRAN="vtf";
        /** linunit. */
        public const string PE_ABBR_LINUNIT="lin";
        /** angunit. */
        public const string PE_ABBR_ANGUNIT="ang";
        /** unit. */
        public const string PE_ABBR_UNIT="uni";
        /** areaunit. */
        public const string PE_ABBR_AREAUNIT="are";
        /** primem. */
        public const string PE_ABBR_PRIMEM="pri";
        /** spheroid. */
        public const string PE_ABBR_SPHEROID="sph";
        /** method. */
        public const string PE_ABBR_METHOD="mth";
        /** htmethod. */
        public const string PE_ABBR_HTMETHOD="htm";
        /** vtmethod. */
        public const string PE_ABBR_VTMETHOD="vtm";
        /** projection. */
        public const string PE_ABBR_PROJECTION="prj";
        /** parameter. */
        public const string PE_ABBR_PARAMETER="par";
        /** authority. */
        public const string PE_ABBR_AUTHORITY="ath";
        /** adjhcs. */
        public const string PE_ABBR_ADJHCS="adj";
        /** array. */
        public const string PE_ABBR_ARRAY="arr";
        /** metadata. */
        public const string PE_ABBR_METADATA="mda";
        /** areainfo. */
        public const string PE_ABBR_AREAINFO="inf";
        /** defstring */
        public const string PE_ABBR_DEFSTRING="def";

        /* string modes */
        /** No string options. */
        public const int PE_STR_OPTS_NONE=0x0000;
        /** no authority. */
        public const int PE_STR_AUTH_NONE=0x0000;
        /** top level authority. */
        public const int PE_STR_AUTH_TOP=0x0001;
        /** all levels of authority. */
        public const int PE_STR_AUTH_ALL=0x0002;
        /** Authority mode mask. */
        public const int PE_STR_AUTH_MODES=0x0003;
        /** Show authority version number. */
        public const int PE_STR_AUTH_VERSION=0x0004;
        /** no name. */
        public const int PE_STR_NAME_NONE=0x0000;
        /** top level name. */
        public const int PE_STR_NAME_TOP=0x0010;
        /** all levels of name. */
        public const int PE_STR_NAME_ALL=0x0020;
        /** name mode mask. */
        public const int PE_STR_NAME_MODES=0x0030;
        /** display name only. */
        public const int PE_STR_NAME_DISPLAY=0x0040;
        /** canonical name only. */
        public const int PE_STR_NAME_CANON=0x0080;
        /** expanded string with no separation */
        public const int PE_STR_EXP_NONE=0x0000;
        /** expanded string indentation with spaces */
        public const int PE_STR_EXP_SPACE=0x0100;
        /** expanded string indentation with tabs */
        public const int PE_STR_EXP_TAB=0x0200;
        /** expanded string indentation mask */
        public const int PE_STR_EXP_MODES=0x0300;
        /** .prj format = WKT */
        public const int PE_STR_FMT_WKT=0x1000;
        /** .prj format = XML */
        public const int PE_STR_FMT_XML=0x2000;
        /** .prj format mask */
        public const int PE_STR_FMT_MODES=0x3000;
        /// <summary>
        /// Keeps metadata out of the text output; PeHVCoordsys.toString tests this bit. The bit
        /// 0x4000 lies above every mode mask, so it combines with any other option, e.g.
        /// PE_STR_AUTH_TOP|PE_STR_FMT_WKT|PE_STR_NO_METADATA is 0x5001. The other groups are read
        /// through their masks (PE_STR_AUTH_MODES, PE_STR_NAME_MODES, PE_STR_EXP_MODES,
        /// PE_STR_FMT_MODES), and each NONE value is 0. Test a group by masking rather than by
        /// checking a single bit.
        /// </summary>
        public const int PE_STR_NO_METADATA=0x4000;

        /* authority names */
        /** ESRI. */
        public const string PE_AUTHORITY_ESRI="ESRI";
        /** EPSG. */
        public const string PE_AUTHORITY_EPSG="EPSG";
        /** user defined. */
        public const string PE_AUTHORITY_USER="CUSTOM";
        /** any authority. */
        public const string PE_AUTHORITY_ANY="*";

        /* status */
        /** none. */
        public const int PE_STATUS_NONE=0x0;
        /** message creation flag. This bit is rarely needed by users. */
        public const int PE_STATUS_NEW=0x1;
        /** message String() flag. This bit is rarely needed by users. */
        public const int PE_STATUS_STRING=0x2;
        /** no name or string. Only a code has been specified. */
        public const int PE_STATUS_CODE=0x4;
        /** user defined. */
        public const int PE_STATUS_USER=0x8;
        /** full pedigree. */
        public const int PE_STATUS_REGULAR=0xf;
        /** code changed */
        public const int PE_STATUS_CODECHANGE=0x10;
        /** discontinued. */
        public const int PE_STATUS_DISCONTINUED=0x20;
        /** dead. */
        public const int PE_STATUS_DEAD=0x40;
        /** do not use */
        public const int PE_STATUS_DONOTUSE=0x80;
        /** all special conditions */
        public const int PE_STATUS_SPECIAL=0x70;
        /** all status bits */
        public const int PE_STATUS_STATE=0x7f;
        /** All. */
        public const int PE_STATUS_ALL=0xff;

        /* grid */
        /** point outside. */
        public const int PE_POINT_OUTSIDE=0;
        /** point on edge, but no vertex. */
        public const int PE_POINT_ON_EDGE=1;
        /** point on vertex. */
        public const int PE_POINT_ON_EDGE_VERTEX=3;
        /** point inside. */
        public const int PE_POINT_INSIDE=4;

        /* extent */
        /** no intersection. */
        public const int PE_EXTENT_INTERSECT_NONE=0;
        /** extent unknown. */
        public const int PE_EXTENT_INTERSECT_UNKNOWN=1;
        /** partial intersection arg2. */
        public const int PE_EXTENT_INTERSECT_PARTIAL2=2;
        /** partial intersection arg1. */
        public const int PE_EXTENT_INTERSECT_PARTIAL1=3;
        /** full intersection. */
        public const int PE_EXTENT_INTERSECT_FULL=4;

        /* constants */
        /** Bad extent or unknown failure. */
        public const int PE_CONSTANTS_BADEXTENT=-2;
        /** Could not open/load file and no alternative. */
        public const int PE_CONSTANTS_CANTLOAD=-1;
        /** no data. */
        public const int PE_CONSTANTS_NOTLOADED=0;
        /** data loaded and ready for use. */
        public const int PE_CONSTANTS_LOADED=1;
        /** entire file or chunk not used. */
        public const int PE_CONSTANTS_NOTUSED=2;

        /* spherical */
        /** radius for sphere. */
        public const int PE_SPH_A=0;
        /** 0 for sphere. */
        public const int PE_SPH_E2=1;

        /* coordinates */
        /** 1st coordinate of auxiliary units. */
        public const int PE_COORD_LAM=0;
        /** 1st coordinate of decimal degrees. */
        public const int PE_COORD_LON=0;
        /** 2nd coordinate of auxiliary units. */
        public const int PE_COORD_PHI=1;
        /** 2nd coordinate of decimal degrees. */
        public const int PE_COORD_LAT=1;
        /** 1st coordinate of grid. */
        public const int PE_COORD_X=0;
        /** 2nd coordinate of grid. */
        public const int PE_COORD_Y=1;

        /* parameters, all angles are in auxiliary units (equal to radians) unless otherwise stated */
        /** x origin. */
        public const int PE_PARM_X0=0;
        /** y origin. */
        public const int PE_PARM_Y0=1;
        /** central meridian. */
        public const int PE_PARM_LAM0=2;
        /** central meridian. */
        public const int PE_PARM_LON0=2;
        /** parameter 1, alias for standard parallel 2. */
        public const int PE_PARM_LAM1=8;
        /** parameter 1, alias for standard parallel 2. */
        public const int PE_PARM_LON1=8;
        /** parameter 2, alias for standard parallel 1. */
        public const int PE_PARM_LAM2=9;
        /** parameter 2, alias for standard parallel 1. */
        public const int PE_PARM_LON2=9;
        /** Rotated Mercator origin. */
        public const int PE_PARM_LAMC=10;
        /** Rotated Mercator origin. */
        public const int PE_PARM_LONC=10;
        /** latitude of origin. */
        public const int PE_PARM_PHI0=6;
        /** latitude of origin. */
        public const int PE_PARM_LAT0=6;
        /** standard parallel 1. */
        public const int PE_PARM_PHI1=3;
        /** standard parallel 1. */
        public const int PE_PARM_LAT1=3;
        /** standard parallel 2. */
        public const int PE_PARM_PHI2=4;
        /** standard parallel 2. */
        public const int PE_PARM_LAT2=4;
        /** Rotated Mercator origin. */
        public const int PE_PARM_PHIC=11;
        /** Rotated Mercator origin. */
        public const int PE_PARM_LATC=11;
        /** scale factor. */
        public const int PE_PARM_K0=5;
        /** alpha */
        public const int PE_PARM_ALPHA=7;
        /** height. */
        public const int PE_PARM_HEIGHT=15;
        /** parameter 12 */
        public const int PE_PARM_XS=12;
        /** parameter 13 */
        public const int PE_PARM_YS=13;
        /** parameter 14 */
        public const int PE_PARM_XYR=14;
        /** auxiliary sphere selection. */
        public const int PE_PARM_AUXS=12;
        /** hemisphere option */
        public const int PE_PARM_OPTION=15;

        /*vertical/horizontal parameters*/
        public const int PE_PARM_DX=0;
        /// <summary>
        /// These indices reuse slots 0 to 15 of the same parameter array the projection parameters
        /// use (PE_PARM_MAX is 16), so a slot's meaning depends on the method reading it. Slot 0,
        /// for instance, is PE_PARM_X0, PE_PARM_DX, PE_PARM_VO or PE_PARM_Z0.
        /// </summary>
        public const int PE_PARM_DY=1;
        public const int PE_PARM_DZ=2;
        public const int PE_PARM_RX=3;
        public const int PE_PARM_RY=4;
        public const int PE_PARM_RZ=5;
        public const int PE_PARM_DS=6;
        public const int PE_PARM_XCR=7;
        public const int PE_PARM_YCR=8;
        public const int PE_PARM_ZCR=9;
        public const int PE_PARM_DLON=10;
        public const int PE_PARM_DLAT=11;
        /// <summary>
        /// This group leaves slots 12 to 14 unassigned.
        /// </summary>
        public const int PE_PARM_ND=15;

        /** Datum Array - vertical origin  */
        public const int PE_PARM_VO=0;
        /** Datum Array - z offset of 1st layer  */
        public const int PE_PARM_LAME=2;
        /** Datum Array - z offset of nth layer  */
        public const int PE_PARM_PHIE=6;
        /** Datum Array - interpolation algorithm  */
        public const int PE_PARM_INTERP=12;
        /** Datum Array - number of nodes in latitude dimension  */
        public const int PE_PARM_INCN=13;
        /** Datum Array - number of nodes in longitude dimension  */
        public const int PE_PARM_INCE=14;
        public const int PE_VTM_INTERP_BILINEAR=2;
        public const int PE_VTM_INTERP_BIQUADRATIC=3;
        public const int PE_VTM_INTERP_BICUBIC=4;


        /// <summary>
        /// These are slots 0 and 1 again, shared with PE_PARM_X0/Y0 and PE_PARM_DX/DY.
        /// </summary>
        public const int PE_PARM_Z0=0;
        public const int PE_PARM_DIR=1;

        /** authalic spheroid selection */
        public const int PE_AUXS_USE_SEMI_MAJOR_RADIUS_N=0;
        /// <summary>
        /// Consecutive plain values from 0 to 3, continuing from PE_AUXS_USE_SEMI_MAJOR_RADIUS_N;
        /// they are not bits.
        /// </summary>
        public const int PE_AUXS_USE_SEMI_MINOR_RADIUS_N=1;
        public const int PE_AUXS_USE_AUTHALIC_RADIUS_ONLY_N=2;
        public const int PE_AUXS_USE_AUTHALIC_SPHERE_N=3;

        /// <summary>
        /// These are plain values, not bits: 3 means NORMAL_SECTION, never LOXODROME combined with
        /// GREAT_ELLIPTIC.
        /// </summary>
        public const int PE_LINETYPE_GEODESIC=0;
        public const int PE_LINETYPE_LOXODROME=1;
        public const int PE_LINETYPE_GREAT_ELLIPTIC=2;
        public const int PE_LINETYPE_NORMAL_SECTION=3;

        /* types */
        /** epsilon (2^-47). */
        public const double PE_EPS=(double)(1.0/140737488355328L);
        /** epsilon is clearly too large for checking convergence in temp[0]+1==temp[0] tests, but works better in practice. */
        public const double PE_EPS52=(double)(1.0/4503599627370496L);
        /** epsilon is clearly too large for checking convergence in temp[0]+1==temp[0] tests, but works better in practice. */
        public const double PE_EPS53=(double)(1.0/9007199254740992L);
        /** Pi. */
        public const double PE_PI=Math.PI;
        /** Pi/2 (90 degrees). */
        public const double PE_PI2=Math.PI/2.0;
        /** Pi/3 (60 degrees). */
        public const double PE_PI3=Math.PI/3.0;
        /** Pi/4 (45 degrees). */
        public const double PE_PI4=Math.PI/4.0;
        /** Pi/36 (5 degrees). */
        public const double PE_PI36=Math.PI/36.0;
        /** 2Pi (360 degreees). */
        public const double PE_2PI=2*Math.PI;
        /** 2Pi/3 (120 degrees). */
        public const double PE_2PI3=2*Math.PI/3.0;
        /** convert degrees to radians */
        public const double PE_PI180=Math.PI/180;
        /** convert radians to degrees */
        public const double PE_180PI=180/Math.PI;
        /** sqrt 2 */
        public const double PE_SQRT2=1.4142135623730950488016887242096;
        /** sqrt 3 */
        public const double PE_SQRT3=1.73205080756887729352744634151;

        /** convert arc-second to radians */
        public const double PE_ARCSEC_TO_RAD=(PE_PI/180.0)/3600.0;
        /** convert parts-per-million to one */
        public const double PE_PPM_TO_ONE=(1.0/1000000.0);

        /** WGS-84 semimajor axis (meters) */
        public const double PE_WGS84_A=(6378137.0);
        /** WGS-84 flattening */
        public const double PE_WGS84_F=(1/298.257223563);
        /** WGS-84 squared eccentricity */
        public const double PE_WGS84_E2=(2*PE_WGS84_F-PE_WGS84_F*PE_WGS84_F);

        /// <summary>
        /// In these direction codes, 1_TO_2 and P_TO_G are both 0, and 2_TO_1 and G_TO_P are both
        /// 1. A direction value alone does not tell which pair was meant.
        /// </summary>
        public const int PE_TRANSFORM_1_TO_2=0;
        public const int PE_TRANSFORM_2_TO_1=1;
        public const int PE_TRANSFORM_P_TO_G=0;
        public const int PE_TRANSFORM_G_TO_P=1;

        public const double PE_ACCURACY_NONE=999.0;

        /* horizon types */
        public const int PE_HORIZON_RECT=0;
        /// <summary>
        /// Shape codes are plain values from 0 to 3, not bits, so only one applies to a horizon.
        /// </summary>
        public const int PE_HORIZON_POLY=1;
        public const int PE_HORIZON_LINE=2;
        public const int PE_HORIZON_POINT=3;
        /// <summary>
        /// The inclusion flag is a separate field from the shape codes above and reuses 0 and 1. A
        /// value of 1 therefore reads as PE_HORIZON_POLY or PE_HORIZON_INCLUSIVE depending on the
        /// field it comes from.
        /// </summary>
        public const int PE_HORIZON_EXCLUSIVE=0;
        public const int PE_HORIZON_INCLUSIVE=1;
        public const double PE_HORIZON_DELTA=2.0e-7;
        public const double PE_METER_DELTA=1.0e-6;
        /// <summary>
        /// Angles are in radians. On the WGS-84 semimajor axis, 2e-13 rad spans 6378137 × 2e-13 ≈
        /// 1.3e-6 m, close to PE_METER_DELTA.
        /// </summary>
        public const double PE_RADIAN_DELTA=2.0e-13;

        /* horizon replication modes */
        public const int PE_HORIZON_REPLICATE_NONE=0;
        /// <summary>
        /// BOTH (3) equals RIGHT (1) | LEFT (2), so a mode can be tested bitwise. For example,
        /// (mode &amp; PE_HORIZON_REPLICATE_LEFT) != 0 holds for both LEFT and BOTH.
        /// </summary>
        public const int PE_HORIZON_REPLICATE_RIGHT=1;
        public const int PE_HORIZON_REPLICATE_LEFT=2;
        public const int PE_HORIZON_REPLICATE_BOTH=3;
    }
}
