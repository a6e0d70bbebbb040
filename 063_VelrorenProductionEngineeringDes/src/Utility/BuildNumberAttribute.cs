/*
 * Attribute that tags an assembly, class or method with a build number, keeping the given string
 * exactly as passed, with no parsing or checks.
 */
using System;

namespace Velroren.Production.Engineering.Desktop.Utility
{
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Method, Inherited = false)]
    internal class BuildNumberAttribute : System.Attribute
    {
        private readonly string _buildNumber;

        public string BuildNumber => _buildNumber;

        public BuildNumberAttribute(string buildNumber)
        {
            _buildNumber = buildNumber;
        }
    }
}
