namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    using global::System;

    /// <summary>Thrown when an implementation object cannot read or write its data.</summary>
    public class DomainObjectImplException : Exception
    {
        public DomainObjectImplException(string message)
            : base(message)
        {
        }

        public DomainObjectImplException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
