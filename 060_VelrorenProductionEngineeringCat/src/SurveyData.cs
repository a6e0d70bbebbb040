using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Catalogs
{
    /// <summary>
    /// This is the class of SurveyData Entity
    /// </summary>
    /// T:Velroren.Production.Engineering.Model.StandardDomain.SurveyData
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class SurveyData : ICatalogEntity, ICloneable
    {
        /// <summary>
        /// The name displayed within the user interface for an imported survey.
        /// </summary>
        public static readonly string _Imported = "Imported";

        /// <summary>
        /// Constructor
        /// </summary>
        public SurveyData()
        {
            // Starting with an empty set means Clone can walk and fill the profiles without a null
            // check.
            this.SurveyProfileDatas = new HashSet<Velroren.Production.Engineering.Catalogs.SurveyProfileData>();
        }
        /// <summary>
        /// Get or set the ID
        /// </summary>
        /// T:System.Int32
        public int ID { get; set; }

        /// <summary>
        /// Get or set the Name
        /// </summary>
        /// T:System.String
        public string Name { get; set; }

        /// <summary>
        /// Get or set the GUID
        /// </summary>
        /// T:System.String
        public string GUID { get; set; }

        /// <summary>
        /// Get or set the DateAndTime
        /// </summary>
        /// T:System.DateTime
        public System.DateTime DateAndTime { get; set; }

        /// <summary>
        /// Get or set the OilRate
        /// </summary>
        /// T:System.Nullable<System.Double>
        public Nullable<double> OilRate { get; set; }

        /// <summary>
        /// Get or set the GasRate
        /// </summary>
        /// T:System.Nullable<System.Double>
        public Nullable<double> GasRate { get; set; }

        /// <summary>
        /// Get or set the WaterRate
        /// </summary>
        /// T:System.Nullable<System.Double>
        public Nullable<double> WaterRate { get; set; }

        /// <summary>
        /// Get or set the WaterOilRatio
        /// </summary>
        /// T:System.Nullable<System.Double>
        public Nullable<double> WaterOilRatio { get; set; }

        /// <summary>
        /// Get or set the WaterGasRatio
        /// </summary>
        /// T:System.Nullable<System.Double>
        public Nullable<double> WaterGasRatio { get; set; }

        /// <summary>
        /// Get or set the Comment
        /// </summary>
        /// T:System.String
        public string Comment { get; set; }

        /// <summary>
        /// Get or set the Type
        /// </summary>
        /// T:System.String
        public string Type { get; set; }

        /// <summary>
        /// Get or set the Phase
        /// </summary>
        /// T:System.String
        public string Phase { get; set; }

        /// <summary>
        /// Get or set the SurveyProfileDatas
        /// </summary>
        /// T:System.Collections.Generic.ICollection<Velroren.Production.Engineering.Catalogs.SurveyProfileData>
        public virtual System.Collections.Generic.ICollection<Velroren.Production.Engineering.Catalogs.SurveyProfileData> SurveyProfileDatas { get; set; }

        /// <summary>
        /// Gets the null value of the surveyData
        /// </summary>
        /// T:Velroren.Production.Engineering.Catalogs.NullSurveyData
        public static NullSurveyData Null
        {
            get
            {
                // Lazy builds one shared instance on first use, and its default mode allows only
                // one thread to create it.
                return NullSurveyData.Value;
            }
        }

        /// <summary>
        /// Get or set the ObjectType
        /// </summary>
        /// T:Velroren.Production.Engineering.Catalogs.SurveyObjectTypeOptions
        public SurveyObjectTypeOptions ObjectType
        {
            get
            {
                // The parse ignores case. A null or unrecognised Type reads as Well, but the
                // stored string is left unchanged.
                return ConvertToObjectType(Type);
            }
            set
            {
                // The enum name is stored, so reading it back returns the same option.
                Type = value.ToString();
            }
        }

        /// <summary>
        /// Get or set the FluidPhase
        /// </summary>
        /// T:Velroren.Production.Engineering.Catalogs.SurveyFluidPhaseOptions
        public SurveyFluidPhaseOptions FluidPhase
        {
            get
            {
                // The parse ignores case. A null or unrecognised Phase reads as TwoPhase.
                return ConvertToFluidPhase(Phase);
            }
            set
            {
                Phase = value.ToString();
            }
        }

        /// <summary>
        /// Provide a flag that indicates whether the StdEntity is user defined(true).
        /// "True" means 1 and "False" means 0.
        /// </summary>
        public int? UserDefined
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Gets the max length of Name property.
        /// </summary>
        public int? NameMaxLength
        {
            get
            {
                return 100;
            }
        }

        /// <summary>
        /// Returns if the survey has been imported.
        /// </summary>
        public bool IsImported
        {
            get
            {
                if (string.IsNullOrEmpty(Name))
                {
                    return false;
                }

                // The search is case-sensitive, so "imported" does not match.
                int index = Name.LastIndexOf(_Imported, StringComparison.InvariantCulture);
                if (index < 0)
                {
                    return false;
                }

                // Imported only when one character sits between "Imported" and the end of Name.
                // For "Well A[Imported]" (length 16) the match is at 7, and 7 + 1 == 16 - 8, so
                // this returns true. "Well A Imported" and "ImportedWell" return false. The
                // character before the match is not checked.
                if (index + 1 == Name.Length - _Imported.Length)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Calculates the water cut from the water and oil rates.
        /// Water Cut (ACF) = Qwater / (Qoil + Qwater).
        /// </summary>
        public double WaterCut
        {
            get
            {
                double water = this.WaterRate.GetValueOrDefault(double.NaN);
                double oil = this.OilRate.GetValueOrDefault(double.NaN);
                if(!DataHelper.AlmostLessThan(water, 0, 5) && !DataHelper.AlmostLessThan(oil, 0, 5))
                {
                    // Missing rates arrive as NaN. With water 30 and oil 70 this gives 0.3. If
                    // both are 0 the double division gives NaN instead of throwing.
                    return water / (water + oil);
                }
                else
                {
                    return double.NaN;
                }
            }
        }

        /// <summary>
        /// Calculates the gas oil ratio from the gas and oil rates.
        /// Gas Oil Ratio (GOR) = Qgas / Qoil
        /// </summary>
        public double GasOilRatio
        {
            get
            {
                double gas = this.GasRate.GetValueOrDefault(double.NaN);
                double oil = this.OilRate.GetValueOrDefault(double.NaN);
                if(!DataHelper.AlmostLessThan(gas, 0, 5) && !DataHelper.AlmostLessThan(oil, 0, 5))
                {
                    // With gas 500 and oil 100 this gives 5. An oil rate of 0 that reaches this
                    // line gives Infinity or NaN, not an exception.
                    return gas / oil;
                }
                else
                {
                    return double.NaN;
                }
            }
        }

        /// <summary>
        /// Gets the Name with DateTime of this survey
        /// </summary>
        public virtual string SurveyNameWithDateTime
        {
            get
            {
                // DateTime.ToString follows the current culture, so this text differs between
                // machines with different regional settings.
                return this.Name + " " + this.DateAndTime.ToString();
            }
        }

        /// <summary>
        /// Maintain the type-safe nullability
        /// </summary>
        private static readonly Lazy<NullSurveyData> NullSurveyData = new Lazy<NullSurveyData>();

        /// <summary>
        /// Equal operator
        /// </summary>
        public static bool operator ==(SurveyData surveyData1, SurveyData surveyData2)
        {
            // A null reference and the NullSurveyData instance count as the same, so "x ==
            // SurveyData.Null" is true when x is null.
            if (ReferenceEquals(surveyData1, null) || surveyData1 is NullSurveyData)
            {
                return ReferenceEquals(surveyData2, null) || surveyData2 is NullSurveyData;
            }

            return surveyData1.Equals(surveyData2);
        }

        /// <summary>
        /// Not Equal operator
        /// </summary>
        public static bool operator !=(SurveyData surveyData1, SurveyData surveyData2)
        {
            return !(surveyData1 == surveyData2);
        }

        /// <summary>
        /// Override Equals
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The exact runtime type must match, so a NullSurveyData never Equals a plain
            // SurveyData.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            SurveyData compareObj = (SurveyData)obj;
            // Identity rests on GUID alone, so two entries with different IDs and the same GUID
            // are equal. Two entries whose GUIDs are both null are also equal.
            return string.Equals(GUID, compareObj.GUID);
        }

        /// <summary>
        /// Override GetHashCode based on the GUID
        /// </summary>
        public override int GetHashCode()
        {
            // A null GUID hashes to 0. This keeps the hash code in step with Equals, which treats
            // two null GUIDs as equal.
            if (GUID == null)
            {
                return 0;
            }

            return GUID.GetHashCode();
        }

        /// <summary>
        /// Clone a new SurveyData entity from the current one.
        /// </summary>
        /// <returns>a new SurveyData entity</returns>
        public object Clone()
        {
            string originalName = Name;
            string imported = string.Format("[{0}]", _Imported);
            // A null Name throws here. Remove(index) cuts "[Imported]" and everything after it, so
            // "Well A[Imported]" clones as "Well A".
            int index = originalName.LastIndexOf(imported, System.StringComparison.InvariantCulture);
            if (index >= 0)
            {
                originalName = originalName.Remove(index);
            }

            // The clone keeps the GUID, so it is Equals to the source and has the same hash code.
            // ID is not copied and stays 0.
            SurveyData cloneSurveyData = new SurveyData
            {
                Name = originalName,
                GUID = this.GUID,
                DateAndTime = this.DateAndTime,
                OilRate = this.OilRate,
                GasRate = this.GasRate,
                WaterRate = this.WaterRate,
                WaterOilRatio = this.WaterOilRatio,
                WaterGasRatio = this.WaterGasRatio,
                Comment = this.Comment,
                Type = this.Type,
                Phase = this.Phase
            };
            // Each profile row is cloned and added to the new set. The clone shares no profile
            // objects with the source.
            foreach (SurveyProfileData surveyProfileData in SurveyProfileDatas)
            {
                cloneSurveyData.SurveyProfileDatas.Add(surveyProfileData.Clone() as SurveyProfileData);
            }

            return cloneSurveyData;
        }

        /// <summary>
        /// Copy a new SurveyData entity from the current one.
        /// </summary>
        /// <returns>a new SurveyData entity</returns>
        public object Copy()
        {
            return CatalogUtility.CopyEntity(this);
        }

        /// <summary>
        /// Converts the string representation of the ObjectType to its
        /// ObjectTypeOptions equivalent.
        /// </summary>
        internal static SurveyObjectTypeOptions ConvertToObjectType(string type)
        {
            SurveyObjectTypeOptions parsedType;
            if (!Enum.TryParse(type, true, out parsedType))
            {
                parsedType = SurveyObjectTypeOptions.Well;
            }

            return parsedType;
        }

        /// <summary>
        /// Converts the string representation of the FluidPhase to its
        /// FluidPhaseOptions equivalent.
        /// </summary>
        internal static SurveyFluidPhaseOptions ConvertToFluidPhase(string phase)
        {
            SurveyFluidPhaseOptions parsedPhase;
            if (!Enum.TryParse(phase, true, out parsedPhase))
            {
                parsedPhase = SurveyFluidPhaseOptions.TwoPhase;
            }

            return parsedPhase;
        }
    }
}
