/*
 * Chooses the default accumulator for a value type: double values get DefaultDoubleAccumulator and
 * every other type gets FirstValueAccumulator.
 */
using System;
using Velroren.Production.Ofm.Api.Internals;

namespace Velroren.Production.Ofm.Api
{
    public static class ValueAccumulator
    {
        public static IValueAccumulator<T> Default<T>()
        {
            return
                Type.GetTypeCode(typeof (T)) == TypeCode.Double
                    ? (IValueAccumulator<T>) new DefaultDoubleAccumulator()
                    : new FirstValueAccumulator<T>();
        }
    }
}
