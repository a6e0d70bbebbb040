using System;
using System.ComponentModel;
using System.Globalization;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Catalogs.VPC
{
    /// <summary>
    /// Turns a validated VPC record into a gas lift valve for the catalog. Port size and bellows
    /// area are converted to SI, and the port area is precomputed. The valve type is derived from
    /// the PPO code, and the valve size and discharge coefficient are derived by fixed rules. The
    /// IValve members forward to these values.
    /// </summary>
    public class VpcValve : ICatalogEntity, ICloneable, IValve
    {
        public double DpToFullyOpenValue { get; } = 0.1;
        #region CTor

        /// <summary>
        /// ID is the row index handed in by the caller, not a database key.
        /// </summary>
        internal VpcValve(int rowIndex, VpcDatabaseRecord record, string encryptedRawData)
        {
            ID = rowIndex;
            Manufacturer = record.Manufacturer;
            Series = record.Series;
            PPO = record.PPO;
            // The raw port size is divided by 64 before conversion, so 16 becomes 0.25 in the
            // converter's input unit.
            PortSize = ModelUnitConverterFactory.UnitConverter.TubeWallThicknessToSI(record.PortSize / 64);
            BellowsArea = ModelUnitConverterFactory.UnitConverter.SmallAreaToSI(record.BellowsArea);
            EncryptedRawData = encryptedRawData;
            // Circle area from the converted diameter, computed once. For example, a diameter of
            // 0.00635 gives about 3.167e-5.
            PortAreaValue = Math.Pow(PortSize, 2) * Math.PI / 4;
        }
        #endregion

        #region VPC implementation
        public string Manufacturer { get; }

        public string Series { get; }

        private int PPO { get; }

        public string EncryptedRawData { get; }

        public VpcGasLiftValveType ValveType
        {
            get
            {
                // Any code outside 0 to 5 throws on every read of ValveType, and so also from
                // ValveTypeName, IsOrifice and DischargeCoefficient.
                switch (PPO)
                {
                    case 0: return VpcGasLiftValveType.ScalableType;
                    case 1: return VpcGasLiftValveType.WTRType;
                    case 2: return VpcGasLiftValveType.Orifice;
                    case 3: return VpcGasLiftValveType.CombinationWTR;
                    case 4: return VpcGasLiftValveType.DualInjectionWTR;
                    case 5: return VpcGasLiftValveType.PPO7;
                    default:
                        throw new InvalidEnumArgumentException(nameof(ValveType), PPO, typeof(VpcGasLiftValveType));
                }
            }
        }

        public string ValveTypeName
        {
            // Uses the DescriptionAttribute text when present, otherwise the enum name.
            get { var enumTypeName = EnumHelper.GetAttribute<DescriptionAttribute>(ValveType); return enumTypeName == null ? ValveType.ToString() : enumTypeName.Description; }
        }

        public double PortSize { get; }

        public double BellowsArea { get; }

        #endregion

        #region IValve implementation
        /// <summary>
        /// These forward to the SI values computed in the constructor.
        /// </summary>
        public double PortSizeValue => PortSize;

        public double BellowsAreaValue => BellowsArea;

        public double DischargeCoefficientValue => DischargeCoefficient;

        public double PortAreaValue { get; }

        public bool IsVpcValve => true;

        public double ValveSize
        {
            get
            {
                // The reference areas are converted to SI before comparing, with AlmostEqual
                // allowing a tolerance. A match gives the 1.5 size, and anything else gives 1.0.
                if (BellowsArea.AlmostEqual(ModelUnitConverterFactory.UnitConverter.SmallAreaToSI(0.77))
                    || BellowsArea.AlmostEqual(ModelUnitConverterFactory.UnitConverter.SmallAreaToSI(0.65)))
                {
                    return ModelUnitConverterFactory.UnitConverter.InsideDiameterToSI(1.5);
                }

                return ModelUnitConverterFactory.UnitConverter.InsideDiameterToSI(1.0);
            }
        }

        /// <summary>
        /// The VPC catalog does not contain any drawings 
        /// so we take the liberty of using a rule based approach to set the Cv value based on the type, port size and manufacturer.
        /// </summary>
        public double DischargeCoefficient
        {
            get
            {
                // Checks run in order. For ScalableType, the Camco "BK-1 (TC Port)" rule wins over
                // the size rule. CombinationWTR, DualInjectionWTR and PPO7 fall to the default and
                // throw.
                switch (ValveType)
                {
                    case VpcGasLiftValveType.ScalableType:
                        if (Match("Camco", "BK-1 (TC Port)")) return 0.7;
                        if (ValveSize.AlmostEqual(ModelUnitConverterFactory.UnitConverter.InsideDiameterToSI(1)))
                            return 0.65;
                        return 0.76;
                    case VpcGasLiftValveType.WTRType: return 0.65;
                    case VpcGasLiftValveType.Orifice:
                        if (ValveSize.AlmostEqual(ModelUnitConverterFactory.UnitConverter.InsideDiameterToSI(1)))
                            return 0.75;
                        return 0.86;
                    default: throw new InvalidEnumArgumentException(nameof(ValveType));
                }
            }
        }

        public bool IsOrifice => ValveType.Equals(VpcGasLiftValveType.Orifice);

        #endregion
        /// <summary>
        /// Name and GUID are not set by the constructor and stay null until assigned.
        /// </summary>
        public string Name { get; set; }

        public string GUID { get; set; }

        public int ID { get; }

        public int? UserDefined => 0;

        public int? NameMaxLength => null;

        #region helper functions
        private bool Match(string manufacturer, string series)
        {
            // The manufacturer must match exactly, including case. The series comparison ignores
            // case and symbols, so "bk-1 (tc port)" and "BK-1 TC Port" both match "BK-1 (TC
            // Port)".
            return Manufacturer.Equals(manufacturer) && string.Compare(Series, series, CultureInfo.CurrentCulture, CompareOptions.IgnoreCase | CompareOptions.IgnoreSymbols) == 0;
        }
        #endregion

        public object Clone() { throw new NotImplementedException(); }

        public object Copy() { throw new NotImplementedException(); }
    }
}
