namespace Velroren.Ocean.Units.Extensible
{
    using System;

    /// <summary>
    /// Marks the classes that stand for custom catalog entries.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CustomAttribute : Attribute
    {
    }
}
