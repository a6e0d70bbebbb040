/*
 * Represents an ESP as an Equipment facade whose stored values live in an IImplESP implementation
 * object, reached through the p8iv accessor; each setter that writes to that object first calls
 * DataObjectManagement.Util.WriteAccess. Initialize fills defaults only on a fresh, non-cloned
 * creation, and derived members such as OperatingSpeed, EffectiveSlippageFactor,
 * EffectiveNumberOfPoles and the operating flowrates combine those stored values with the
 * ParentModel. Switching PermanentMagnetMotor on while IsPowerCorrectionCalculated is set logs a
 * warning and clears that flag inside a transaction. Getter and setter dictionaries map string
 * index keys onto the properties, and the sub code lookups map design codes onto those keys and
 * property names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using JetBrains.Annotations;
using Hosting = Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using DataObjectManagement = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// ESP class
	/// </summary>
	[Serializable]
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [Description("")]
	public partial class ESP : Equipment, IParameterKeyFromSubCode,IPropertyNameFromSubCode, IESP
	{
		/// <summary>
		/// ESP creator argument class
		/// </summary>
		[ExcludeFromCodeCoverage]
		public class ESPCreateArgs : ICreateArgs
		{
			/// <summary>
			/// Backing store for the name property; it is set and read as given, with no check, so
			/// null or empty values pass through unchanged.
			/// </summary>
			string m_Name;
			public string name
			{
				get { return m_Name; }
				set { m_Name = value; }
			}
		}

        /// <summary>
        /// Default number of poles
        /// </summary>
        public static readonly int DEFAULT_NUMBER_OF_POLES = 2;
        /// <summary>
        /// Base initialization runs first so the Equipment part is ready before any ESP value is
        /// written. Defaults are applied only when the object is newly created and not cloned:
        /// loading an existing object (isCreate false) or cloning (isClone true) returns early and
        /// keeps the stored values.
        /// </summary>
        public override void Initialize(bool isCreate, bool isClone)
        {
            base.Initialize(isCreate, isClone);
            if (!isCreate || isClone)
                return;

            // These assignments go through the property setters, so each one runs WriteAccess like
            // any other edit; one stage at 60 Hz with unit head, flowrate and power factors is the
            // starting pump.
            NumberStages = 1;
            OperatingFrequency = 60;
            HeadFactor = 1;
            FlowrateFactor = 1;
            PowerFactor = 1;
            CoefficientA = 1;
            CoefficientB = 0;
            GasSeparatorEfficiency = 1;

            // Each ESP gets its own catalog, motor catalog and cable catalog objects created in
            // the same DataSource, so the references set below point to objects owned by this
            // model rather than to shared ones.
            CatalogData = FacadeAccessor.Create<ESPCatalogData>(DataSource);
            ESPMotorCatalogData = FacadeAccessor.Create<ESPMotorCatalogData>(DataSource);
            CableCatalogData = FacadeAccessor.Create<CableCatalogData>(DataSource);
            ViscosityCorrectionType = ViscosityCorrectionFactors.Centrilift;
            // This matches the DefaultValue(30.48) on CableLengthBelowPump; the attribute is
            // metadata only, so the value must be assigned here to be stored.
            CableLengthBelowPump = 30.48;
            PowerCorrection = true;
            IsPowerCorrectionCalculated = true;
            UseViscosityCorrection = true;
            UseStageByStageCalc = true ;
            // NumberOfPoles is stored as 2 here, but EffectiveNumberOfPoles only reads it when
            // PermanentMagnetMotor is true.
            NumberOfPoles = DEFAULT_NUMBER_OF_POLES;
        }

        /// <summary>
        /// Only an active ESP is offered as a validation context item; an inactive one returns
        /// false.
        /// </summary>
        public override bool IsValidationContextItem()
        {
            return IsActive;
        }

        /// <summary>
        /// Called by the PermanentMagnetMotor setter after the new value is stored, so
        /// PermanentMagnetMotor here is the new value. It acts only when the flag was switched to
        /// true and the power correction is still marked calculated; in every other case it returns
        /// without logging or writing.
        /// </summary>
        private void OnPermanentMagnetMotorChanged(object previousValue)
        {
            if (!IsPowerCorrectionCalculated || !PermanentMagnetMotor)
                return;
            // The warning names the equipment as the well head name, a slash, then this ESP's
            // name, reached through WellString, Borehole and WellHead in turn.
            string well = this.WellString.Borehole.WellHead.Name + "/" + Name;
            ContextCoreLogger.Warn(CoreStrings.PowerCorrectionMethod_Modified, well,  LogCategories.User);
            // The flag is cleared through TransactionHelper.InsideTransaction with the DataSource,
            // so the write happens inside a transaction rather than as a bare property set.
            TransactionHelper.InsideTransaction(DataSource, ResetPowerCorrectionCalculated);
        }
        /// <summary>
        /// Passed as the transaction callback; it clears IsPowerCorrectionCalculated through its
        /// setter, so WriteAccess runs for this write too.
        /// </summary>
        private void ResetPowerCorrectionCalculated(INuTransaction transaction)
        {
            IsPowerCorrectionCalculated = false;
        }

        /// <summary>
        /// Adds three computed values to the getter dictionary. The "Power" key reads
        /// OperatingPower, not the stored Power property, which GetAttributeValue exposes
        /// separately under "PowerIndex".
        /// </summary>
        protected override void GetAttributeValueExtension(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add("OperatingSpeed", x => ((ESP)x).OperatingSpeed);
            dict.Add("BaseSpeed", x => ((ESP)x).BaseSpeed);
            dict.Add("Power", x => ((ESP)x).OperatingPower);
        }

        /// <summary>
        /// The curve name is the Model property itself; no separate name is stored, so changing
        /// Model changes what this returns.
        /// </summary>
        public string GetCrvName()
        {
            return Model;
        }
        
        /// <summary>
        /// The type is written out in full because, inside ESP, the bare name Model resolves to the
        /// string Model property, not to the class that owns ConvertToBaseSpeed.
        /// </summary>
        [Hosting.UnitMeasurement("Motor_Speed")]
        public double BaseSpeed => Velroren.Production.Engineering.Model.StandardDomain.Model.ConvertToBaseSpeed(BaseFrequency);

        /// <summary>
        /// NaN when the ESP has no ParentModel; otherwise the operating frequency is converted with
        /// the effective pole count and slippage factor, so a permanent magnet motor uses its own
        /// poles and a slippage of 1.0.
        /// </summary>
        [Hosting.UnitMeasurement("Motor_Speed")]
        public double OperatingSpeed => ParentModel == null ?
                                            double.NaN : ParentModel.ConvertToSpeed(OperatingFrequency, EffectiveNumberOfPoles, EffectiveSlippageFactor);

        /// <summary>
        /// Chosen in order: a permanent magnet motor always gives 1.0; otherwise an override with a
        /// real SlippageFactor wins; otherwise the parent model's pump speed factor is used, or NaN
        /// with no parent. For example, PermanentMagnetMotor false, OverrideSlippageFactor true and
        /// SlippageFactor 0.97 gives 0.97, while the same with SlippageFactor NaN falls through to
        /// ParentModel.GetPumpSpeedFactor().
        /// </summary>
        public double EffectiveSlippageFactor 
        {
            get
            {
                if (PermanentMagnetMotor)
                    return 1.0;

                if (OverrideSlippageFactor && !DataHelper.IsNaN(SlippageFactor))
                    return SlippageFactor;

                return ParentModel == null ? double.NaN : ParentModel.GetPumpSpeedFactor();
            }
        }

        /// <summary>
        /// A motor that is not permanent magnet is always treated as 2 poles, whatever
        /// NumberOfPoles holds; for example NumberOfPoles 4 gives 2 when PermanentMagnetMotor is
        /// false and 4 when it is true.
        /// </summary>
        public int EffectiveNumberOfPoles 
        {
            get
            {
                if (!PermanentMagnetMotor)
                    return DEFAULT_NUMBER_OF_POLES;

                return NumberOfPoles;
            }
        }

        /// <summary>
        /// Unlike the other values, this is an auto-property held on the facade itself, not in the
        /// implementation, so its setter does not call WriteAccess and it has no entry in
        /// GetAttributeValue or SetAttributeValue; it is read only through the "Power" key of
        /// GetAttributeValueExtension.
        /// </summary>
        [Description("Operating Power")]
        [Hosting.UnitMeasurement("Power")]
        [Validator(Required = false, GreaterThan =0)]
        [Sensitivity("power", "pump")]
        [SensitivityResourceKey("SV_OperatingPower")]
        public double OperatingPower { get; set; }

        /// <summary>
        /// The catalog minimum and maximum flowrates are scaled by CurveData.CalculateFlowrate from
        /// BaseSpeed to OperatingSpeed with FlowrateFactor; with no ParentModel, OperatingSpeed is
        /// NaN and that NaN is what the calculation receives.
        /// </summary>
        public double OperatingMinFlowrate => CurveData.CalculateFlowrate(MinFlowRate, OperatingSpeed, BaseSpeed, FlowrateFactor);
        public double OperatingMaxFlowrate => CurveData.CalculateFlowrate(MaxFlowRate, OperatingSpeed, BaseSpeed, FlowrateFactor);
        /// <summary>
        /// Total cable is the pump top measured depth plus the length below it; with the default
        /// 30.48 and a top depth of 1000 the result is 1030.48. Location must be a
        /// DownholeLocation, since the explicit cast throws for any other type.
        /// </summary>
        public double CableLength => ((DownholeLocation)Location).TopMeasuredDepth + CableLengthBelowPump;
        /// <summary>
        /// Returns a key and a flag for a design sub code; only "HP" returns true. An unknown code
        /// returns an empty key with false rather than null.
        /// </summary>
        public (string, bool) GetPropertyKeyFromSubCode(string subCode)
        {
            switch (subCode)
            {
                case "HP":
                    return (HPKey,true);
                case "VB":
                    return (VBKey, false);
                case "FLOW":
                    return (FLOWKey, false);
                default:
                    return (string.Empty, false);
            }
        }

        /// <summary>
        /// Maps a sub code to a property or index name: "HP" to the operating frequency index, "VB"
        /// to head factor, "FLOW" to flowrate factor, and two codes to plain property names. Any
        /// other code, including null, falls out of the switch and returns null.
        /// </summary>
        public string GetPropertyName(string subCode)
        {
            switch (subCode)
            {
                case "HP": return "OperatingFrequencyIndex";
                case "VB": return "HeadFactorIndex";
                case "FLOW": return "FlowrateFactorIndex";
                case "STAGES": return "NumberStages";
                case "FREQUENCY": return "OperatingFrequency";
            }
            return null;
        }

        /// <summary>
        /// Exposes the implementation interface type, which is the same interface the p8iv accessor
        /// casts Implementation to.
        /// </summary>
        public static System.Type InterfaceType
        {
            get { return typeof(Velroren.Production.Engineering.Model.StandardDomain.IImplESP); }
        }

        /// <summary>
        /// Constructor from accessor and object impl
        /// - This constructor is used by the facade to create a new instance of the domain object when given its component
        /// </summary>
		internal ESP(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) {
		}
		  
        /// <summary>
        /// Constructor from object impl
        /// - This constructor is used by the implementation componant create a domain
        /// </summary>
        internal ESP(IDomainObjectImpl domainObjectImpl) : base(null,domainObjectImpl) {}
		
		/// <summary>
        /// Implementation accessor
        /// </summary>
        private IImplESP p8iv
        {
	        // Every stored property reads and writes through this cast, so the Implementation
	        // object must implement IImplESP; otherwise the cast throws on the first access.
	        get { return (Velroren.Production.Engineering.Model.StandardDomain.IImplESP)this.Implementation; }
        }
		

		#region Accessors
        #region BaseFrequency


        /// <summary>
        /// The accessor to the data of BaseFrequency
        /// </summary>
        [Hosting.UnitMeasurement("Frequency")]
        [System.ComponentModel.Description("Base Frequency")]     
        [System.ComponentModel.DefaultValue(60)]
        public double BaseFrequency
        {
			// DefaultValue(60) is metadata only and Initialize does not assign BaseFrequency, so
			// its starting value is whatever the implementation holds.
			get { return this.p8iv.BaseFrequency; }             
            // WriteAccess runs before the store, so whatever it checks or records happens before
            // the implementation value changes; the other setters follow the same order.
            set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.BaseFrequency = value; }

		}
        #endregion

        #region CableCatalogData


        /// <summary>
        /// Gets or sets the CableCatalogData.
        /// </summary>
        [System.ComponentModel.Description("")]   
        public CableCatalogData CableCatalogData
        {
            // The implementation holds an implementation reference; the getter wraps it in its
            // facade through the host admin, and the setter unwraps the given facade with ToImpl
            // and casts it to IImplCableCatalogData before storing.
            get { return this.FacadeAccessor.Host.Admin.ToFacade<CableCatalogData>(this.p8iv.CableCatalogData);}
			set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.CableCatalogData = ((IImplCableCatalogData) FacadeAccessor.Host.Admin.ToImpl(value));}
        }
        #endregion

        #region CableLengthBelowPump


        /// <summary>
        /// The accessor to the data of CableLengthBelowPump
        /// </summary>
        [Hosting.UnitMeasurement("Length")]
        [System.ComponentModel.Description("Cable length below pump")]     
        [System.ComponentModel.DefaultValue(30.48)]
        public double CableLengthBelowPump
        {
			get { return this.p8iv.CableLengthBelowPump; }             
            set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.CableLengthBelowPump = value; }

		}
        #endregion

        #region CasingID


        /// <summary>
        /// The accessor to the data of CasingID
        /// </summary>
        [Hosting.UnitMeasurement("Inside_Diameter")]
        [System.ComponentModel.Description("Casing Inside Diameter")]     
        public double CasingID
        {
			get { return this.p8iv.CasingID; }             
            set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.CasingID = value; }

		}
        #endregion

        #region CatalogData


        /// <summary>
        /// Gets or sets the CatalogData.
        /// </summary>
        [System.ComponentModel.Description("")]   
        public ESPCatalogData CatalogData
        {
            // Same wrap and unwrap as the cable catalog: the facade is built from the stored
            // IImplESPCatalogData on each read, and the setter stores only the implementation
            // behind the given facade.
            get { return this.FacadeAccessor.Host.Admin.ToFacade<ESPCatalogData>(this.p8iv.CatalogData);}
			set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.CatalogData = ((IImplESPCatalogData) FacadeAccessor.Host.Admin.ToImpl(value));}
        }
        #endregion

        #region CoefficientA


        /// <summary>
        /// The accessor to the data of CoefficientA
        /// </summary>
        [System.ComponentModel.Description("Power coefficient A")]     
        [System.ComponentModel.DefaultValue(1)]
        public double CoefficientA
        {
			get { return this.p8iv.CoefficientA; }             
            set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.CoefficientA = value; }

		}
        #endregion

        #region CoefficientB


        /// <summary>
        /// The accessor to the data of CoefficientB
        /// </summary>
        [System.ComponentModel.Description("Power coefficient B")]     
        [System.ComponentModel.DefaultValue(0)]
        public double CoefficientB
        {
			get { return this.p8iv.CoefficientB; }             
            set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.CoefficientB = value; }

		}
        #endregion

        #region Diameter


        /// <summary>
        /// The accessor to the data of Diameter
        /// </summary>
        [Hosting.UnitMeasurement("Inside_Diameter")]
        [System.ComponentModel.Description("Diameter")]     
        public double Diameter
        {
			get { return this.p8iv.Diameter; }             
            set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.Diameter = value; }

		}
        #endregion

        #region ESPMotorCatalogData


        /// <summary>
        /// Gets or sets the ESPMotorCatalogData.
        /// </summary>
        [System.ComponentModel.Description("")]   
        public ESPMotorCatalogData ESPMotorCatalogData
        {
            // Same pattern for the motor catalog, with the unwrapped value cast to
            // IImplESPMotorCatalogData.
            get { return this.FacadeAccessor.Host.Admin.ToFacade<ESPMotorCatalogData>(this.p8iv.ESPMotorCatalogData);}
			set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.ESPMotorCatalogData = ((IImplESPMotorCatalogData) FacadeAccessor.Host.Admin.ToImpl(value));}
        }
        #endregion

        #region FlowrateFactor


        /// <summary>
        /// The accessor to the data of FlowrateFactor
        /// </summary>
        [System.ComponentModel.Description("Flowrate Factor")]     
        [Sensitivity("rfactor", "pump")]
        [SensitivityResourceKey("SV_FlowRate_Factor")]
        [System.ComponentModel.DefaultValue(1)]
        public double FlowrateFactor
        {
			get { return this.p8iv.FlowrateFactor; }             
            set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.FlowrateFactor = value; }

		}
        #endregion

        #region GasSeparatorEfficiency


        /// <summary>
        /// The accessor to the data of GasSeparatorEfficiency
        /// </summary>
        [Hosting.UnitMeasurement("Efficiency")]
        [System.ComponentModel.Description("Gas Separator Efficiency")]     
        [System.ComponentModel.DefaultValue(1)]
        public double GasSeparatorEfficiency
        {
			get { return this.p8iv.GasSeparatorEfficiency; }             
            set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.GasSeparatorEfficiency = value; }

		}
        #endregion

        #region HasGasSeparator


        /// <summary>
        /// The accessor to the data of HasGasSeparator
        /// </summary>
        [System.ComponentModel.Description("Has Gas Separator")]     
        public bool HasGasSeparator
        {
			get { return this.p8iv.HasGasSeparator; }             
            set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.HasGasSeparator = value; }

		}
        #endregion

        #region HeadFactor


        /// <summary>
        /// The accessor to the data of HeadFactor
        /// </summary>
        [System.ComponentModel.Description("Head Factor")]     
        [Sensitivity("hfactor", "pump")]
        [SensitivityResourceKey("SV_Head_Factor")]
        [System.ComponentModel.DefaultValue(1)]
        public double HeadFactor
        {
			get { return this.p8iv.HeadFactor; }             
            set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.HeadFactor = value; }

		}
        #endregion

        #region IsPowerCorrectionCalculated


        /// <summary>
        /// The accessor to the data of IsPowerCorrectionCalculated
        /// </summary>
        [System.ComponentModel.Description("Power Correction calculated")]     
        public bool IsPowerCorrectionCalculated
        {
			// When true, switching PermanentMagnetMotor on clears this flag through
			// OnPermanentMagnetMotorChanged and logs a warning; Initialize sets it to true on
			// creation.
			get { return this.p8iv.IsPowerCorrectionCalculated; }             
            set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.IsPowerCorrectionCalculated = value; }

		}
        #endregion

        #region Manufacturer


        /// <summary>
        /// The accessor to the data of Manufacturer
        /// </summary>
        [System.ComponentModel.Description("Manufacturer")]     
        public string Manufacturer
        {
			get { return this.p8iv.Manufacturer; }             
            set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.Manufacturer = value; }

		}
        #endregion

        #region MaxFlowRate


        /// <summary>
        /// The accessor to the data of MaxFlowRate
        /// </summary>
        [Hosting.UnitMeasurement("Liquid_Flowrate")]
        [System.ComponentModel.Description("Maximum Flowrate")]     
        public double MaxFlowRate
        {
			get { return this.p8iv.MaxFlowRate; }             
            set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.MaxFlowRate = value; }

		}
        #endregion

        #region MinFlowRate


        /// <summary>
        /// The accessor to the data of MinFlowRate
        /// </summary>
        [Hosting.UnitMeasurement("Liquid_Flowrate")]
        [System.ComponentModel.Description("Minimum Flowrate")]     
        public double MinFlowRate
        {
			get { return this.p8iv.MinFlowRate; }             
            set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.MinFlowRate = value; }

		}
        #endregion

        #region Model


        /// <summary>
        /// The accessor to the data of Model
        /// </summary>
        [System.ComponentModel.Description("Model")]     
        public string Model
        {
			get { return this.p8iv.Model; }             
            set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.Model = value; }

		}
        #endregion

        #region NullObject

        public virtual ESP NullObject
        {
			// Asks the host admin for the facade that stands for a null implementation, so callers
			// get that object instead of a plain null reference.
			get { return this.FacadeAccessor.Host.Admin.ToFacade<ESP>(null); }
        }
        #endregion

        #region NumberOfPoles


        /// <summary>
        /// The accessor to the data of NumberOfPoles
        /// </summary>
        [System.ComponentModel.Description(" Number of poles")]     
        public int NumberOfPoles
        {
			// Read by EffectiveNumberOfPoles only when PermanentMagnetMotor is true.
			get { return this.p8iv.NumberOfPoles; }             
            set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.NumberOfPoles = value; }

		}
        #endregion

        #region NumberStages


        /// <summary>
        /// The accessor to the data of NumberStages
        /// </summary>
        [System.ComponentModel.Description("Number of Stages")]     
        [Sensitivity("stages", "pump")]
        [SensitivityResourceKey("SV_Number_of_Stages")]
        public int NumberStages
        {
			get { return this.p8iv.NumberStages; }             
            set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.NumberStages = value; }

		}
        #endregion

        #region OperatingFrequency


        /// <summary>
        /// The accessor to the data of OperatingFrequency
        /// </summary>
        /// <summary>
        /// The engine variable of the pump's minimum frequency, which the ESP design varies
        /// ("FrequencyMin" of the "ESP" main code, as the design's frequency sub codes name it). The
        /// model holds no minimum frequency of its own, so the value is not known (NaN). It has no
        /// description, so the sensitivity lists do not offer it.
        /// </summary>
        [Hosting.UnitMeasurement("Frequency")]
        [Sensitivity("FrequencyMin", "ESP")]
        public double FrequencyMinimum
        {
            get { return double.NaN; }
        }

        /// <summary>
        /// Required with GreaterThan 0, so zero or a negative frequency fails validation;
        /// Initialize stores 60 on creation to match the DefaultValue.
        /// </summary>
        [Hosting.UnitMeasurement("Frequency")]
        [System.ComponentModel.Description("Operating Frequency")]     
        [Sensitivity("frequency", "pump")]
        [SensitivityResourceKey("SV_Operating_Frequency")]
        [Validator(Required = true,GreaterThan=0)]
        [System.ComponentModel.DefaultValue(60)]
        public double OperatingFrequency
        {
			get { return this.p8iv.OperatingFrequency; }             
            set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.OperatingFrequency = value; }

		}
        #endregion

        #region OperatingProductionRate


        /// <summary>
        /// The accessor to the data of OperatingProductionRate
        /// </summary>
        [Hosting.UnitMeasurement("Liquid_Flowrate")]
        [System.ComponentModel.Description("Operating Production Rate")]     
        public double OperatingProductionRate
        {
			get { return this.p8iv.OperatingProductionRate; }             
            set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.OperatingProductionRate = value; }

		}
        #endregion

        #region OverrideSlippageFactor


        /// <summary>
        /// The accessor to the data of OverrideSlippageFactor
        /// </summary>
        [System.ComponentModel.Description("Override slippage factor")]     
        public bool OverrideSlippageFactor
        {
			get { return this.p8iv.OverrideSlippageFactor; }             
            set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.OverrideSlippageFactor = value; }

		}
        #endregion

        #region PermanentMagnetMotor


        /// <summary>
        /// The accessor to the data of PermanentMagnetMotor
        /// </summary>
        [System.ComponentModel.Description("Permanent Magnet Motor")]     
        public bool PermanentMagnetMotor
        {
			get { return this.p8iv.PermanentMagnetMotor; }             
            // The previous value is captured before the store and the handler is called after it,
            // so OnPermanentMagnetMotorChanged sees the new value on the property and the old one
            // as its argument.
            set { DataObjectManagement.Util.WriteAccess(this); var previousValue = this.p8iv.PermanentMagnetMotor;this.p8iv.PermanentMagnetMotor = value; OnPermanentMagnetMotorChanged(previousValue);}

		}
        #endregion

        #region Power


        /// <summary>
        /// The accessor to the data of Power
        /// </summary>
        [Hosting.UnitMeasurement("Power")]
        [System.ComponentModel.Description("Power")]     
        public double Power
        {
			get { return this.p8iv.Power; }             
            set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.Power = value; }

		}
        #endregion

        #region PowerCorrection


        /// <summary>
        /// The accessor to the data of PowerCorrection
        /// </summary>
        [System.ComponentModel.Description("Power Correction")]     
        public bool PowerCorrection
        {
			get { return this.p8iv.PowerCorrection; }             
            set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.PowerCorrection = value; }

		}
        #endregion

        #region PowerFactor


        /// <summary>
        /// The accessor to the data of PowerFactor
        /// </summary>
        [System.ComponentModel.Description("Power Factor")]     
        [System.ComponentModel.DefaultValue(1)]
        public double PowerFactor
        {
			get { return this.p8iv.PowerFactor; }             
            set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.PowerFactor = value; }

		}
        #endregion

        #region RecombineGas


        /// <summary>
        /// The accessor to the data of RecombineGas
        /// </summary>
        [System.ComponentModel.Description("Recombine gas at wellhead")]     
        public bool RecombineGas
        {
			get { return this.p8iv.RecombineGas; }             
            set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.RecombineGas = value; }

		}
        #endregion

        #region Series


        /// <summary>
        /// The accessor to the data of Series
        /// </summary>
        [System.ComponentModel.Description("Series name")]     
        public string Series
        {
			get { return this.p8iv.Series; }             
            set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.Series = value; }

		}
        #endregion

        #region SlippageFactor


        /// <summary>
        /// The accessor to the data of SlippageFactor
        /// </summary>
        [System.ComponentModel.Description("Slippage Factor")]     
        public double SlippageFactor
        {
			// Used by EffectiveSlippageFactor only when OverrideSlippageFactor is true,
			// PermanentMagnetMotor is false and this value is not NaN.
			get { return this.p8iv.SlippageFactor; }             
            set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.SlippageFactor = value; }

		}
        #endregion

        #region UsePower


        /// <summary>
        /// The accessor to the data of UsePower
        /// </summary>
        [System.ComponentModel.Description("Use Power")]     
        public bool UsePower
        {
			get { return this.p8iv.UsePower; }             
            set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.UsePower = value; }

		}
        #endregion

        #region UseStageByStageCalc

        /// <summary>
        /// The accessor to the data of UseStageByStageCalc
        /// </summary>
        [System.ComponentModel.Description("Use stage by stage calculation")]     
        public bool UseStageByStageCalc
        {
			get { return this.p8iv.UseStageByStageCalc; }             
            set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.UseStageByStageCalc = value; }

		}
        #endregion

        #region UseViscosityCorrection


        /// <summary>
        /// The accessor to the data of UseViscosityCorrection
        /// </summary>
        [System.ComponentModel.Description("Use Viscosity Correction")]     
        public bool UseViscosityCorrection
        {
			get { return this.p8iv.UseViscosityCorrection; }             
            set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.UseViscosityCorrection = value; }

		}
        #endregion

        #region ViscosityCorrectionType


        /// <summary>
        /// The accessor to the data of ViscosityCorrectionType
        /// </summary>
        [System.ComponentModel.Description("Viscosity Correction Type")]     
        public ViscosityCorrectionFactors ViscosityCorrectionType
        {
			get { return this.p8iv.ViscosityCorrectionType; }             
            set { DataObjectManagement.Util.WriteAccess(this); this.p8iv.ViscosityCorrectionType = value; }

		}
        #endregion
        #endregion


        #region Equal and not equal functions

        /// <summary>
        /// Defined as the negation of ==, so both operators always agree.
        /// </summary>
        public static bool operator !=(ESP eSP1, ESP eSP2)
        {
            return !(eSP1 == eSP2);
        }
        /// <summary>
        /// Equality is delegated to OperatorEqualEqualHelper for ESP, which also receives the cases
        /// where one or both sides are null.
        /// </summary>
        public static bool operator ==(ESP eSP1, ESP eSP2)
        {
            return OperatorEqualEqualHelper<ESP>(eSP1, eSP2);
        }

        /// <summary>
        /// A non-null argument that is not an ESP returns false at once; a null argument or another
        /// ESP goes to the == operator.
        /// </summary>
        public override bool Equals(object o)
        {
            ESP other = o as ESP;
            if (o != null && (object)other == null)
                return false;
            return this == other;
        }

        /// <summary>
        /// The hash comes from the DurableId, so two facades with the same DurableId hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return ((OdtDomainObjectBase)this).DurableId.GetHashCode();
        }
        #endregion
        
        #region Attribute manipulation

        /// <summary>
        /// Registers a getter per index key; each casts with as, so invoking one on an object that
        /// is not an ESP throws a null reference error. IDictionary.Add throws on a key that
        /// already exists, so each key here must be new; "PumpCurveIndex" reads UseStageByStageCalc
        /// and "StagesIndex" reads NumberStages.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add("SeriesIndex", me => (me as ESP).Series);
            dict.Add("PumpCurveIndex", me => (me as ESP).UseStageByStageCalc);
            dict.Add("BaseFrequencyIndex", me => (me as ESP).BaseFrequency);
            dict.Add("CasingIDIndex", me => (me as ESP).CasingID);
            dict.Add("OperatingProductionRateIndex", me => (me as ESP).OperatingProductionRate);
            dict.Add("OperatingFrequencyIndex", me => (me as ESP).OperatingFrequency);
            dict.Add("DiameterIndex", me => (me as ESP).Diameter);
            dict.Add("GasSeparatorEfficiencyIndex", me => (me as ESP).GasSeparatorEfficiency);
            dict.Add("HasGasSeparatorIndex", me => (me as ESP).HasGasSeparator);
            dict.Add("HeadFactorIndex", me => (me as ESP).HeadFactor);
            dict.Add("ManufacturerIndex", me => (me as ESP).Manufacturer);
            dict.Add("MaxFlowRateIndex", me => (me as ESP).MaxFlowRate);
            dict.Add("MinFlowRateIndex", me => (me as ESP).MinFlowRate);
            dict.Add("ModelIndex", me => (me as ESP).Model);
            dict.Add("StagesIndex", me => (me as ESP).NumberStages);
            dict.Add("UseViscosityCorrectionIndex", me => (me as ESP).UseViscosityCorrection);
            dict.Add("PowerIndex", me => (me as ESP).Power);
            dict.Add("UsePowerIndex", me => (me as ESP).UsePower);
            dict.Add("PermanentMagnetMotorIndex", me => (me as ESP).PermanentMagnetMotor);
            dict.Add("NumberOfPolesIndex", me => (me as ESP).NumberOfPoles);
            dict.Add("OverrideSlippageFactorIndex", me => (me as ESP).OverrideSlippageFactor);
            dict.Add("SlippageFactorIndex", me => (me as ESP).SlippageFactor);
            dict.Add("FlowrateFactorIndex", me => (me as ESP).FlowrateFactor);
            dict.Add("PowerFactorIndex", me => (me as ESP).PowerFactor);
            dict.Add("PowerCorrectionIndex", me => (me as ESP).PowerCorrection);
            dict.Add("CoefficientAIndex", me => (me as ESP).CoefficientA);
            dict.Add("CoefficientBIndex", me => (me as ESP).CoefficientB);
            dict.Add("IsPowerCorrectionCalculatedIndex", me => (me as ESP).IsPowerCorrectionCalculated);
            dict.Add("CableLengthBelowPumpIndex", me => (me as ESP).CableLengthBelowPump);
            dict.Add("ViscosityCorrectionTypeIndex", me => (me as ESP).ViscosityCorrectionType);
            dict.Add("RecombineGasIndex", me => (me as ESP).RecombineGas);
            dict.Add("CatalogDataIndex", me => (me as ESP).CatalogData);
            dict.Add("ESPMotorCatalogDataIndex",me => (me as ESP).ESPMotorCatalogData);
            dict.Add("CableCatalogDataIndex", me => (me as ESP).CableCatalogData);
            // The DurableId getter is added only if no entry exists yet, so it never collides with
            // one already in the dictionary; the base getters are added after this line.
            if (!dict.ContainsKey("DurableIdIndex"))  dict.Add("DurableIdIndex",me => ((OdtDomainObjectBase)(me as ESP)).DurableId);
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
        }

        /// <summary>
        /// Uses the indexer rather than Add, so an existing entry for a key is overwritten instead
        /// of throwing, and any entry the base sets under the same key replaces the one set here.
        /// Each setter goes through the property, so WriteAccess runs and PermanentMagnetMotor
        /// still triggers its change handler.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict["SeriesIndex"] = (me, value) => (me as ESP).Series = (string)value;
            dict["PumpCurveIndex"] = (me, value) => (me as ESP).UseStageByStageCalc =  (bool )value;
            // The value casts are unboxing conversions, so the boxed type must match exactly: a
            // boxed int 60 for "BaseFrequencyIndex" throws InvalidCastException, while a boxed
            // 60.0 works.
            dict["BaseFrequencyIndex"] = (me, value) => (me as ESP).BaseFrequency = (double)value;
            dict["CasingIDIndex"] = (me, value) => (me as ESP).CasingID = (double)value;
            dict["OperatingProductionRateIndex"] = (me, value) => (me as ESP).OperatingProductionRate = (double)value;
            dict["OperatingFrequencyIndex"] = (me, value) => (me as ESP).OperatingFrequency = (double)value;
            dict["DiameterIndex"] = (me, value) => (me as ESP).Diameter = (double)value;
            dict["GasSeparatorEfficiencyIndex"] = (me, value) => (me as ESP).GasSeparatorEfficiency = (double)value;
            dict["HasGasSeparatorIndex"] = (me, value) => (me as ESP).HasGasSeparator = (bool)value;
            dict["HeadFactorIndex"] = (me, value) => (me as ESP).HeadFactor = (double)value;
            dict["ManufacturerIndex"] = (me, value) => (me as ESP).Manufacturer = (string)value;
            dict["MaxFlowRateIndex"] = (me, value) => (me as ESP).MaxFlowRate = (double)value;
            dict["MinFlowRateIndex"] = (me, value) => (me as ESP).MinFlowRate = (double)value;
            dict["ModelIndex"] = (me, value) => (me as ESP).Model = (string)value;
            dict["StagesIndex"] = (me, value) => (me as ESP).NumberStages = (int)value;
            dict["UseViscosityCorrectionIndex"] = (me, value) => (me as ESP).UseViscosityCorrection = (bool)value;
            dict["PowerIndex"] = (me, value) => (me as ESP).Power = (double)value;
            dict["UsePowerIndex"] = (me, value) => (me as ESP).UsePower = (bool)value;
            dict["PermanentMagnetMotorIndex"] = (me, value) => (me as ESP).PermanentMagnetMotor = (bool)value;
            dict["NumberOfPolesIndex"] = (me, value) => (me as ESP).NumberOfPoles = (int)value;
            dict["OverrideSlippageFactorIndex"] = (me, value) => (me as ESP).OverrideSlippageFactor = (bool)value;
            dict["SlippageFactorIndex"] = (me, value) => (me as ESP).SlippageFactor = (double)value;
            dict["FlowrateFactorIndex"] = (me, value) => (me as ESP).FlowrateFactor = (double)value;
            dict["PowerFactorIndex"] = (me, value) => (me as ESP).PowerFactor = (double)value;
            dict["PowerCorrectionIndex"] = (me, value) => (me as ESP).PowerCorrection = (bool)value;
            dict["CoefficientAIndex"] = (me, value) => (me as ESP).CoefficientA = (double)value;
            dict["CoefficientBIndex"] = (me, value) => (me as ESP).CoefficientB = (double)value;
            dict["IsPowerCorrectionCalculatedIndex"] = (me, value) => (me as ESP).IsPowerCorrectionCalculated = (bool)value;
            dict["CableLengthBelowPumpIndex"] = (me, value) => (me as ESP).CableLengthBelowPump = (double)value;
            // The enum cast accepts a boxed ViscosityCorrectionFactors or a boxed value of its
            // underlying integral type; a value of any other type throws InvalidCastException.
            dict["ViscosityCorrectionTypeIndex"] = (me, value) => (me as ESP).ViscosityCorrectionType = (ViscosityCorrectionFactors)value;
            dict["RecombineGasIndex"] = (me, value) => (me as ESP).RecombineGas = (bool)value;
            // Catalog values arrive as facades; the property setters unwrap them to implementation
            // objects before storing.
            dict["CatalogDataIndex"] = (me, value) => (me as ESP).CatalogData = (ESPCatalogData)value;
            dict["ESPMotorCatalogDataIndex"] = (me, value) => (me as ESP).ESPMotorCatalogData = (ESPMotorCatalogData)value;
            dict["CableCatalogDataIndex"] = (me, value) => (me as ESP).CableCatalogData = (CableCatalogData)value;
            base.SetAttributeValue(dict);
        }

        #endregion
    }
}
