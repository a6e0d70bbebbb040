using System;

namespace PipesimCSLink
{
    /// <summary>
    /// Tells how the value of an attribute enum member is exchanged with the engine (read by
    /// EnumHelper.Type).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    internal class NativeTypeAttribute : Attribute
    {
        public NativeTypeAttribute(NativeDataTypes type)
        {
            Type = type;
        }

        public NativeDataTypes Type { get; }
    }
}
