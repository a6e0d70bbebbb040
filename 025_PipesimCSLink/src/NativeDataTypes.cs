/*
 * Internal three-way tag, numbered 0 to 2, for kinds of native values.
 */
using System;

namespace PipesimCSLink
{
    internal enum NativeDataTypes
    {
        Integer = 0,

        Double = 1,

        Array = 2
    }
}
