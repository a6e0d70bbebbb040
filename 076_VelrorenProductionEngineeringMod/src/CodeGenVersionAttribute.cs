namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;

    /// <summary>The version of the generator that wrote the member.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class CodeGenVersionAttribute : Attribute
    {
        public CodeGenVersionAttribute(string version)
        {
            Version = version;
        }

        public string Version { get; }
    }
}
