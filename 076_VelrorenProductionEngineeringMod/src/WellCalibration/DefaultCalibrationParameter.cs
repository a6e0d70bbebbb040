/*
 * Abstract base for initial value providers of calibration parameters: it keeps an operation and a
 * property key for subclasses, which must supply InitialValue and Clone. The parameterless
 * constructor leaves both fields null. By default, binding an item does nothing and isValid
 * returns true.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    public abstract class DefaultCalibrationParameter : IInitialValueProvider, ICloneable
    {
        public abstract double InitialValue { get; }

        protected readonly WellCalibrationOperation _operation;
        protected readonly string _propertyKeyConstant;

        protected DefaultCalibrationParameter(WellCalibrationOperation operation, string propertyKeyConstant)
        {
            _operation = operation;
            _propertyKeyConstant = propertyKeyConstant;
        }

        protected DefaultCalibrationParameter()
        { }

        public virtual void SetPropertyKeyAndNamedItem(NamedItem item, string propertyKey)
        {
        }

        public virtual bool isValid()
        {
            return true;
        }

        public abstract object Clone();
    }
}
