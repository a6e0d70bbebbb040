using JetBrains.Annotations;

using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.EquipmentsModelParameter {

    /// <summary>
    /// A base class for (boolean) calibration parameters with support for setting [EquipmentDataSet] and [UniqueName]
    /// attributes on PIPE-SIM domain objects.
    /// </summary>
    [PublicAPI]
    public abstract class NamedItemCalibrationParameter<T> : DefaultCalibrationParameter
        where T : NamedItem {

        /// <summary>
        /// The named item that should tick boxes. [typeparamref name="T"/] must be a sub class of [NamedItem]. Since not all instances
        /// of inheritors of this class may reference the same type, the specific [PropertyInfo] must be placed in their respective
        /// [GetItem()] method.
        /// </summary>
        protected T NamedItem { get; set; }


        #region Constructors for child classes.

        protected NamedItemCalibrationParameter(WellCalibrationOperation operation, string propertyKeyConstant)
            : base(operation, propertyKeyConstant) { }

        protected NamedItemCalibrationParameter() { }

        #endregion


        #region Overrides for DefaultCalibrationParameter


        public override void SetPropertyKeyAndNamedItem(NamedItem item, string propertyKey) {
            T namedItem = item as T;
            if (namedItem == null) {
                throw new ArgumentException(string.Format("Cannot downcast that to <{0}>.", typeof (T)));
            }
            NamedItem = namedItem;
        }

        #endregion
    }
}
