namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;

    /// <summary>The notation of an enum member.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class EnumNotationAttribute : Attribute
    {
        public EnumNotationAttribute(string notation)
        {
            Notation = notation;
        }

        public string Notation { get; }
    }
}
