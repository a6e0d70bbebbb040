/*
 * Calibrates the head and flow-rate factors of an ESP. The starting value and the written value
 * both go straight to the same ESP item. Assign wraps each write in a transaction. A key other
 * than the two factors yields NaN when read and is ignored when written.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.EquipmentsModelParameter
{
    public class ESPCalibrationParameter : NamedItemCalibrationParameter<ESP>, IWellCalibrationAssignValueFromResult
    {
        public ESPCalibrationParameter(WellCalibrationOperation operation, string propertyKeyConstant) : base(operation, propertyKeyConstant)
        { }

        /// <summary>
        /// This constructor binds the ESP directly, without an operation or property key.
        /// </summary>
        public ESPCalibrationParameter(ESP esp)
        {
            NamedItem = esp;
        }

        public override double InitialValue
        {
            get
            {
                switch (_propertyKeyConstant)
                {
                    case nameof(ESP.HeadFactor):
                        return NamedItem.HeadFactor;
                    case nameof(ESP.FlowrateFactor):
                        return NamedItem.FlowrateFactor;
                    default:
                        // NaN marks an unsupported key instead of a usable number.
                        return double.NaN;
                }
            }
        }

        public void Assign(double value, string propertyKey)
        {
            switch (propertyKey)
            {
                case nameof(ESP.HeadFactor):
                    // Each factor is written in its own transaction through the helper, so a
                    // single call changes only one property.
                    TransactionHelper.InsideTransaction(NamedItem, _ =>
                    {
                        NamedItem.HeadFactor = value;
                    });
                    break;
                case nameof(ESP.FlowrateFactor):
                    TransactionHelper.InsideTransaction(NamedItem, _ =>
                    {
                        NamedItem.FlowrateFactor = value;
                    });
                    break;
                default:
                    break;
            }
        }

        public override object Clone()
        {
            // The clone is rebuilt from the operation and key, so an instance made from a bare ESP
            // clones without that ESP.
            return new ESPCalibrationParameter(_operation, _propertyKeyConstant);
        }
    }
}
