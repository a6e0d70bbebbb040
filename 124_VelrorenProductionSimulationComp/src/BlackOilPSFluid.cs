/*
 * Connects a domain black-oil fluid description to a native black-oil engine and reads the
 * engine's flash results back. GenerateEngineBlackOil builds an instance that resets the engine
 * library, pushes ratios, gravities, correlations, thermal data and calibration points, and can
 * then save it as a handle or text descriptor. Each engine call goes through a typed helper that
 * takes the engine lock, calls one native getter or setter, checks its status and unlocks in a
 * finally block. Three static tables map each enum to an engine code, unit and allowed range.
 * Values are converted between SI and engine units, and the engine's undefined sentinel becomes
 * NaN.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

namespace Velroren.Production.Simulation.Components
{
    /// <summary>
    /// Dispose sends the ResetFluid action to the engine under the lock. The finalizer runs without
    /// the lock and calls boc_precious with a zero handle whenever m_BOHandle is nonzero. Both rely
    /// on m_BOHandle, which the handle constructor, bo_save and bo_put_blob assign.
    /// </summary>
    class BlackOilPSFluid : PSFluid, IDisposable
    {
        #region PopTypes

		/*
		**	Correlation constants
		*/
        public enum CORR
		{
			/*first corr table begins*/
			AGA8 = 0,
			/// <summary>
			/// Members are numbered 0 to 24 in alphabetical order up to VANWINGEN, with later
			/// entries appended after it. The subset enums below copy their values from here, so
			/// casting between a subset and CORR keeps the same correlation.
			/// </summary>
			BEAL = 1,
			BEGROB = 2,
			CHEWCON = 3,		/* obsolete, need for Viscosity correlation backwards compatibility */
			DPR = 4,
			GLASO = 5,
			GOPAL = 6,
			HALLYAR = 7,
			HPPAC = 8,			/* obsolete, need for rs correlation backwards compatibility */
			KART = 9,
			KHAN = 10,			/* obsolete, need for API correlation backwards compatibility */
			KOUZEL = 11,
			LASATER = 12,		/* obsolete, now computed using Poettmann Carpenter with Lasater factor Hn */
			LEE = 13,
			NONE = 14,
			STANDING = 15,
			TABLE = 16,			/* obsolete, only select data from the tables */
			TSTANDING = 17,
			USER = 18,
			VANWINGEN = 19,		/* obsolete, need for Viscosity correlation backwards compatibility */
			VAZBEG = 20,
			GHETTO = 21,
			HOSSAIN = 22,
			ELSHARKAWY = 23,
			PETROSKY = 24,
		};

        /// <summary>
        /// Holds no flag other than None. SetDebug takes a plain int, so this enum is not needed to
        /// call it.
        /// </summary>
        public enum DebugFlags
        {
            None = 0            
        }
        /// <summary>
        /// The values are passed to boc_set as integers. bo_set sends them with a status check,
        /// Dispose sends ResetFluid directly, and ResetFluidLibrary's catch block sends
        /// ResetLibrary directly without checking the returned status.
        /// </summary>
        public enum Action
        {			
			ResetFluid = 1,
			ResetLibrary = 2,
			ResetCalibration = 3,
        }
        /// <summary>
        /// Values run from 0 to 3, with None at 0. No member in this class reads or writes a value
        /// of this type.
        /// </summary>
        public enum BubblePoint
        {
            None = 0,
            PresTempOnly = 1,
            SPPresTempGOR = 2,
            MPPresTempGOR = 3
        }
        /// <summary>
        /// DBubType fills this enum by parsing the engine's DBUBTYPE string. Enum.Parse accepts
        /// either a member name ("FVF") or numeric text ("0"), and throws ArgumentException for any
        /// other text.
        /// </summary>
        public enum DBUBTYPE
        {
            FVF = 0,
            DENS = 1
        }
        /// <summary>
        /// BEAL, BEGROB and GLASO are written as literals 1, 2 and 5, which match their CORR
        /// values. The other members are cast from CORR, so every value here equals the CORR value
        /// of the same name.
        /// </summary>
        public enum DOVCORR
        {
            BEAL = 1,
            BEGROB = 2,
            GLASO = 5,
            KART = (int) CORR.KART,
			GHETTO = (int) CORR.GHETTO,
			HOSSAIN = (int) CORR.HOSSAIN,
			ELSHARKAWY = (int) CORR.ELSHARKAWY
        }
        /// <summary>
        /// Each member is cast from CORR, so a numeric GASZCORR value can be cast to CORR to find
        /// its entry in CorrProps.
        /// </summary>
        public enum GASZCORR
        {
			STANDING = (int) CORR.STANDING,
			AGA8 = (int)CORR.AGA8,
			HALLYAR = (int)CORR.HALLYAR,
			TSTANDING = (int)CORR.TSTANDING,
			DPR = (int) CORR.DPR,
			GOPAL = (int) CORR.GOPAL
        }
        /// <summary>
        /// GType parses the engine's GTYPE string into this enum. The values 0 to 3 follow the
        /// order of the GLR, GOR, LGR and OGR rows in the Properties enum.
        /// </summary>
        public enum GTYPE
        {
           GLR = 0,
           GOR = 1,
           LGR = 2,
           OGR = 3
        }
        /// <summary>
        /// Holds a single member, cast from CORR.LEE.
        /// </summary>
        public enum GVCORR
        {
            LEE = (int) CORR.LEE
        }
        /// <summary>
        /// CHEWCON and KHAN are marked obsolete in CORR but remain selectable here. Their numeric
        /// values still match CORR.
        /// </summary>
        public enum LOVCORR
        {
            CHEWCON = (int)CORR.CHEWCON,
            BEGROB = (int) CORR.BEGROB,
            KART = (int) CORR.KART,
            KHAN = (int) CORR.KHAN,
			GHETTO = (int) CORR.GHETTO,
			HOSSAIN = (int) CORR.HOSSAIN,
			ELSHARKAWY = (int) CORR.ELSHARKAWY
        }
        /// <summary>
        /// ODType parses the engine's ODTYPE string into this enum, either by name or by numeric
        /// text.
        /// </summary>
        public enum ODTYPE
        {
            DOD = 0,
            API = 1
        }
        /// <summary>
        /// Holds a single member, so Vasquez &amp; Beggs is the only value this enum can express
        /// above the bubble point.
        /// </summary>
        public enum OFVFABP
        {
            VAZBEG = (int) CORR.VAZBEG
        }
        /// <summary>
        /// The values are cast from CORR, so VAZBEG is 20, STANDING is 15 and KART is 9.
        /// </summary>
        public enum OFVFBBP
        {
            VAZBEG = (int) CORR.VAZBEG,
            STANDING = (int) CORR.STANDING,
            KART = (int) CORR.KART
        }
        /// <summary>
        /// Holds a single member, cast from CORR.VAZBEG.
        /// </summary>
        public enum OILZCORR
        {
            VAZBEG = (int) CORR.VAZBEG
        }
        /// <summary>
        /// The numeric values do not index oilProps. GetOilProp finds a row by linear search on
        /// enumValue, so NECLIMIT and NECRATIO can hold 62 and 63 while sitting before PA, TA and
        /// VA (59 to 61). The group comments repeat the groupIndex column of oilProps.
        /// </summary>
        public enum Properties
        {
            //group 0
            WSG                 = 0,           /* water specific gravity */
            WSAL                = 1,           /* water salinity (ppm) */
            GSG                 = 2,           /* gas          specific gravity */
           
            //group 1
            DOD                 = 3,           /* dead oil density */
            API                 = 4,           /* API gravity */
           
            //group 2
            GLR                 = 5,           /* gas liquid ratio */
            GOR                 = 6,           /* gas oil ratio */
            LGR                 = 7,           /* liquid gas ratio */
            OGR                 = 8,           /* oil gas ratio */
            /// <summary>
            /// The oilProps row for GLRATI has canSet false, so SetOilProperty throws for it. It
            /// can only be read through GetOilProperty.
            /// </summary>
            GLRATI              = 9,           /* actual gas liquid ratio, getter only */
           
            //group 3
            WCUT                = 10,          /* watercut% by volume in the liquid */
            WGR                 = 11,          /* water gas ratio */
            GWR                 = 12,          /* gas water ratio */
            /// <summary>
            /// As with GLRATI, this row is read-only in oilProps. SetOilProperty rejects it after
            /// the unit conversion step.
            /// </summary>
            WRATI               = 13,          /* actual gas liquid ratio, getter only */
           
            //group 4
            T1                  = 14,          /* dead oil temperature and viscosity point 1 */
            T2                  = 15,          /* dead oil temperature and viscosity point 2 */
            V1                  = 16,          /* dead oil temperature and viscosity point 1 */
            V2                  = 17,          /* dead oil temperature and viscosity point 2 */
           
            //group 5
            CPG                 = 18,          /* specific heat of gas */
            CPO                 = 19,          /* specific heat of oil */
            CPW                 = 20,          /* specific heat of water */
           
            //group 6
            KGAS                = 21,          /* thermal conductivity of gas */
            KOIL                = 22,          /* thermal conductivity of oil */
            KWTR                = 23,          /* thermal conductivity of water */
           
            //group 7
            PSAT                = 24,          /* single point calib. pressure - gas sat */
            TSAT                = 25,          /* single point calib. temperature - gas sat */
            GSAT                = 26,          /* single point calib. gas solution ratio */
           
            //group 8
            PFVFRN              = 27,          /* single point calib. pressure - fvf/density */
            TFVFRN              = 28,          /* single point calib. temperature - fvf/density */
            CFVFRN              = 29,          /* single point calib. fvf coefficient */
            DFVFRN              = 30,          /* single point calib. density */
           
            //group 9
            PRESV               = 31,          /* single point calib. pressure - oil fvf/density */
            TRESV               = 32,          /* single point calib. temperature - oil fvf/density */
            FVFRESV             = 33,          /* single point calib. oil FVF */
            DRESV               = 34,          /* single point calib. oil density */
  
            //group 10
            PLOVIS              = 35,          /* single point calib. pressure - live oil viscosity */
            TLOVIS              = 36,          /* single point calib. temperature - live oil viscosity */
            CLOVIS              = 37,          /* single point calib. live oil viscosity */
           
            //group 11
            PUOVIS              = 38,          /* single point calib. pressure - under-saturated oil viscosity */
            TUOVIS              = 39,          /* single point calib. temperature - under-saturated oil viscosity */
            CUOVIS              = 40,          /* single point calib. under-saturated oil viscosity */
           
            //group 12
            PGASZ               = 41,          /* single point calib. pressure - gas compressibility */
            TGASZ               = 42,          /* single point calib. temperature - gas compressibility */
            CGASZ               = 43,          /* single point calib. gas compressibility */
           
            //group 13
            PGVIS               = 44,          /* single point calib. pressure - gas viscosity */
            TGVIS               = 45,          /* single point calib. temperature - gas viscosity */
            CGVIS               = 46,          /* single point calib. gas viscosity */
           
            //group 14
            KOUZEL_A            = 47,          /* KOUZEL VISCOSITY CORRELATION PARAMETERS A */
            KOUZEL_B            = 48,          /* KOUZEL VISCOSITY CORRELATION PARAMETERS B */
           
            //group 0
            CUTOFF              = 49,          /* char gas cuttoff limit */
           
            //group 15
            YCO2                = 50,          /* CO2 molar fraction */
            YH2S                = 51,          /* H2S molar fraction */
            YN2                 = 52,          /* N2  molar fraction */
            YH2                 = 53,          /* H2  molar fraction */
            YCO                 = 54,          /* CO  molar fraction */
           
            //group 16
            SEPPRES             = 55,          /* separator pressure */
            SEPTEMP             = 56,          /* separator temperature */
           
            //group 17
            CGSG                = 57,          /* constraint gas specific gravity */
            AGSG                = 58,          /* actual gas specific gravity used for correlations */
           
            //group 0
            NECLIMIT            = 62,          /* NEC ratio limit (scf/stb) from HYSYS */
            NECRATIO            = 63,          /* NEC:NEC+HEC ratio calculated by HYSYS */

            //group 18
            PA                  = 59,          /* array of pressures      */
            TA                  = 60,          /* array of temperatures   */
            VA                  = 61,          /* array of viscosities    */
        }
        /// <summary>
        /// GetSTFlashResult reads these values through stFlashProps. The ratio property getters
        /// (GOR, GLR, LGR, OGR, WCUT, WGR, GWR) return these results rather than the values last
        /// written to the engine.
        /// </summary>
        public enum STFlashResult
        {
            //group X 
            DG                  = 0,           /* Density of the gas phase */
            GSG                 = 1,           /* gas specific gravity in the gas phase */
            DL                  = 2,           /* Density of the liquid phase */
            LSG                 = 3,           /* specific gravity in the liquid phase */
            DO                  = 4,           /* Density of the oil phase */
            OSG                 = 5,           /* oil specific gravity in the oil phase */
            DW                  = 6,           /* Density of the water phase */
            WSG                 = 7,           /* water specific gravity in the water phase */
            DNS                 = 8,           /* Average density of the total fluid */

            //group X
            VFL                 = 9,           /* Volume fraction of liquid in the total fluid */
            VFWL                = 10,          /* Volume fraction of water in the liquid phase */

            //group X
            MFG                 = 11,          /* Mass fraction of gas in the total fluid */
            MFL                 = 12,          /* Mass fraction of liquid in the total fluid */
            MFWL                = 13,          /* Mass fraction of water in the liquid phase */
            MFWT                = 14,          /* Mass fraction of water in the total fluid */
            MFOL                = 15,          /* Mass fraction of oil in the liquid phase */
            MFOT                = 16,          /* Mass fraction of oil in the total fluid */

            //group X
            GOR                 = 17,          /* Gas/Oil ratio */
            GLR                 = 18,          /* Gas/Liquid ratio */
            LGR                 = 19,          /* Liquid/Gas ratio */
            OGR                 = 20,          /* Oil/Gas ratio */
            
            WCUT                = 21,          /* Watercut% in the liquid phase */
            WGR                 = 22,          /* Water/Gas ratio */
            GWR                 = 23,          /* Gas/Water ratio */
        }
        /// <summary>
        /// GetPTFlashResult reads these values through flashProps. The engine read throws unless
        /// m_resultsValid is true. GetPTFlashResult catches that exception, so a read made before
        /// any flash returns NaN.
        /// </summary>
        public enum FlashResult
        {
            //Group 0
            // read-only results of the last flash or PT
            PRES             = 0,        /* returns the flash pressure (Forward compatible)       */
            TEMP             = 1,        /* returns the flash temperature (Forward compatible)    */
            ENTH             = 2,        /* returns the flash specific enthalpy (Forward compatible) */
           
            MFLIQ            = 3,        /* returns the mass fraction of liquid - added for completeness */
            MFWATL           = 4,        /* returns the mass fraction of water in the liquid phase (Forward compatible) */
            VFLIQ            = 5,        /* returns the volume fraction of liquid in both phases - area added for completeness */
            VFWATL           = 6,        /* returns the volume fraction of water in the liquid phase - area added for completeness */
            
            //Group X --- read-only result of the last flash or PT
            DGAS             = 7,        /* returns the density of gas phase */
            DLIQ             = 8,        /* returns the density of liquid phase */
            DOIL             = 9,        /* returns the density of oil phase */
            DWAT             = 10,       /* returns the density of water phase */
            DNS              = 11,       /* returns the average density of the total fluid */
           
            //Group X --- read-only result of the last flash or PT
            VISG             = 12,       /* returns the viscosity of gas phase */
            VISL             = 13,       /* returns the viscosity of liquid phase */
            VISO             = 14,       /* returns the viscosity of oil phase */
            VISW             = 15,       /* returns the viscosity of water phase */
           
            //Group X --- read-only result of the last flash or PT
            CPGAS            = 16,       /* returns the heat capacity of gas phase */
            CPOIL            = 17,       /* returns the heat capacity of oil phase */
            CPWAT            = 18,       /* returns the heat capacity of water phase */
            CPLIQ            = 19,       /* returns the heat capacity of liquid phase */
           
            //Group X --- read-only result of the last flash or PT
            KGAS             = 20,       /* returns the thermal conductivity of gas phase */
            KOIL             = 21,       /* returns the thermal conductivity of oil phase */
            KWAT             = 22,       /* returns the thermal conductivity of water phase */
            KLIQ             = 23,       /* returns the thermal conductivity of liquid phase */
 
            //Group X --- read-only result of the last flash or PT
            RSL              = 24,       /* returns the disolved gas liquid ratio */
            RSO              = 25,       /* returns the disolved gas oil    ratio */
            RSW              = 26,       /* returns the disolved gas water  ratio */
            RSL_C            = 27,       /* returns the potential disolved gas liquid ratio */
            RSO_C            = 28,       /* returns the potential disolved gas oil    ratio */
            RSW_C            = 29,       /* returns the potential disolved gas water  ratio */
            
            //Group X --- read-only result of the last flash or PT
            STLIQ            = 30,       /* returns the surface tension of liquid phase with gas phase */
            STOIL            = 31,       /* returns the surface tension of oil phase with gas phase */
            STWAT            = 32,       /* returns the surface tension of water phase with gas phase */
            
            //Group X --- read-only result of the last flash or PT
            GASZ             = 33,       /* returns the gas compressibility factor */
            OILZ             = 34,       /* returns the oil compressibility factor */
            FVFOIL           = 35,       /* returns the FVF of the oil phase */
            PBUB             = 36,       /* returns the bubble point pressure */
        }
        /// <summary>
        /// SurfaceTension casts the engine's integer straight to this type. A C# enum cast does not
        /// validate its input, so an engine value of 5 would produce an undeclared STMETHOD rather
        /// than an exception.
        /// </summary>
        public enum STMETHOD
        {
            Mixed = 1,
            Segregated = 2
        }
        /// <summary>
        /// WType parses the engine's WTYPE string into this enum. The order of the values matches
        /// the WCUT, WGR and GWR rows of Properties.
        /// </summary>
        public enum WTYPE
        {
            WCUT = 0,
            WGR = 1,
                            GWR = 2
        }
        /// <summary>
        /// WRSCorr writes a member's name with Enum.GetName. GetName returns null for a value that
        /// is not a declared member, and that null is then passed to bo_set_string.
        /// </summary>
        public enum WRSCORR
        {
            NONE = (int) CORR.NONE,
            HPPAC = (int) CORR.HPPAC
        }
        /// <summary>
        /// Holds a single member, cast from CORR.VANWINGEN.
        /// </summary>
        public enum WVCORR
        {
            VANWINGEN = (int) CORR.VANWINGEN
        }
        /// <summary>
        /// NONE is CORR.NONE, which is 14. The other members use their own CORR values.
        /// </summary>
        public enum UOVCORR
        {
            VAZBEG = (int) CORR.VAZBEG, 
            KOUZEL = (int) CORR.KOUZEL, 
            KART = (int) CORR.KART,
            KHAN = (int) CORR.KHAN,
			GHETTO = (int) CORR.GHETTO,
			HOSSAIN = (int) CORR.HOSSAIN,
			ELSHARKAWY = (int) CORR.ELSHARKAWY,
            NONE = (int) CORR.NONE
        }
        /// <summary>
        /// TPVTSaturationType casts each integer of the engine's FA array to this type. Any value
        /// other than 1 or 2 becomes an undeclared SatType.
        /// </summary>
        public enum SatType
        {
            LiveOil = 1,
            DeadOil = 2
        }

        #endregion

        #region private fields
        /// <summary>
        /// The engine's identifier for this fluid, with zero meaning no fluid is held. It is
        /// assigned by the handle constructor, by bo_put_blob and by bo_save when the engine
        /// returns a different handle.
        /// </summary>
        private int m_BOHandle;
        /// <summary>
        /// A cached copy of the engine's text descriptor. bo_get_blob fills it from the saved
        /// handle, and bo_put_blob loads the engine from it.
        /// </summary>
        private string m_blob;
        /// <summary>
        /// Set to true only by the three private flash helpers, after a successful flash. Every
        /// setter helper clears it, and bo_getPTFlashResult refuses to read while it is false.
        /// </summary>
        private bool m_resultsValid;
        /// <summary>
        /// A static copy of the engine's LOGGING flag, shared by all instances. The Logging setter
        /// calls the engine only when the requested value differs from this copy.
        /// </summary>
        private static bool isLogging;
        /// <summary>
        /// The engine's undefined real value, read from RUNDEF by ResetFluidLibrary. SetOilProperty
        /// writes it in place of NaN, and the getters turn it back into NaN. No other member
        /// assigns it, so it keeps the default 0.0 unless ResetFluidLibrary has run.
        /// </summary>
        private double m_PSIM_UNDEFINED;
        /// <summary>
        /// Stored only in this field. No engine call reads or writes it.
        /// </summary>
        private GasWaterRatioType _useGasWaterRatio;
        /// <summary>
        /// This field and the correlation fields below cache the domain enum most recently assigned
        /// through the matching property. The setters also send a converted code to the engine,
        /// while the getters return the cached value without asking the engine.
        /// </summary>
        private SolutionGasCorrelation _solutionGasCorr;
        private DeadOilViscosityCorrelation _deadOilViscosityCorr;
        /// <summary>
        /// The dead-oil temperature and viscosity points last assigned. They are cached even when
        /// their count falls outside the 3 to 30 range that is sent to the engine.
        /// </summary>
        private IEnumerable<ViscosityPoint> _deadOilViscosityUserTableData;
        private LiveOilViscosityCorrelation _liveOilViscosityCorr;
        private UndersaturatedOilViscosityCorrelation _underSaturatedOilViscosityCorr;
        private EmulsionViscosityMethod _emulsionViscosityMethod;
        private EmulsionCollection _emulsionViscosityUserTableData;
        private GasZCorrelation _gasZCorr;
        private OilDensityCorrelation _OFVFCorr;
        private OilDensityAboveBubblePointCorrelation _OFVFAboveBpCorr;
        private BlackOilThermalData _thermalData;
        #endregion
        #region public methods
        /// <summary>
        /// The using block disposes the temporary fluid, which resets the engine fluid once the
        /// descriptor has been read. Reading Blob first saves the fluid through bo_save, so the
        /// descriptor reflects every value just written.
        /// </summary>
        public static string BlobFromBlackOil(BlackOilFluid bo, IOverrideFluidSource overrideBo = null)
        {
            using (BlackOilPSFluid tempBo = GenerateEngineBlackOil(bo, overrideBo))
            {
                return tempBo.Blob;
            }
        }

        /// <summary>
        /// When bo is null the private constructor returns early, so the caller gets an instance
        /// with no engine state written. Calibration is applied only after InitializeBlackOil has
        /// reset the library and written the base properties.
        /// </summary>
        public static BlackOilPSFluid GenerateEngineBlackOil(BlackOilFluid bo, IOverrideFluidSource overrideBo)
        {
            BlackOilPSFluid blackOil = new BlackOilPSFluid(bo, overrideBo);
            
            if(bo != null)
            {
                // The as-cast turns calibration data of any other type into null, so only
                // SinglePointCalibration data is applied.
                var calibrationData = bo.CalibrationData as SinglePointCalibration;
                if(calibrationData != null)
                {
                    // Every mode other than SinglePoint takes the multi-point path, which sets
                    // correlations but writes no calibration points.
                    if(calibrationData.CalibrationMode == CalibrationMode.SinglePoint)
                    {
                        blackOil.InitializeSinglePointCalibrationData(calibrationData);
                    }
                    else
                    {
                        blackOil.InitializeMultiPointCalibrationData(calibrationData);
                    }
                }   
            }

            return blackOil;
        }

        #endregion
        #region constructor
        /// <summary>
        /// The field initializer runs before the constructor body, so ResetFluidLibrary passes true
        /// to boc_set_check_limits unless this initializer is changed.
        /// </summary>
        private bool m_check_oil_property_limit = true;
        /// <summary>
        /// A null fluid returns before any engine call. The library is then not reset and
        /// m_PSIM_UNDEFINED keeps its default.
        /// </summary>
        private BlackOilPSFluid(BlackOilFluid bo, IOverrideFluidSource overrideBo)
        {
            if (bo == null)
                return;

            InitializeBlackOil(bo, overrideBo);
        }
        /// <summary>
        /// Sets the solution gas correlation unconditionally. Each calibration group is a pressure,
        /// temperature and value triple, written only when IsValid accepts the point. A point with
        /// any NaN member is skipped as a whole, so the engine never receives a partial triple.
        /// </summary>
        private void InitializeSinglePointCalibrationData(SinglePointCalibration calibrationData)
        {
            if (calibrationData == null)
                return;

            SolutionGasCorr = calibrationData.SolutionGas;

            if(IsValid(calibrationData.BubblepointSatGas))
            {                   
                SetOilProperty(Properties.PSAT, calibrationData.BubblepointSatGas.Pressure);
                SetOilProperty(Properties.TSAT, calibrationData.BubblepointSatGas.Temperature);
                SetOilProperty(Properties.GSAT, calibrationData.BubblepointSatGas.Value);
            }

            // The above-bubble-point group shares PRESV and TRESV. Density writes DRESV and OFVF
            // writes FVFRESV, while any other CalibrationType writes nothing for this group.
            switch (calibrationData.AboveBBPType)
            {
                case CalibrationType.Density:
                    if(IsValid(calibrationData.AboveBBPDensity))
                    {
                        SetOilProperty(Properties.PRESV, calibrationData.AboveBBPDensity.Pressure);
                        SetOilProperty(Properties.TRESV, calibrationData.AboveBBPDensity.Temperature);
                        SetOilProperty(Properties.DRESV, calibrationData.AboveBBPDensity.Value);
                    }
                    break;
                case CalibrationType.OFVF:
                    if (IsValid(calibrationData.AboveBBPOFVF))
                    {
                        SetOilProperty(Properties.PRESV, calibrationData.AboveBBPOFVF.Pressure);
                        SetOilProperty(Properties.TRESV, calibrationData.AboveBBPOFVF.Temperature);
                        SetOilProperty(Properties.FVFRESV, calibrationData.AboveBBPOFVF.Value);
                    }
                    break;
            }
            
            // The oil FVF correlation is changed only inside a valid branch. An invalid
            // below-bubble-point point therefore leaves whatever correlation InitializeBlackOil or
            // earlier code set.
            switch (calibrationData.BelowBBPType)
            {
                case CalibrationType.Density:
                    if(IsValid(calibrationData.BelowBBPDensity))
                    {
                        SetOilProperty(Properties.PFVFRN, calibrationData.BelowBBPDensity.Pressure);
                        SetOilProperty(Properties.TFVFRN, calibrationData.BelowBBPDensity.Temperature);
                        SetOilProperty(Properties.DFVFRN, calibrationData.BelowBBPDensity.Value);
                        OFVFCorr = calibrationData.OilFVFCorrelation;
                    }
                    break;
                case CalibrationType.OFVF:
                    if (IsValid(calibrationData.BelowBBPOFVF))
                    {
                        SetOilProperty(Properties.PFVFRN, calibrationData.BelowBBPOFVF.Pressure);
                        SetOilProperty(Properties.TFVFRN, calibrationData.BelowBBPOFVF.Temperature);
                        SetOilProperty(Properties.CFVFRN, calibrationData.BelowBBPOFVF.Value);
                        OFVFCorr = calibrationData.OilFVFCorrelation;
                    }
                    break;
            }

            // Only the point triple is written here. Unlike the gas Z group, no correlation
            // property is changed.
            if(IsValid(calibrationData.BelowBBPGasViscosity))
            {
                SetOilProperty(Properties.PGVIS, calibrationData.BelowBBPGasViscosity.Pressure);
                SetOilProperty(Properties.TGVIS, calibrationData.BelowBBPGasViscosity.Temperature);
                SetOilProperty(Properties.CGVIS, calibrationData.BelowBBPGasViscosity.Value);
            }

            // The gas Z correlation is set only when the calibration point is valid, after its
            // triple has been written.
            if(IsValid(calibrationData.BelowBBPGasZ))
            {
                SetOilProperty(Properties.PGASZ, calibrationData.BelowBBPGasZ.Pressure);
                SetOilProperty(Properties.TGASZ, calibrationData.BelowBBPGasZ.Temperature);
                SetOilProperty(Properties.CGASZ, calibrationData.BelowBBPGasZ.Value);
                GASZCorr = calibrationData.GasCompressCorrelation;
            }

            if(IsValid(calibrationData.BelowBBPLiveOilViscosity))
            {
                SetOilProperty(Properties.PLOVIS, calibrationData.BelowBBPLiveOilViscosity.Pressure);
                SetOilProperty(Properties.TLOVIS, calibrationData.BelowBBPLiveOilViscosity.Temperature);
                SetOilProperty(Properties.CLOVIS, calibrationData.BelowBBPLiveOilViscosity.Value);
            }

            if(IsValid(calibrationData.AboveBBPUndersatOilViscosity))
            {
                SetOilProperty(Properties.PUOVIS, calibrationData.AboveBBPUndersatOilViscosity.Pressure);
                SetOilProperty(Properties.TUOVIS, calibrationData.AboveBBPUndersatOilViscosity.Temperature);
                SetOilProperty(Properties.CUOVIS, calibrationData.AboveBBPUndersatOilViscosity.Value);
            }
        }
        /// <summary>
        /// Receives the same SinglePointCalibration type as the single-point path but only copies
        /// five correlation choices. Each one is written to the engine through its property setter.
        /// </summary>
        private void InitializeMultiPointCalibrationData(SinglePointCalibration calibrationData)
        {
            if (calibrationData == null)
                return;

            SolutionGasCorr = calibrationData.SolutionGas;
            OFVFCorr = calibrationData.OilFVFCorrelation;
            GASZCorr = calibrationData.GasCompressCorrelation;
            LiveOilViscosityCorr = calibrationData.LiveOilViscCorrelation;
            OFVFAboveBpCorr = calibrationData.OilFVFAboveBpCorrelation;
        }
        /// <summary>
        /// Resets the library first because that step reads the undefined sentinel. Every
        /// SetOilProperty call after it uses the sentinel to encode NaN inputs. The null-object
        /// check runs only after the reset, so a rejected fluid still leaves the library reset.
        /// </summary>
        private void InitializeBlackOil(BlackOilFluid bo, IOverrideFluidSource overrideBo)
        {
            ResetFluidLibrary();

            if (bo.IsNullObject())
                throw new CompletionSimulationException("Completion has no associated fluid");

            // The override source replaces the fluid's own ratios only when it exists and
            // UseFluidOverrides is true. All other properties still come from bo.
            IFluidRatios ratios;
            if (overrideBo == null || !overrideBo.UseFluidOverrides)
                ratios = bo;
            else
                ratios = overrideBo;

            UpdatePhaseRatios(ratios);

            SetOilProperty(Properties.API, bo.API);
            SetOilProperty(Properties.GSG, bo.GasSpecificGravity);
            SetOilProperty(Properties.WSG, bo.WaterSpecificGravity);

            // The correlation choices are written before the dead-oil density and the two
            // temperature and viscosity points. A NaN in any of these five values is sent as the
            // undefined sentinel.
            LiveOilViscosityCorr = bo.LiveOilViscosityCorr;
            DeadOilViscosityCorr = bo.DeadOilViscosityCorr;

            SetOilProperty(Properties.DOD, bo.DeadOilDensity);
            SetOilProperty(Properties.T1, bo.DeadOilTemperature1);
            SetOilProperty(Properties.V1, bo.DeadOilViscosity1);
            SetOilProperty(Properties.T2, bo.DeadOilTemperature2);
            SetOilProperty(Properties.V2, bo.DeadOilViscosity2);

            // The table is sent only for UserTable. Other correlations leave any earlier TA and VA
            // arrays in the engine untouched.
            if (DeadOilViscosityCorr == DeadOilViscosityCorrelation.UserTable)
                DeadOilViscosityUserTableData = bo.ViscosityData;

            UnderSaturatedOilViscosityCorr = bo.UndersaturatedOilViscosityCorr;
            // KOUZEL_A and KOUZEL_B are written only when Kouzel is chosen. Both accept any finite
            // value, since their range is the full double range.
            if (bo.UndersaturatedOilViscosityCorr == UndersaturatedOilViscosityCorrelation.Kouzel)
            {
                SetOilProperty(Properties.KOUZEL_A, bo.UndersaturatedOilViscosityParA);
                SetOilProperty(Properties.KOUZEL_B, bo.UndersaturatedOilViscosityParB);
            }

            // The setter sends no code when the method matches no known case, and the user table
            // is copied only for UserTable.
            EmulsionViscosityMethod = bo.LiquidViscosityCalc;
            if (EmulsionViscosityMethod == EmulsionViscosityMethod.UserTable)
                EmulsionViscosityUserTableData = bo.EmulsionData;

            // Each impurity fraction must fall within 0 to 1 after unit conversion, or
            // SetOilProperty throws BOilException. NaN fractions are sent as the undefined
            // sentinel.
            SetOilProperty(Properties.YCO2, bo.CO2Fraction);
            SetOilProperty(Properties.YH2S, bo.H2SFraction);
            SetOilProperty(Properties.YCO, bo.COFraction);
            SetOilProperty(Properties.YH2, bo.H2Fraction);
            SetOilProperty(Properties.YN2, bo.N2Fraction);

            // Assigning null stores null and writes no thermal values. Otherwise the setter writes
            // all six conductivities and heat capacities.
            ThermalData = bo.ThermalData;
        }
        /// <summary>
        /// Loads an existing engine fluid under the lock. bo_load does nothing for a handle of
        /// zero. ResetFluidLibrary is not called on this path.
        /// </summary>
        public BlackOilPSFluid(int handle)
        {
            m_BOHandle = handle;
            try
            {
                LockBlackman();
                bo_load();
            }
            finally
            {
                UnlockBlackman();
            }
        }
        /// <summary>
        /// Hands the descriptor to the engine, which returns a new handle. The descriptor is then
        /// loaded, and any failure surfaces as BOilException from bo_put_blob.
        /// </summary>
        public BlackOilPSFluid(string blob)
        {
            m_blob = blob;
            bo_put_blob();
        }
        /// <summary>
        /// Runs on the finalizer thread without taking the engine lock. It ignores the returned
        /// status and does nothing when no handle was ever assigned.
        /// </summary>
        ~BlackOilPSFluid()
        {
            int status = 0;
            if (m_BOHandle != 0)
                BlackOilNativeMethods.boc_precious(0, m_myMark, ref status);
        }
        /// <summary>
        /// Resets the engine's current fluid under the lock and ignores the status. m_BOHandle and
        /// the cached descriptor are left as they were.
        /// </summary>
        public void Dispose()
        {
            int status = 0;
            try
            {
                LockBlackman();
                BlackOilNativeMethods.boc_set((int)Action.ResetFluid, ref status);
            }
            finally
            {
                UnlockBlackman();
            }
        }
        /// <summary>
        /// A point counts as valid only if it is non-null, is not the null object, and none of its
        /// pressure, temperature or value is NaN. Infinite values pass this check and are left to
        /// SetOilProperty's range test.
        /// </summary>
        private bool IsValid(CalibrationPoint calibrationPoint)
        {
            if (calibrationPoint != null
                && !calibrationPoint.IsNullObject()
                && !double.IsNaN(calibrationPoint.Pressure)
                && !double.IsNaN(calibrationPoint.Temperature)
                && !double.IsNaN(calibrationPoint.Value))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// A positive-infinite ratio is written as zero of its inverse. For example, GLR = +∞ sets
        /// LGR = 0, and GOR = +∞ sets OGR = 0. Finite values go through SetOilProperty, whose range
        /// floor of 0.0 rejects negative ratios with BOilException.
        /// </summary>
        private void UpdatePhaseRatios(IFluidRatios bo)
        {
            switch (bo.UseGasRatio)
            {
                case GasOilRatioType.GLR:

                    if (Double.IsPositiveInfinity(bo.GLR))
                        LGR = 0;
                    else
                    GLR = bo.GLR;

                    break;
                case GasOilRatioType.GOR:

                    if (Double.IsPositiveInfinity(bo.GOR))
                        OGR = 0;
                    else                   
                    GOR = bo.GOR;

                    break;
                case GasOilRatioType.LGR:

                    if (Double.IsPositiveInfinity(bo.LGR))
                        GLR = 0;
                    else
                    LGR = bo.LGR;

                    break;
                case GasOilRatioType.OGR:

                    if (Double.IsPositiveInfinity(bo.OGR))
                        GOR = 0;
                    else
                    OGR = bo.OGR;

                    break;
            }

            // Water cut has no infinity branch. It is range-checked against 0 to 100 after percent
            // conversion, so a value outside that range throws.
            switch (bo.UseWaterRatio)
            {
                case GasWaterRatioType.GWR:

                    if (Double.IsPositiveInfinity(bo.GWR))
                        WGR = 0;
                    else
                    GWR = bo.GWR;
                    break;
                case GasWaterRatioType.WaterCut:

                    WCUT = bo.WaterCut;
                    break;
                case GasWaterRatioType.WGR:

                    if (Double.IsPositiveInfinity(bo.WGR))
                        GWR = 0;
                    else
                    WGR = bo.WGR;
                    break;
            }
        }
        /// <summary>
        /// Resets the library, passes the limit flag, then reads the undefined sentinel. On any
        /// failure it sends a second ResetLibrary directly, ignoring that call's status, and
        /// rethrows the original exception. Only bo_set takes the engine lock here; the limit and
        /// sentinel calls run without it.
        /// </summary>
        private void ResetFluidLibrary()
        {
            try
            {
                bo_set(Action.ResetLibrary);
                BlackOilNativeMethods.boc_set_check_limits(m_check_oil_property_limit);
                int status = 0;
                BlackOilNativeMethods.boc_get_r8("RUNDEF", ref m_PSIM_UNDEFINED, ref status);
                if (status != 0)
                    throw new BOilException("Error retrieving undefined real from the Black Oil manager");
            }
            catch (Exception)
            {
                int resetStatus = 0;
                BlackOilNativeMethods.boc_set((int)Action.ResetLibrary, ref resetStatus);
                throw;
            }
        }
        /// <summary>
        /// Every helper pairs this call with UnlockBlackman in a finally block. Some callers, such
        /// as bo_get_blob and the Handle getter, hold the lock while they call the unlocked helpers
        /// bo_save and bo_load.
        /// </summary>
        private void LockBlackman()
        {
            PSEngine.LockEngine(this);
        }
        private void UnlockBlackman()
        {
            PSEngine.UnlockEngine(this);
        }
        /// <summary>
        /// A linear search over the 24 rows, one for each declared STFlashResult. Only a value cast
        /// from outside the enum reaches the exception.
        /// </summary>
        private static STFlashProperties GetSTFlashProp(STFlashResult prop)
        {
            for (int i = 0; i < stFlashProps.Length; i++)
            {
                if (prop == stFlashProps[i].enumValue)
                    return stFlashProps[i];
            }
            throw new BOilException("Invalid property in GetSTFlashProp");
        }
        /// <summary>
        /// oilProps has 64 rows, one for each declared Properties member. A declared member
        /// therefore always finds its row, and the exception is reserved for a value cast from
        /// outside the enum.
        /// </summary>
        private static OilProperties GetOilProp(Properties prop)
        {
            for (int i = 0; i < oilProps.Length; i++)
            {
                if (prop == oilProps[i].enumValue)
                    return oilProps[i];
            }
            throw new BOilException("Invalid property in GetOilProp");
        }
        /// <summary>
        /// Searches the 37 rows of flashProps, one for each FlashResult member. An undeclared value
        /// throws BOilException.
        /// </summary>
        private static FlashProperties GetFlashProp(FlashResult prop)
        {
            for (int i = 0; i < flashProps.Length; i++)
            {
                if (prop == flashProps[i].enumValue)
                    return flashProps[i];
            }
            throw new BOilException("Invalid property in GetFlashProp");
        }
        /// <summary>
        /// The steps run in this order: look up the row, turn NaN into the sentinel or convert SI
        /// to engine units, reject non-writable rows, range-check, then write. The range bounds are
        /// engine units, so T1's -459.67 to 1000 bounds apply after temperature conversion. The
        /// sentinel skips the range check. PA, TA and VA rows have a null engineCode, so writing
        /// them throws.
        /// </summary>
        private void SetOilProperty(Properties prop, double value)
        {
            OilProperties oilProp = GetOilProp(prop);
            if (double.IsNaN(value))
            {
                if (oilProp.canClear)
                    value = m_PSIM_UNDEFINED;
                else
                    value = m_PSIM_UNDEFINED;
            }
            else
            {
                value = UnitConverterFactory.GetSIToEngine(oilProp.unit).Invoke(value);
            }

            // This check comes after conversion, so a read-only property such as GLRATI fails here
            // even when the input is NaN.
            if (!oilProp.canSet || oilProp.engineCode == null) throw new BOilException("Attempt to set an oil property that cannot be written");
            if (value != m_PSIM_UNDEFINED)
            {
                if (value > oilProp.maxVal || value < oilProp.minVal)
                    throw new BOilException("Property out of range: Attempt to set property " + oilProp.ToString() + "to value " + value.ToString());
            }
            // The results flag is also cleared inside bo_set_double, even when that write fails.
            m_resultsValid = false;
            string code = oilProp.engineCode;

            bo_set_double(code, value);
        }
        /// <summary>
        /// Does not require a prior flash. Any exception, including a failed engine status, is
        /// swallowed and turned into the sentinel, and the sentinel is returned as NaN. Other
        /// values are converted from engine units to the row's SI unit.
        /// </summary>
        private double GetSTFlashResult(STFlashResult prop)
        {
            double ret;
            string code = GetSTFlashProp(prop).engineCode;                
            try
            {
                ret = bo_getSTFlashResult(code);
            }
            catch (Exception) { ret = m_PSIM_UNDEFINED; }

            if (ret == m_PSIM_UNDEFINED)
                return double.NaN;

            return UnitConverterFactory.GetEngineToSI(GetSTFlashProp(prop).unit).Invoke(ret);
        }
        /// <summary>
        /// The engine read throws when no flash has run, and this method catches that exception. So
        /// FlashResult reads such as BBP return NaN before any flash rather than throwing.
        /// </summary>
        private double GetPTFlashResult(FlashResult prop)
        {
            double ret;
            string code = GetFlashProp(prop).engineCode;                
            try
            {
                ret = bo_getPTFlashResult(code);
            }
            catch (Exception) { ret = m_PSIM_UNDEFINED; }

            if (ret == m_PSIM_UNDEFINED)
                return double.NaN;

            return UnitConverterFactory.GetEngineToSI(GetFlashProp(prop).unit).Invoke(ret);
        }
        /// <summary>
        /// The results flag is cleared before the status check, so a rejected write still marks the
        /// last flash results as invalid.
        /// </summary>
        private void bo_set_double(string name, double dvalue)
        {
            try
            {
                int status = 0;

                LockBlackman();
                BlackOilNativeMethods.boc_set_r8(name, dvalue, ref status);

                m_resultsValid = false;

                if (status != 0)
                    throw new BOilException("Error setting a value in the Black Oil wrapper");

            }
            finally
            {
                UnlockBlackman();
            }
        }
        /// <summary>
        /// Starts the native call with the caller's status instead of zero. Any nonzero status the
        /// engine leaves in it still throws.
        /// </summary>
        private void bo_set_double_with_status(string name, double dvalue, int stat)
        {
            try
            {
                int status = stat;
                LockBlackman();

                BlackOilNativeMethods.boc_set_r8(name, dvalue, ref status);

                m_resultsValid = false;

                if (status != 0)
                    throw new BOilException("Error setting a value in the Black Oil wrapper");

            }
            finally
            {
                UnlockBlackman();
            }
        }
        /// <summary>
        /// Starts the output at -1e+31, so a successful call that does not write the value returns
        /// -1e+31. That is not the engine's undefined sentinel unless the two happen to be equal.
        /// </summary>
        private double bo_get_double(string name)
        {
            try
            {
                double ret = -1e+31;
                int status = 0;
                LockBlackman();
                BlackOilNativeMethods.boc_get_r8(name, ref ret, ref status);
                if (status != 0)
                    throw new BOilException("Error setting a value in the Black Oil wrapper");
                return ret;
            }
            finally
            {
                UnlockBlackman();
            }
        }
        /// <summary>
        /// maxlen goes in as the array length and comes back as the engine's capacity for that
        /// code. The length check runs before the status check. For example, sending 12 values when
        /// the engine reports room for 10 throws "Vector too long".
        /// </summary>
        private void bo_set_doubleArr(string name, double[] dvalue)
        {
            try
            {
                int status = 0;
                int maxlen = dvalue.Length;
                LockBlackman();
                BlackOilNativeMethods.boc_set_v8(name, dvalue, ref maxlen, ref status);
                m_resultsValid = false;
                if (maxlen < dvalue.Length)
                    throw new BOilException("Vector too long in BlackOil - Code: " + name + ", MaxLen: " + maxlen.ToString());
                if (status != 0)
                    throw new BOilException("Error setting a vector in the Black Oil wrapper - code: " + name);
            }
            finally
            {
                UnlockBlackman();
            }
        }
        /// <summary>
        /// Negotiates the size with the engine. The first call passes an empty array with maxlen 0,
        /// and the engine writes the needed length. If the engine reports 5, a 5-element array is
        /// allocated and the call repeats, and the loop stops once maxlen no longer exceeds the
        /// array length. An empty result is returned as null, and the status is checked only after
        /// the last call.
        /// </summary>
        private double[] bo_get_doubleArr(string name)
        {
            try
            {
                double[] ret = null;
                int status = 0;
                int maxlen = 0;
                LockBlackman();
                while (ret == null || maxlen > ret.Length)
                {
                    ret = new double[maxlen];
                    BlackOilNativeMethods.boc_get_v8(name, ret, ref maxlen, ref status);
                }
                if (status != 0)
                    throw new BOilException("Error setting a vector in the Black Oil wrapper");
                if (maxlen == 0 || ret.Length == 0)
                    return null;
                return ret;
            }
            finally
            {
                UnlockBlackman();
            }
        }
        /// <summary>
        /// Writes a four-byte integer under the given code. It clears the results flag before
        /// checking the status, as the other setters do.
        /// </summary>
        private void bo_set_int(string name, int ivalue)
        {
            try
            {
                int status = 0;
                LockBlackman();
                BlackOilNativeMethods.boc_set_i4(name, ivalue, ref status);
                m_resultsValid = false;
                if (status != 0)
                    throw new BOilException("Error setting a value in the Black Oil wrapper");
            }
            finally
            {
                UnlockBlackman();
            }
        }
        /// <summary>
        /// Returns 0 only when the engine writes 0. A nonzero status throws before the value is
        /// returned.
        /// </summary>
        private int bo_get_int(string name)
        {
            try
            {
                int ret = 0;
                int status = 0;
                LockBlackman();
                BlackOilNativeMethods.boc_get_i4(name, ref ret, ref status);
                if (status != 0)
                    throw new BOilException("Error getting a value in the Black Oil wrapper");
                return ret;
            }
            finally
            {
                UnlockBlackman();
            }
        }
        /// <summary>
        /// Uses the same capacity protocol as bo_set_doubleArr. A reported maxlen smaller than
        /// vec.Length throws before the status is examined.
        /// </summary>
        private void bo_set_intArr(string name, int[] vec)
        {
            try
            {
                int status = 0;
                int maxlen = vec.Length;
                LockBlackman();
                BlackOilNativeMethods.boc_set_ia(name, vec, ref maxlen, ref status);
                m_resultsValid = false;
                if (maxlen < vec.Length)
                    throw new BOilException("Vector too long in BlackOil - Code: " + name + ", MaxLen: " + maxlen.ToString());
                if (status != 0)
                    throw new BOilException("Error setting a vector in the Black Oil wrapper - code: " + name);
            }
            finally
            {
                UnlockBlackman();
            }
        }
        /// <summary>
        /// Uses the same growth loop as bo_get_doubleArr. A length of zero gives null, which
        /// TPVTSaturationType checks before casting.
        /// </summary>
        private int[] bo_get_intArr(string name)
        {
            try
            {
                int[] ret = null;
                int status = 0;
                int maxlen = 0;
                LockBlackman();
                while (ret == null || maxlen > ret.Length)
                {
                    ret = new int[maxlen];
                    BlackOilNativeMethods.boc_get_ia(name, ret, ref maxlen, ref status);
                }
                if (status != 0)
                    throw new BOilException("Error getting a vector in the Black Oil wrapper - code: " + name);
                if (maxlen == 0 || ret.Length == 0)
                    return null;
                return ret;
            }
            finally
            {
                UnlockBlackman();
            }
        }
        /// <summary>
        /// Writes a logical flag through boc_set_l4. The engine-backed boolean properties such as
        /// MultiPoint and IsConing go through this helper.
        /// </summary>
        private void bo_set_bool(string name, bool bvalue)
        {
            try
            {
                int status = 0;
                LockBlackman();
                BlackOilNativeMethods.boc_set_l4(name, bvalue, ref status);
                m_resultsValid = false;
                if (status != 0)
                    throw new BOilException("Error setting a value in the Black Oil wrapper");
            }
            finally
            {
                UnlockBlackman();
            }
        }
        /// <summary>
        /// Starts from false, so a successful call that does not write the flag returns false.
        /// </summary>
        private bool bo_get_bool(string name)
        {
            try
            {
                bool ret = false;
                int status = 0;
                LockBlackman();
                BlackOilNativeMethods.boc_get_l4(name, ref ret, ref status);
                if (status != 0)
                    throw new BOilException("Error getting a value in the Black Oil wrapper");
                return ret;
            }
            finally
            {
                UnlockBlackman();
            }
        }
        /// <summary>
        /// A null strvalue is passed straight to the native call. Every correlation setter that
        /// sends a converted code uses this helper.
        /// </summary>
        private void bo_set_string(string name, string strvalue)
        {
            try
            {
                int status = 0;
                LockBlackman();
                BlackOilNativeMethods.boc_set_c(name, strvalue, ref status);
                m_resultsValid = false;
                if (status != 0)
                    throw new BOilException("Error setting a value in the Black Oil wrapper");
            }
            finally
            {
                UnlockBlackman();
            }
        }
        /// <summary>
        /// Uses a fixed 64-character buffer and does not retry. If the engine reports a needed
        /// length above the capacity, for example 80 characters, it throws instead of growing the
        /// buffer the way the array getters do.
        /// </summary>
        private string bo_get_string(string name)
        {
            try
            {
                int status = 0;
                int maxlen;
                StringBuilder sb = new StringBuilder(64);
                maxlen = sb.Capacity;
                LockBlackman();
                BlackOilNativeMethods.boc_get_c(name, sb, ref maxlen, ref status);
                if (status != 0 || maxlen > sb.Capacity)
                    throw new BOilException("Error setting a value in the Black Oil wrapper");
                return sb.ToString();
            }
            finally
            {
                UnlockBlackman();
            }
        }
        /// <summary>
        /// Sends a single Action code. Because the results flag is cleared, a reset also makes any
        /// earlier flash results unreadable through GetPTFlashResult.
        /// </summary>
        private void bo_set(Action action)
        {
            try
            {
                int status = 0;
                LockBlackman();
                BlackOilNativeMethods.boc_set((int)action, ref status);
                m_resultsValid = false;
                if (status != 0)
                    throw new BOilException("Error resetting the black oil manager DLL in the Black Oil wrapper");
            }
            finally
            {
                UnlockBlackman();
            }
        }
		/// <summary>
		/// Takes no lock itself; the Handle getter and bo_get_blob call it while holding the lock.
		/// A zero handle or a nonzero status throws. When the engine returns a handle different
		/// from the current one, that handle is marked with boc_precious, accepting status 0 or 1,
		/// and adopted.
		/// </summary>
		internal void bo_save()
		{
			int status = 0;
			int handle = 0;
			BlackOilNativeMethods.boc_save(ref handle, ref status);
			if (status != 0 || handle == 0)
				throw new BOilException("Error saving the fluid in Black Oil wrapper");
			if (handle != m_BOHandle)
			{
				BlackOilNativeMethods.boc_precious(handle, m_myMark, ref status);
				if ((status !=0) && (status != 1))
					throw new BOilException("Error marking oil as precious in Black Oil wrapper");
				m_BOHandle = handle;
			}
		}
		/// <summary>
		/// Does nothing when no handle is held. It takes no lock itself; the handle constructor and
		/// bo_put_blob wrap the call.
		/// </summary>
		internal void bo_load()
		{
			if (m_BOHandle != 0)
			{
				int status = 0;
				BlackOilNativeMethods.boc_load(m_BOHandle, ref status);
				if (status != 0)
					throw new BOilException("Error loading the fluid into BLACKMAN.DLL the Black Oil wrapper");
			}
		}
        /// <summary>
        /// Returns the engine's value as it comes back, with no status check and no unit
        /// conversion. Callers must pass engine-unit inputs.
        /// </summary>
        private double bo_subset_deadoil_vis(string corr, double temperatute, double api)
        {
            try
            {
                double ret = -1e+31;
                LockBlackman();
                ret = BlackOilNativeMethods.boc_subset_dead_oil_vis(corr, temperatute, api);
                return ret;
            }
            finally
            {
                UnlockBlackman();
            }
        }
        /// <summary>
        /// Sets the results flag only after a zero status. A failed flash therefore leaves the flag
        /// as the previous write or flash left it.
        /// </summary>
        private void bo_doPTFlash(double pressure, double temperature)
        {
            try
            {
                int status = 0;
                LockBlackman();
				BlackOilNativeMethods.boc_ptflash1_set(pressure, temperature, ref status);
                if (status != 0)
                    throw new BOilException("Error performing flash in BLACKMAN.DLL");
                m_resultsValid = true;
            }
            finally
            {
                UnlockBlackman();
            }
        }
        /// <summary>
        /// Treats an enthalpy still at its -1e+31 starting value as a failure even when the status
        /// is zero. The enthalpy is returned in engine units.
        /// </summary>
        private double bo_doPTFlashH(double pressure, double temperature)
        {
            try
            {
                int status = 0;
				double h = -1e+31;
                LockBlackman();
				BlackOilNativeMethods.boc_ptflashh(pressure, temperature, ref h, ref status);
                if ((status != 0) || (h == -1e+31))
                    throw new BOilException("Error performing flash in BLACKMAN.DLL");
                m_resultsValid = true;
				return h;
            }
            finally
            {
                UnlockBlackman();
            }
        }
        /// <summary>
        /// Solves for temperature at a given pressure and enthalpy, starting from the estimate. A
        /// temperature still at -1e+31 counts as failure, and the result is returned in engine
        /// units.
        /// </summary>
        private double bo_doPHFlash(double pressure, double tempEstimate, double enthalpy)
        {
            try
            {
                int status = 0;
				double temp = -1e+31;
                LockBlackman();
				BlackOilNativeMethods.boc_phflash(pressure, tempEstimate, enthalpy, ref temp, ref status);
                if ((status != 0) || (temp == -1e+31))
                    throw new BOilException("Error performing flash in BLACKMAN.DLL");
                m_resultsValid = true;
				return temp;
            }
            finally
            {
                UnlockBlackman();
            }
        }
        /// <summary>
        /// Refuses to read until a flash has set the results flag. Every setter helper clears that
        /// flag, so any property write between a flash and this read makes the read throw.
        /// </summary>
        private double bo_getPTFlashResult(string name)
        {
            try
            {
                if (!m_resultsValid)
                    throw new BOilException("Attempt to get flash results before doing a flash in BlackOil");
                int status = 0;
                double ret = -1e+31;
                LockBlackman();
				BlackOilNativeMethods.boc_ptflash1_get(name, ref ret, ref status);
                if (status != 0)
                    throw new BOilException("Error performing flash in BLACKMAN.DLL");
                return ret;
            }
            finally
            {
                UnlockBlackman();
            }
        }
        /// <summary>
        /// Has no results-flag guard, so surface results can be read at any time. The engine
        /// decides whether they are current.
        /// </summary>
        private double bo_getSTFlashResult(string name)
        {
            try
            {
                int status = 0;
                double ret = -1e+31;
                LockBlackman();
				BlackOilNativeMethods.boc_stflash1_get(name, ref ret, ref status);
                if (status != 0)
                    throw new BOilException("Error performing flash in BLACKMAN.DLL");
                return ret;
            }
            finally
            {
                UnlockBlackman();
            }
        }
        /// <summary>
        /// Saves first so that m_BOHandle names the current engine fluid, then copies its
        /// descriptor into a 120000-character buffer. A descriptor longer than that buffer throws
        /// rather than being truncated.
        /// </summary>
        private void bo_get_blob()
        {
            try
            {
                int status = 0;
                StringBuilder sb = new StringBuilder(120000);
                int maxlen = sb.Capacity;
                LockBlackman();
                bo_save();

                BlackOilNativeMethods.boc_cblob_get(m_BOHandle, sb, ref maxlen, ref status);
                if (status != 0 || maxlen > sb.Capacity)
                        throw new BOilException("Error retrieving Black Oil descriptor (blob)");

                m_blob = sb.ToString();
            }
            finally
            {
                UnlockBlackman();
            }
        }
        /// <summary>
        /// The status and handle are checked after the first lock is released, and the second lock
        /// is taken only for bo_load. On success the new handle replaces m_BOHandle and the last
        /// flash results become invalid.
        /// </summary>
        private void bo_put_blob()
        {
            int status = 0;
            int handle = 0;
            try
            {
                LockBlackman();
				BlackOilNativeMethods.boc_cblob_put(ref handle, m_blob, ref status);
            }
            finally
            {
                UnlockBlackman();
            }


            if (status != 0 || handle == 0)
            {
                throw new BOilException("Error loading Black Oil descriptor (blob)");
            }

            m_BOHandle = handle;
            m_resultsValid = false;

            try
            {
                LockBlackman();
				bo_load();
            }
            finally
            {
                UnlockBlackman();
            }
        }
        #endregion
        #region Properties
        /// <summary>
        /// A plain managed property. Changing it does not alter what UpdatePhaseRatios sends,
        /// because that method reads UseWaterRatio from its argument.
        /// </summary>
        public GasWaterRatioType UseGasWaterRatio
        {
            get { return _useGasWaterRatio; }
            set { _useGasWaterRatio = value; }
        }
        /// <summary>
        /// Stored in the engine under TCALIB and read back from it, with no managed cache. Setting
        /// it clears the results flag.
        /// </summary>
        public bool MultiPoint
        {
            get { return bo_get_bool("TCALIB"); }
			set { bo_set_bool("TCALIB", value); }
        }
        public bool IsThreePointViscTuning
        {
            get { return bo_get_bool("TPVT"); }
            set { bo_set_bool("TPVT", value); }
        }
        public bool IsConing
        {
            get { return bo_get_bool("CONING"); }
            set { bo_set_bool("CONING", value); }
        }
        /// <summary>
        /// WSAL can be both read and written, with a range of 0 to 1e6 after conversion. Assigning
        /// NaN writes the undefined sentinel, which reads back as NaN.
        /// </summary>
        public double Salinity
        {
            get { return GetOilProperty(Properties.WSAL); }
            set { SetOilProperty(Properties.WSAL, value); }
        }
        /// <summary>
        /// The setter writes the GOR input property, while the getter returns the engine's surface
        /// flash GOR. The value read back can therefore differ from the one set, and it is NaN when
        /// the surface read fails. GetOilProperty cannot read the GOR row, because its canGet is
        /// false.
        /// </summary>
        public double GOR
        {
            get { return GetSTFlashResult(STFlashResult.GOR); }
            set { SetOilProperty(Properties.GOR, value); }
        }
        public double GLR
        {
            get { return GetSTFlashResult(STFlashResult.GLR); }
            set { SetOilProperty(Properties.GLR, value); }
        }
        public double OGR
        {
            get { return GetSTFlashResult(STFlashResult.OGR); }
            set { SetOilProperty(Properties.OGR, value); }
        }
        public double LGR
        {
            get { return GetSTFlashResult(STFlashResult.LGR); }
            set { SetOilProperty(Properties.LGR, value); }
        }
        public double WCUT
        {
            get { return GetSTFlashResult(STFlashResult.WCUT); }
            set { SetOilProperty(Properties.WCUT, value); }
        }
        public double WGR
        {
            get { return GetSTFlashResult(STFlashResult.WGR); }
            set { SetOilProperty(Properties.WGR, value); }
        }
        public double GWR
        {
            get { return GetSTFlashResult(STFlashResult.GWR); }
            set { SetOilProperty(Properties.GWR, value); }
        }

        /// <summary>
        /// Maps to the NECLIMIT row, which uses a gas-to-liquid ratio unit and a range of 0 to
        /// double.MaxValue.
        /// </summary>
        public double RSLimit
        {
            get { return GetOilProperty(Properties.NECLIMIT); }
            set { SetOilProperty(Properties.NECLIMIT, value); }
        }

        /// <summary>
        /// Maps to the NECRATIO row, whose converted value must fall within 0 to 1.
        /// </summary>
        public double RSRatio
        {
            get { return GetOilProperty(Properties.NECRATIO); }
            set { SetOilProperty(Properties.NECRATIO, value);}
        }
        /// <summary>
        /// Maps to SEPPRES, which is range-checked between 0.01 and 50000 after pressure
        /// conversion.
        /// </summary>
        public double TestPressure
        {
            get { return GetOilProperty(Properties.SEPPRES); }
            set { SetOilProperty(Properties.SEPPRES, value); }
        }
        /// <summary>
        /// Maps to SEPTEMP, which is range-checked between -459.67 and 1000 after temperature
        /// conversion.
        /// </summary>
        public double TestTemperature
        {
            get { return GetOilProperty(Properties.SEPTEMP); }
            set { SetOilProperty(Properties.SEPTEMP, value); }
        }
        /// <summary>
        /// Read-only. Enum.Parse throws ArgumentException when the engine string is neither a
        /// member name nor numeric text.
        /// </summary>
        public GTYPE GType
        {
            get
            {
                string temp = bo_get_string("GTYPE");
                return (GTYPE)Enum.Parse(typeof(GTYPE), temp);
            }
        }
        public WTYPE WType
        {
            get
            {
                string temp = bo_get_string("WTYPE");
                return (WTYPE)Enum.Parse(typeof(WTYPE), temp);
            }
        }
        public ODTYPE ODType
        {
            get
            {
                string temp = bo_get_string("ODTYPE");
                return (ODTYPE)Enum.Parse(typeof(ODTYPE), temp);
            }
        }
        public DBUBTYPE DBubType
        {
            get
            {
                string temp = bo_get_string("DBUBTYPE");
                return (DBUBTYPE)Enum.Parse(typeof(DBUBTYPE), temp);
            }
        }
        /// <summary>
        /// Both directions use the raw integer, with no name conversion and no range check.
        /// </summary>
        public STMETHOD SurfaceTension
        {
            get
            {
                int ret = bo_get_int("STMETHOD");
                return (STMETHOD)ret;
            }
            set
            {
                int temp = (int)value;
                bo_set_int("STMETHOD", temp);
            }
        }
        /// <summary>
        /// Caches the domain value, then sends the converted engine code under RSCORR. The getter
        /// returns the cache, so it reports the last assignment on this instance and not the
        /// engine's current value.
        /// </summary>
        public SolutionGasCorrelation SolutionGasCorr
        {
            get
            {
                return _solutionGasCorr;
            }
            set
            {
                _solutionGasCorr = value;
                var corr = EngineCorrelationConverter.SolutionGas(value);
                bo_set_string("RSCORR", corr);
            }
        }

        /// <summary>
        /// Has no managed cache. Both directions use the member name in the engine's WRSCORR
        /// string.
        /// </summary>
        public WRSCORR WRSCorr
        {
            get
            {
                string ret = bo_get_string("WRSCORR");
                return (WRSCORR)Enum.Parse(typeof(WRSCORR), ret);
            }
            set
            {
                string temp = Enum.GetName(typeof(WRSCORR), value); 
                bo_set_string("WRSCORR", temp);
            }
        }
        /// <summary>
        /// The user modes User2Point and UserTable are only cached, and no DOVCORR code is sent for
        /// them. Their data reaches the engine through T1, T2, V1 and V2 or through
        /// DeadOilViscosityUserTableData.
        /// </summary>
        public DeadOilViscosityCorrelation DeadOilViscosityCorr
        {
            get { return _deadOilViscosityCorr; }
            set
            {
                _deadOilViscosityCorr = value;
                if(value != DeadOilViscosityCorrelation.User2Point && value != DeadOilViscosityCorrelation.UserTable)
                {
                    var corr = EngineCorrelationConverter.DeadOil(value);
                    bo_set_string("DOVCORR", corr);
                }             
            }
        }
        /// <summary>
        /// The table is sent only when it holds 3 to 30 points. Two points or 31 points are cached
        /// but not written. Each temperature and viscosity is converted to engine units, and the
        /// arrays go under TA and VA, whose capacity is checked by bo_set_doubleArr.
        /// </summary>
        public IEnumerable<ViscosityPoint> DeadOilViscosityUserTableData
        {
            get
            {
                return _deadOilViscosityUserTableData;
            }
            set
            {
                _deadOilViscosityUserTableData = value;
                if(_deadOilViscosityUserTableData != null)
                {
                    ViscosityPoint[] points = _deadOilViscosityUserTableData.ToArray();
                    int length = points.Length;
                    if(length > 2 && length <= 30)
                    {
                        double[] temps = new double[length];
                        double[] viscs = new double[length];

                        var tempFunc = UnitConverterFactory.GetSIToEngine("Temperature");
                        var viscFunc = UnitConverterFactory.GetSIToEngine("Oil_Viscosity");
                        for(int uomIndex = 0; uomIndex < length; uomIndex++)
                        {
                            ViscosityPoint point = points[uomIndex];
                            temps[uomIndex] = tempFunc(point.Temperature);
                            viscs[uomIndex] = viscFunc(point.Viscosity);
                        }

                        bo_set_doubleArr("TA", temps);
                        bo_set_doubleArr("VA", viscs);
                    }
                }
            }
        }
        /// <summary>
        /// Caches the choice and writes the converted code under LOVCORR. The multi-point
        /// calibration path also calls this setter.
        /// </summary>
        public LiveOilViscosityCorrelation LiveOilViscosityCorr
        {
            get { return _liveOilViscosityCorr; }
            set
            {
                _liveOilViscosityCorr = value;
                var corr = EngineCorrelationConverter.LiveOil(value);
                bo_set_string("LOVCORR", corr);
            }
        }
        /// <summary>
        /// Caches the choice and writes the converted code under UOVCORR. InitializeBlackOil then
        /// sends the Kouzel parameters only when Kouzel is chosen.
        /// </summary>
        public UndersaturatedOilViscosityCorrelation UnderSaturatedOilViscosityCorr
        {
            get { return _underSaturatedOilViscosityCorr; }
            set
            {
                _underSaturatedOilViscosityCorr = value;
                var corr = EngineCorrelationConverter.UndersatOil(value);
                bo_set_string("UOVCORR", corr);
            }
        }
        /// <summary>
        /// Maps each method to an engine integer code. A method with no case keeps -1, and only
        /// positive codes are written, so an unknown method caches the enum but sends nothing to
        /// the engine.
        /// </summary>
        public EmulsionViscosityMethod EmulsionViscosityMethod
        {
            get { return _emulsionViscosityMethod; }
            set
            {
                _emulsionViscosityMethod = value;
                int corr = -1;
                switch(_emulsionViscosityMethod)
                {
                    case EmulsionViscosityMethod.Default:
                        corr = 7;
                        break;
                    case EmulsionViscosityMethod.OriginalWoelflin:
                        corr = 1;
                        break;
                    case EmulsionViscosityMethod.Vanwingen:
                        corr = 11;
                        break;
                    case EmulsionViscosityMethod.Brinkman:
                        corr = 2;
                        break;
                    case EmulsionViscosityMethod.Taylor:
                        corr = 3;
                        break;
                    case EmulsionViscosityMethod.Selth:
                        corr = 12;
                        break;
                    case EmulsionViscosityMethod.UserTable:
                        corr = 40;
                        break;
                    case EmulsionViscosityMethod.Vaz_WCUT_q:
                        corr = 9;
                        break;
                    case EmulsionViscosityMethod.Vaz_WCUT_PIPD:
                        corr = 10;
                        break;
                    case EmulsionViscosityMethod.Vaz_PIPD_q:
                        corr = 8;
                        break;
                    case EmulsionViscosityMethod.Oilfield_q:
                        corr = 31;
                        break;
                    case EmulsionViscosityMethod.Oilfield_API_q:
                        corr = 32;
                        break;
                    case EmulsionViscosityMethod.Oilfield_API_WCUT_q:
                        corr = 33;
                        break;
                    default:
                        corr = -1;
                        break;
                }

                if(corr > 0)
                    bo_set_int("EMULSION",corr);
            }
        }
        /// <summary>
        /// Copies water cuts and viscosity ratios without unit conversion, under EWA and EVA. As
        /// with the dead-oil table, only 3 to 30 points are sent, though the collection is cached
        /// either way.
        /// </summary>
        public EmulsionCollection EmulsionViscosityUserTableData
        {
            get
            {
                return _emulsionViscosityUserTableData;
            }
            set
            {
                _emulsionViscosityUserTableData = value;
                if(_emulsionViscosityUserTableData != null)
                {
                    IDomainObjectCollection<EmulsionPoint> points = _emulsionViscosityUserTableData.Points;
                    int length = points.Count;
                    if(points != null && length >= 3 && length <= 30)
                    {
                        double[] wcts = new double[length];
                        double[] viscs = new double[length];

                        for(int uomIndex = 0; uomIndex < length; uomIndex++)
                        {
                            EmulsionPoint point = points[uomIndex];
                            wcts[uomIndex] = point.Watercut;
                            viscs[uomIndex] = point.ViscosityRatio;
                        }

                        bo_set_doubleArr("EWA", wcts);
                        bo_set_doubleArr("EVA", viscs);
                    }
                }
            }
        }
        /// <summary>
        /// Caches the choice and writes the converted code under GASZCORR. It is called from both
        /// calibration paths.
        /// </summary>
        public GasZCorrelation GASZCorr
        {
            get { return _gasZCorr; }
            set
            {
                _gasZCorr = value;
                var corr = EngineCorrelationConverter.GasZ(value);
                bo_set_string("GASZCORR", corr);
            }
        }

        /// <summary>
        /// Caches the choice and writes the converted code under OFVFCORR.
        /// </summary>
        public OilDensityCorrelation OFVFCorr
        {
            get { return _OFVFCorr; }
            set
            {
                _OFVFCorr = value;
                var corr = EngineCorrelationConverter.OilDensity(value);
                bo_set_string("OFVFCORR", corr);
            }
        }

        /// <summary>
        /// Caches the domain value and sends its converted code, like the other correlation
        /// setters.
        /// </summary>
        public OilDensityAboveBubblePointCorrelation OFVFAboveBpCorr
        {
            get { return _OFVFAboveBpCorr; }
            set
            {
                _OFVFAboveBpCorr = value;
                var corr = EngineCorrelationConverter.OilDensityAboveBubblePoint(value);
                bo_set_string("UOVCORR", corr);
            }
        }

        /// <summary>
        /// Writes all six values through SetOilProperty. Each must convert to a non-negative value,
        /// and any NaN is sent as the undefined sentinel.
        /// </summary>
        public BlackOilThermalData ThermalData 
        {
            get { return _thermalData; }
            set
            {
                _thermalData = value;
                if(_thermalData != null)
                {
                    SetOilProperty(Properties.KOIL, _thermalData.OilConductivity);
                    SetOilProperty(Properties.KGAS, _thermalData.GasConductivity);
                    SetOilProperty(Properties.KWTR, _thermalData.WaterConductivity);

                    SetOilProperty(Properties.CPO, _thermalData.OilHeatCapacity);
                    SetOilProperty(Properties.CPG, _thermalData.GasHeatCapacity);
                    SetOilProperty(Properties.CPW, _thermalData.WaterHeatCapacity);
                }
            }
        }

        /// <summary>
        /// Returns null when the engine's FA array is empty. Otherwise it returns one SatType per
        /// engine integer, in the engine's order.
        /// </summary>
        public SatType[] TPVTSaturationType
        {
            get
            {
                SatType[] ret = null;
                int[] fa = bo_get_intArr("FA");
                if (fa != null)
                {
                    ret = new SatType[fa.Length];
                    for (int i = 0; i < ret.Length; i++)
                        ret[i] = (SatType)fa[i];
                }
                return ret;
            }
        }
        /// <summary>
        /// Reads the bubble point from the last flash. It is NaN when no flash has run since the
        /// last write, because GetPTFlashResult swallows the guard exception.
        /// </summary>
        public double BBP
        {
            get { return GetPTFlashResult(FlashResult.PBUB); }
        }
        /// <summary>
        /// Saves the fluid under the lock before returning the handle. A BOilException is logged
        /// and swallowed, so the caller gets the previous m_BOHandle, which may be zero.
        /// </summary>
        public override int Handle
        {
            get
            {
                try
                {
                    LockBlackman();
                    bo_save();
                }
                catch (BOilException e)
                {
                    NuLogger.Error(e.Message);
                }
                finally
                {
                    UnlockBlackman();
                }
                return m_BOHandle;
            }
        }
        /// <summary>
        /// The getter saves and fetches a fresh descriptor. The setter replaces the engine fluid
        /// with the given descriptor and takes the handle it produces.
        /// </summary>
        public string Blob
        {
            get
            {
                bo_get_blob();
                return m_blob;
            }
            set
            {
                m_blob = value;
                bo_put_blob();
            }
        }
        /// <summary>
        /// A static flag shared across instances, changed without the engine lock. isLogging is
        /// updated only after the engine accepts the change, so a failed call leaves the cached
        /// flag unchanged.
        /// </summary>
        public static bool Logging
        {
            get { return isLogging; }
            set
            {
                if (value != isLogging)
                {
                    int status = 0;
                    BlackOilNativeMethods.boc_set_l4("LOGGING", value, ref status);
                    if (status != 0)
                        throw new BOilException("Error turning on black oil logging");
                    isLogging = value;
                }
            }
        }
        /// <summary>
        /// Engine-backed flags with no cache. Each set clears the results flag, like every other
        /// bo_set_bool call.
        /// </summary>
        private bool IsSTFlashRequired
        {
            get { return bo_get_bool("STFRQD"); }
            set { bo_set_bool("STFRQD", value); }
        }

        private bool IsCalibratioRequired
        {
            get { return bo_get_bool("CLBRQD"); }
            set { bo_set_bool("CLBRQD", value); }
        }

        private bool IsLiqViscValidationRequired
        {
            get { return bo_get_bool("LVVRQD"); }
            set { bo_set_bool("LVVRQD", value); }
        }        
        /// <summary>
        /// Rejects rows without canGet, which are GLR, GOR, LGR, OGR, WCUT, WGR and GWR. It also
        /// rejects PA, TA and VA, whose engineCode is null. The sentinel becomes NaN, and other
        /// values are converted from engine units to the row's SI unit.
        /// </summary>
        public double GetOilProperty(Properties prop)
        {
            double ret;
            OilProperties oilProp = GetOilProp(prop);

            if (!oilProp.canGet || oilProp.engineCode == null)
                throw new BOilException("Attempt to get an oil property that cannot be read");

            string code = oilProp.engineCode;

            ret = bo_get_double(code);

            if (ret == m_PSIM_UNDEFINED)
                return Double.NaN;

            return UnitConverterFactory.GetEngineToSI(oilProp.unit).Invoke(ret);
        }
        #endregion

        #region internal methods

        /// <summary>
        /// Encodes on or off in the sign of the flag. For example, flag 4 with true sends 4 and
        /// with false sends -4, while flag 0 sends 0 either way. Math.Abs throws OverflowException
        /// for int.MinValue.
        /// </summary>
        internal static void SetDebug(int flag, bool value)
        {
            Boolean xVal = value;
            int val = Math.Abs(flag) * (xVal ? 1 : -1);
            int status = 0;
            BlackOilNativeMethods.boc_set_i4("DEBUG", val, ref status);
            if (status != 0)
                throw new BOilException("Error setting DEBUG flag in BlackOil");
        }

        /// <summary>
        /// Works on a domain fluid without an engine instance or the engine lock. User modes return
        /// the stored viscosities directly. Each temperature that is NaN leaves its output as NaN.
        /// API is passed without conversion, and any exception is swallowed, leaving the outputs as
        /// assigned before the failure.
        /// </summary>
        public static void CalculateDeadOilViscosity(BlackOilFluid blackOil, out double viscval1, out double viscval2)
        {
            viscval1 = Double.NaN;
            viscval2 = Double.NaN;

            if (blackOil.DeadOilViscosityCorr == DeadOilViscosityCorrelation.User2Point || blackOil.DeadOilViscosityCorr == DeadOilViscosityCorrelation.UserTable)
            {
                viscval1 = blackOil.DeadOilViscosity1;
                viscval2 = blackOil.DeadOilViscosity2;
                return;
            }
               

            string corr = EngineCorrelationConverter.DeadOil(blackOil.DeadOilViscosityCorr);
            try
            {
                double api = blackOil.API;

                if (!double.IsNaN(blackOil.DeadOilTemperature1))
                {
                    double temp = UnitConverterFactory.GetSIToEngine("Temperature").Invoke(blackOil.DeadOilTemperature1);
                    viscval1 = BlackOilNativeMethods.boc_subset_dead_oil_vis(corr, temp,api);
                    viscval1 = UnitConverterFactory.GetEngineToSI("Oil_Viscosity").Invoke(viscval1);
                }

                if (!double.IsNaN(blackOil.DeadOilTemperature2))
                {
                    double temp = UnitConverterFactory.GetSIToEngine("Temperature").Invoke(blackOil.DeadOilTemperature2);
                    viscval2 = BlackOilNativeMethods.boc_subset_dead_oil_vis(corr, temp, api);
                    viscval2 = double.IsNaN(viscval2) ? viscval2 : UnitConverterFactory.GetEngineToSI("Oil_Viscosity").Invoke(viscval2);
                }
            }
            catch { }
        }

        #endregion

        #region DataTables
        /// <summary>
        /// Holds one row for each CORR member, in the same order as its values 0 to 24. Each row
        /// pairs a correlation with its engine code and display name.
        /// </summary>
        private static readonly CorrProperties[] CorrProps = new CorrProperties[]
        {
            new CorrProperties(CORR.AGA8,"AGA8","AGA8"),
            new CorrProperties(CORR.BEAL,"BEAL","Beal"),
            new CorrProperties(CORR.BEGROB,"BEGROB","Beggs & Robinson"),
            new CorrProperties(CORR.CHEWCON,"CHEWCON","Chew & Connally"),
            new CorrProperties(CORR.DPR,"DPR","Robinson et. al."),
            new CorrProperties(CORR.GLASO,"GLASO","Glaso"),
            new CorrProperties(CORR.GOPAL,"GOPAL","Gopal"),
            new CorrProperties(CORR.HALLYAR,"HALLYAR","Hall & Yarborough"),
            new CorrProperties(CORR.HPPAC,"HPPAC","Hewlett-Packard PAC manual"),
            new CorrProperties(CORR.KART,"KART","Kartoatmodjo"),
            new CorrProperties(CORR.KHAN,"KHAN","Khan"),
            new CorrProperties(CORR.KOUZEL,"KOUZEL","Kouzel"),
            new CorrProperties(CORR.LASATER,"LASATER","Lasater"),
            new CorrProperties(CORR.LEE,"LEE","Lee et al."),
            new CorrProperties(CORR.NONE,"NONE","None"),
            new CorrProperties(CORR.STANDING,"STANDING","Standing"),
            new CorrProperties(CORR.TABLE,"TABLE","Table Data"),
            new CorrProperties(CORR.TSTANDING,"TSTANDING","Standing (Tulsa)"),
            new CorrProperties(CORR.USER,"USER","User Data (Viscosity Tab)"),
            new CorrProperties(CORR.VANWINGEN,"VANWINGEN","Van Wingen Chart"),
            new CorrProperties(CORR.VAZBEG,"VAZBEG","Vasquez & Beggs"),
            new CorrProperties(CORR.GHETTO,"GHETTO","DeGhetto"),
            new CorrProperties(CORR.HOSSAIN,"HOSSAIN","Hossain"),
            new CorrProperties(CORR.ELSHARKAWY,"ELSHARKAWY","El Sharkawy")

        };

        /// <summary>
        /// A plain record with no behavior beyond assigning its three fields in the constructor.
        /// </summary>
        private struct CorrProperties
        {
            public CORR corr;
            public string engine_code;
            public string display_name;

            public CorrProperties(CORR corr, string engine_code, string display_name)
            {
                this.corr = corr;
                this.engine_code = engine_code;
                this.display_name = display_name;
            }
        }

        /// <summary>
        /// Columns run in this order: enum member, name, engine code, array code, unit key, canSet,
        /// canGet, canClear, group, minimum, maximum. Minimum and maximum are compared to
        /// engine-unit values after conversion. An empty unit key is still passed to the converter
        /// factory.
        /// </summary>
        private static readonly OilProperties[] oilProps = new OilProperties[]
        {
            new OilProperties(Properties.WSG,"WSG","WSG",null,"",true,true,false,0,0.0,1.84),
            new OilProperties(Properties.WSAL,"WSAL","WSAL",null,"Salinity",true,true,true,0,0.0,1e6),
            new OilProperties(Properties.GSG,"GSG","GSG",null,"",true,true,false,0,0.0,10.0),
            new OilProperties(Properties.DOD,"DOD","DOD",null,"Density",true,true,false,1,-double.MaxValue,double.MaxValue),
            new OilProperties(Properties.API,"API","API",null,"API_Oil_Gravity",true,true,false,1,-100.0,100.0),
            new OilProperties(Properties.GLR,"GLR","GLR",null,"Gas_To_Liquid_Ratio",true,false,false,2,0.0,double.MaxValue),
            new OilProperties(Properties.GOR,"GOR","GOR",null,"Gas_To_Liquid_Ratio",true,false,false,2,0.0,double.MaxValue),
            new OilProperties(Properties.LGR,"LGR","LGR",null,"Liquid_To_Gas_Ratio",true,false,false,2,0.0,double.MaxValue),
            new OilProperties(Properties.OGR,"OGR","OGR",null,"Liquid_To_Gas_Ratio",true,false,false,2,0.0,double.MaxValue),
            new OilProperties(Properties.GLRATI,"GLRATI","GLRATI",null,"",false,true,false,0,-double.MaxValue,double.MaxValue),
            new OilProperties(Properties.WCUT,"WCUT","WCUT",null,"Percent",true,false,false,3,0.0,100.0),
            new OilProperties(Properties.WGR,"WGR","WGR",null,"Liquid_To_Gas_Ratio",true,false,false,3,0.0,double.MaxValue),
            new OilProperties(Properties.GWR,"GWR","GWR",null,"Gas_To_Liquid_Ratio",true,false,false,3,0.0,double.MaxValue),
            new OilProperties(Properties.WRATI,"WRATI","WRATI",null,"",false,true,false,0,0.0,double.MaxValue),
            new OilProperties(Properties.T1,"T1","T1",null,"Temperature",true,true,true,4,-459.67,1000),
            new OilProperties(Properties.T2,"T2","T2",null,"Temperature",true,true,true,4,-459.67,1000),
            new OilProperties(Properties.V1,"V1","V1",null,"Oil_Viscosity",true,true,true,4,0.0,double.MaxValue),
            new OilProperties(Properties.V2,"V2","V2",null,"Oil_Viscosity",true,true,true,4,0.0,double.MaxValue),
            new OilProperties(Properties.CPG,"CPG","CPG",null,"Heat_Capacity",true,true,false,5,0.0,double.MaxValue),
            new OilProperties(Properties.CPO,"CPO","CPO",null,"Heat_Capacity",true,true,false,5,0.0,double.MaxValue),
            new OilProperties(Properties.CPW,"CPW","CPW",null,"Heat_Capacity",true,true,false,5,0.0,double.MaxValue),
            new OilProperties(Properties.KGAS,"KGAS","KGAS",null,"Thermal_Conductivity",true,true,false,6,0.0,double.MaxValue),
            new OilProperties(Properties.KOIL,"KOIL","KOIL",null,"Thermal_Conductivity",true,true,false,6,0.0,double.MaxValue),
            new OilProperties(Properties.KWTR,"KWTR","KWTR",null,"Thermal_Conductivity",true,true,false,6,0.0,double.MaxValue),
            new OilProperties(Properties.PSAT,"PSAT","PSAT","APSAT","Pressure",true,true,true,7,1E-2,50000.00),
            new OilProperties(Properties.TSAT,"TSAT","TSAT","ATSAT","Temperature",true,true,true,7,-459.67,1000),
            new OilProperties(Properties.GSAT,"GSAT","GSAT","AGSAT","Gas_To_Liquid_Ratio",true,true,true,7,0.0,double.MaxValue),
            new OilProperties(Properties.PFVFRN,"PFVFRN","PFVFRN","APFVFRN","Pressure",true,true,true,8,1E-2,50000.00),
            new OilProperties(Properties.TFVFRN,"TFVFRN","TFVFRN","ATFVFRN","Temperature",true,true,true,8,-459.67,1000),
            new OilProperties(Properties.CFVFRN,"CFVFRN","CFVFRN","ACFVFRN","",true,true,true,8,-double.MaxValue,double.MaxValue),
            new OilProperties(Properties.DFVFRN,"DFVFRN","DFVFRN","ADFVFRN","Density",true,true,true,8,-double.MaxValue,double.MaxValue),
            new OilProperties(Properties.PRESV,"PRESV","PRESV","APRESV","Pressure",true,true,true,9,1E-2,50000.00),
            new OilProperties(Properties.TRESV,"TRESV","TRESV","ATRESV","Temperature",true,true,true,9,-459.67,1000),
            new OilProperties(Properties.FVFRESV,"FVFRESV","FVFRESV","AFVFRESV","",true,true,true,9,-double.MaxValue,double.MaxValue),
            new OilProperties(Properties.DRESV,"DRESV","DRESV","ADRESV","Density",true,true,true,9,-double.MaxValue,double.MaxValue),
            new OilProperties(Properties.PLOVIS,"PLOVIS","PLOVIS","APLOVIS","Pressure",true,true,true,10,1E-2,50000.00),
            new OilProperties(Properties.TLOVIS,"TLOVIS","TLOVIS","ATLOVIS","Temperature",true,true,true,10,-459.67,1000),
            new OilProperties(Properties.CLOVIS,"CLOVIS","CLOVIS","ACLOVIS","Oil_Viscosity",true,true,true,10,-double.MaxValue,double.MaxValue),
            new OilProperties(Properties.PUOVIS,"PUOVIS","PUOVIS","APUOVIS","Pressure",true,true,true,11,1E-2,50000.00),
            new OilProperties(Properties.TUOVIS,"TUOVIS","TUOVIS","ATUOVIS","Temperature",true,true,true,11,-459.67,1000),
            new OilProperties(Properties.CUOVIS,"CUOVIS","CUOVIS","ACUOVIS","Oil_Viscosity",true,true,true,11,-double.MaxValue,double.MaxValue),
            new OilProperties(Properties.PGASZ,"PGASZ","PGASZ","APGASZ","Pressure",true,true,true,12,1E-2,50000.00),
            new OilProperties(Properties.TGASZ,"TGASZ","TGASZ","ATGASZ","Temperature",true,true,true,12,-459.67,1000),
            new OilProperties(Properties.CGASZ,"CGASZ","CGASZ","ACGASZ","",true,true,true,12,-double.MaxValue,double.MaxValue),
            new OilProperties(Properties.PGVIS,"PGVIS","PGVIS","APGVIS","Pressure",true,true,true,13,1E-2,50000.00),
            new OilProperties(Properties.TGVIS,"TGVIS","TGVIS","ATGVIS","Temperature",true,true,true,13,-459.67,1000),
            new OilProperties(Properties.CGVIS,"CGVIS","CGVIS","ACGVIS","Oil_Viscosity",true,true,true,13,0.0,double.MaxValue),
            new OilProperties(Properties.KOUZEL_A,"KOUZEL_A","KOUZEL_A",null,"",true,true,true,14,-double.MaxValue,double.MaxValue),
            new OilProperties(Properties.KOUZEL_B,"KOUZEL_B","KOUZEL_B",null,"",true,true,true,14,-double.MaxValue,double.MaxValue),
            new OilProperties(Properties.CUTOFF,"CUTOFF","CUTOFF",null,"Fraction",true,true,true,0,0.0,100.0),
            new OilProperties(Properties.YCO2,"YCO2","YCO2",null,"",true,true,true,15,0.0,1.0),
            new OilProperties(Properties.YH2S,"YH2S","YH2S",null,"",true,true,true,15,0.0,1.0),
            new OilProperties(Properties.YN2,"YN2","YN2",null,"",true,true,true,15,0.0,1.0),
            new OilProperties(Properties.YH2,"YH2","YH2",null,"",true,true,true,15,0.0,1.0),
            new OilProperties(Properties.YCO,"YCO","YCO",null,"",true,true,true,15,0.0,1.0),
            new OilProperties(Properties.SEPPRES,"SEPPRES","SEPPRES",null,"Pressure",true,true,true,16,1E-2,50000.00),
            new OilProperties(Properties.SEPTEMP,"SEPTEMP","SEPTEMP",null,"Temperature",true,true,true,16,-459.67,1000.0),
            new OilProperties(Properties.CGSG,"CGSG","CGSG",null,"",true,true,true,17,0.0,double.MaxValue),
            new OilProperties(Properties.AGSG,"AGSG","AGSG",null,"",true,true,true,17,0.0,double.MaxValue),
            new OilProperties(Properties.NECLIMIT, "NECLIMIT", "NECLIMIT", null,"Gas_To_Liquid_Ratio",true, true, true, 0, 0.0, double.MaxValue),
            new OilProperties(Properties.NECRATIO, "NECRATIO", "NECRATIO", null, "Fraction", true, true, true, 0, 0.0, 1.0),
            new OilProperties(Properties.PA, "PA", null, "PA", "Pressure", true, true, true, 18, 0.01, 50000.0),
            new OilProperties(Properties.TA, "TA", null, "TA","Temperature", true, true, true, 18, -459.67, 1000.0),
            new OilProperties(Properties.VA, "VA", null, "VA", "Oil_Viscosity", true, true, true, 18, 0.0, double.MaxValue)
            
        };

        /// <summary>
        /// SetOilProperty and GetOilProperty read engineCode, unit, canSet, canGet, minVal and
        /// maxVal. ToString supplies the text for the out-of-range exception message.
        /// </summary>
        private struct OilProperties
        {
            public Properties enumValue;
            public string name;
            public string engineCode;
            public string arrayCode;
            public string unit;
            public bool canSet;
            public bool canGet;
            public bool canClear;
            public int groupIndex;
            public double minVal;
            public double maxVal;

            public OilProperties(Properties enumValue,string name,string engineCode,string arrayCode,string unit,bool canSet,bool canGet,bool canClear,int groupIndex,double minVal,double maxVal)
            {
                this.enumValue = enumValue;
                this.name = name;
                this.engineCode = engineCode;
                this.arrayCode = arrayCode;
                this.unit = unit;
                this.canSet = canSet;
                this.canGet = canGet;
                this.canClear = canClear;
                this.groupIndex = groupIndex;
                this.minVal = minVal;
                this.maxVal = maxVal;
            }

            /// <summary>
            /// Builds the property description that the out-of-range exception message includes,
            /// with name, bounds and unit on separate lines.
            /// </summary>
            public override string ToString()
            {
                string ret = "Name: " + name
                           + "\nMin: " + minVal.ToString()
                           + "\nMax: " + maxVal.ToString()
                           + "\nUnit: " + unit + "\n";
                return ret;
            }
        }

        /// <summary>
        /// One row per flash result, giving the engine code sent to boc_ptflash1_get and the unit
        /// key used to convert the result to SI.
        /// </summary>
        public struct FlashProperties
        {
            public FlashResult enumValue;
            public string name;
            public string engineCode;
            public string unit;
            public string description;

            public FlashProperties(FlashResult enumValue,string name,string engineCode,string unit,string description)
            {
                this.enumValue = enumValue;
                this.name = name;
                this.engineCode = engineCode;
                this.unit = unit;
                this.description = description;
            }
        }

        /// <summary>
        /// Fractions and factors such as MFLIQ, GASZ and FVFOIL carry an empty unit key. Their
        /// engine values still pass through the converter that key selects.
        /// </summary>
        private static readonly FlashProperties[] flashProps = new FlashProperties[]
        {
            new FlashProperties(FlashResult.PRES,"PRES","PRES","Pressure","Pressure"),
            new FlashProperties(FlashResult.TEMP,"TEMP","TEMP","Temperature","Temperature"),
            new FlashProperties(FlashResult.ENTH,"ENTH","ENTH","Heat_Per_Mass","Enthalpy"),
            new FlashProperties(FlashResult.MFLIQ,"MFLIQ","MFLIQ","","Mass fraction of liquid in the total fluid"),
            new FlashProperties(FlashResult.MFWATL,"MFWATL","MFWATL","","Mass fraction of water in the liquid phase"),
            new FlashProperties(FlashResult.VFLIQ,"VFLIQ","VFLIQ","","Volume fraction of liquid in the total fluid"),
            new FlashProperties(FlashResult.VFWATL,"VFWATL","VFWATL","","Volume fraction of water in the liquid phase"),
            new FlashProperties(FlashResult.DGAS,"DGAS","DGAS","Density","Density of the gas phase"),
            new FlashProperties(FlashResult.DLIQ,"DLIQ","DLIQ","Density","Density of the liquid phase"),
            new FlashProperties(FlashResult.DOIL,"DOIL","DOIL","Density","Density of the oil phase"),
            new FlashProperties(FlashResult.DWAT,"DWAT","DWAT","Density","Density of the water phase"),
            new FlashProperties(FlashResult.DNS,"DNS","DNS","Density","Average density of the total fluid"),
            new FlashProperties(FlashResult.VISG,"VISG","VISG","Oil_Viscosity","Viscosity of the Gas phase"),
            new FlashProperties(FlashResult.VISL,"VISL","VISL","Oil_Viscosity","Viscoslty of the Liquid phase"),
            new FlashProperties(FlashResult.VISO,"VISO","VISO","Oil_Viscosity","Viscosity of the Oil phase"),
            new FlashProperties(FlashResult.VISW,"VISW","VISW","Oil_Viscosity","Viscosity of the water phase"),
            new FlashProperties(FlashResult.CPGAS,"CPGAS","CPGAS","Heat_Capacity","Heat capacity of the Gas phase"),
            new FlashProperties(FlashResult.CPOIL,"CPOIL","CPOIL","Heat_Capacity","Heat capacity of the Oil phase"),
            new FlashProperties(FlashResult.CPWAT,"CPWAT","CPWAT","Heat_Capacity","Heat capacity of the Water phase"),
            new FlashProperties(FlashResult.CPLIQ,"CPLIQ","CPLIQ","Heat_Capacity","Heat capacity of the Liquid phase"),
            new FlashProperties(FlashResult.KGAS,"KGAS","KGAS","Thermal_Conductivity","Thermal conductivity of the Gas phase"),
            new FlashProperties(FlashResult.KOIL,"KOIL","KOIL","Thermal_Conductivity","Thermal conductivity of the Oil phase"),
            new FlashProperties(FlashResult.KWAT,"KWAT","KWAT","Thermal_Conductivity","Thermal conductivity of the Water phase"),
            new FlashProperties(FlashResult.KLIQ,"KLIQ","KLIQ","Thermal_Conductivity","Thermal conductivity of the Liquid phase"),
            new FlashProperties(FlashResult.RSL,"RSL","RSL","Gas_To_Liquid_Ratio","Disolved Gas Liquid Ratio"),
            new FlashProperties(FlashResult.RSO,"RSO","RSO","Gas_To_Liquid_Ratio","Disolved Gas Oil    Ratio"),
            new FlashProperties(FlashResult.RSW,"RSW","RSW","Gas_To_Liquid_Ratio","Disolved Gas Water  Ratio"),
            new FlashProperties(FlashResult.RSL_C,"RSL_C","RSL_C","Gas_To_Liquid_Ratio","Potential dissolved Gas Liquid Ratio"),
            new FlashProperties(FlashResult.RSO_C,"RSO_C","RSO_C","Gas_To_Liquid_Ratio","Potential dissolved Gas Oil    Ratio"),
            new FlashProperties(FlashResult.RSW_C,"RSW_C","RSW_C","Gas_To_Liquid_Ratio","Potential dissolved Gas Water  Ratio"),
            new FlashProperties(FlashResult.STLIQ,"STLIQ","STLIQ","Surface_Tension","Surface tension of the Liquid phase with the gas phase"),
            new FlashProperties(FlashResult.STOIL,"STOIL","STOIL","Surface_Tension","Surface tension of the Oil phase with the gas phase"),
            new FlashProperties(FlashResult.STWAT,"STWAT","STWAT","Surface_Tension","Surface tension of the Water phase with the gas phase"),
            new FlashProperties(FlashResult.GASZ,"GASZ","GASZ","","Gas Compressibility factor"),
            new FlashProperties(FlashResult.OILZ,"OILZ","OILZ","","Oil compressibility factor"),
            new FlashProperties(FlashResult.FVFOIL,"FVFOIL","FVFOIL","","Formation Volume Factor of the Oil phase"),
            new FlashProperties(FlashResult.PBUB,"PBUB","PBUB","Pressure","Bubble point pressure")
        };

        /// <summary>
        /// One row per surface flash result, giving the engine code for boc_stflash1_get and the
        /// unit key for conversion to SI.
        /// </summary>
        public struct STFlashProperties
        {
            public STFlashResult enumValue;
            public string name;
            public string engineCode;
            public string unit;
            public string description;

            public STFlashProperties(STFlashResult enumValue,string name,string engineCode,string unit,string description)
            {
                this.enumValue = enumValue;
                this.name = name;
                this.engineCode = engineCode;
                this.unit = unit;
                this.description = description;
            }
        }

        /// <summary>
        /// Holds 24 rows, one for each STFlashResult member. The ratio rows share unit keys with
        /// the matching oilProps rows, so set and read ratios use the same conversions.
        /// </summary>
        private static readonly STFlashProperties[] stFlashProps = new STFlashProperties[] 
        {
            new STFlashProperties(STFlashResult.DG,"DG","DG","Density","Gas density"),
            new STFlashProperties(STFlashResult.GSG,"GSG","GSG","","Gas specific gravity"),
            new STFlashProperties(STFlashResult.DL,"DL","DL","Density","Liquid density"),
            new STFlashProperties(STFlashResult.LSG,"LSG","LSG","","Liquid specific gravity"),
            new STFlashProperties(STFlashResult.DO,"DO","DO","Density","Oil density"),
            new STFlashProperties(STFlashResult.OSG,"OSG","OSG","","Oil specific gravity"),
            new STFlashProperties(STFlashResult.DW,"DW","DW","Density","Water density"),
            new STFlashProperties(STFlashResult.WSG,"WSG","WSG","","Water specific gravity"),
            new STFlashProperties(STFlashResult.DNS,"DNS","DNS","Density","Fluid average density"),
            new STFlashProperties(STFlashResult.VFL,"VFL","VFL","","Volume fraction of Liquid in the total fluid"),
            new STFlashProperties(STFlashResult.VFWL,"VFWL","VFWL","","Volume fraction of Water in the Liquid phase"),
            new STFlashProperties(STFlashResult.MFG,"MFG","MFG","","Mass fraction of Gas in the total fluid"),
            new STFlashProperties(STFlashResult.MFL,"MFL","MFL","","Mass fraction of Liquid in the total fluid"),
            new STFlashProperties(STFlashResult.MFWL,"MFWL","MFWL","","Mass fraction of Water in the Liquid phase"),
            new STFlashProperties(STFlashResult.MFWT,"MFWT","MFWT","","Mass fraction of Water in the total fluid"),
            new STFlashProperties(STFlashResult.MFOL,"MFOL","MFOL","","Mass fraction of Oil in the Liquid phase"),
            new STFlashProperties(STFlashResult.MFOT,"MFOT","MFOT","","Mass fraction of Oil in the total fluid"),
            new STFlashProperties(STFlashResult.GOR,"GOR","GOR","Gas_To_Liquid_Ratio","Gas/Oil ratio"),
            new STFlashProperties(STFlashResult.GLR,"GLR","GLR","Gas_To_Liquid_Ratio","Gas/Liquid ratio"),
            new STFlashProperties(STFlashResult.LGR,"LGR","LGR","Liquid_To_Gas_Ratio","Liquid/Gas ratio"),
            new STFlashProperties(STFlashResult.OGR,"OGR","OGR","Liquid_To_Gas_Ratio","Oil/Gas ratio"),
            new STFlashProperties(STFlashResult.WCUT,"WCUT","WCUT","Percent","Watercut% in the liquid phase"),
            new STFlashProperties(STFlashResult.WGR,"WGR","WGR","Liquid_To_Gas_Ratio","Water/Gas ratio"),
            new STFlashProperties(STFlashResult.GWR,"GWR","GWR","Gas_To_Liquid_Ratio","Gas/Water ratio")
        };

        #endregion
    }
}
