using System;

namespace Velroren.Production.Engineering.Desktop.Utility
{
    /// <summary> Represent the attribute to tag the assembly's build date. </summary>
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Method, Inherited = false)]
    internal class BuildDateAttribute : System.Attribute
    {
        private readonly DateTime _buildDate;

        /// <summary> Gets the build date of the current assembly. </summary>
        public DateTime BuildDate => _buildDate;

        /// <summary> Initializes a new instance of the BuildDateAttribute class. </summary>
        /// <param name="buildDate"> Associates the target assembly with a build date. </param>
        public BuildDateAttribute(string buildDate)
        {
            if (DateTime.TryParse(buildDate, out DateTime specifiedDate))
            {
                _buildDate = specifiedDate;
            }
            else
            {
                throw new ArgumentException("Given value cannot be converted to a Date and Time", "buildDate");
            }
        }
    }
}
