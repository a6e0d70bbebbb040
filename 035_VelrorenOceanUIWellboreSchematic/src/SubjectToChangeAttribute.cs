using System;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Marks a member whose use is not recommended because it may change.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class SubjectToChangeAttribute : Attribute
    {
        public SubjectToChangeAttribute(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }
}
