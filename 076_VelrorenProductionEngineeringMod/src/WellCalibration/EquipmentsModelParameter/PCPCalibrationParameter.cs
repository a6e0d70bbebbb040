/*
 * Calibrates the head and slip factors of a PCP in the same way as the ESP parameter. Each key is
 * read from the same PCP item and written back to it in a transaction. A key other than these two
 * factors reads as NaN and is not written.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.EquipmentsModelParameter
{
    public class PCPCalibrationParameter : NamedItemCalibrationParameter<PCP>, IWellCalibrationAssignValueFromResult
    {
        public PCPCalibrationParameter(WellCalibrationOperation operation, string propertyKeyConstant) : base(operation, propertyKeyConstant)
        { }

        /// <summary>
        /// Binds the PCP directly; no operation or property key is set here.
        /// </summary>
        public PCPCalibrationParameter(PCP pcp)
        {
            NamedItem = pcp;
        }

        public override double InitialValue 
        {
            get
            {
                switch (_propertyKeyConstant)
                {
                    case nameof(PCP.HeadFactor):
                        return NamedItem.HeadFactor;
                    case nameof(PCP.SlipFactor):
                        return NamedItem.SlipFactor;
                    default:
                        // An unsupported key gives NaN rather than a default factor.
                        return double.NaN;
                }
            }
        }

        public void Assign(double value, string propertyKey)
        {
            switch (propertyKey)
            {
                case nameof(PCP.HeadFactor):
                    // Each factor is written in its own transaction, so a call never touches the
                    // other factor.
                    TransactionHelper.InsideTransaction(NamedItem, _ =>
                    {
                        NamedItem.HeadFactor = value;
                    });
                    break;
                case nameof(PCP.SlipFactor):
                    TransactionHelper.InsideTransaction(NamedItem, _ =>
                    {
                        NamedItem.SlipFactor = value;
                    });
                    break;
                default:
                    break;
            }
        }

        public override object Clone()
        {
            // The clone is built from operation and key, not from the bound PCP.
            return new PCPCalibrationParameter(_operation, _propertyKeyConstant);
        }
    }
}
