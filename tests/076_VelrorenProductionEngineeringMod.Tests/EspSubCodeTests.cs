using System;
using System.Runtime.Serialization;
using Xunit;

namespace Velroren.Production.Engineering.Model.StandardDomain.Tests
{
    /// <summary>The PUMP line's sub codes that a system performance case may vary on an ESP.</summary>
    public class EspSubCodeTests
    {
        [Theory]
        [InlineData("FREQUENCY")]
        [InlineData("STAGES")]
        public void ASubCodeNamesThePropertyWhoseSensitivityItWrites(string subCode)
        {
            var esp = (ESP)FormatterServices.GetUninitializedObject(typeof(ESP));

            // The case's sensitivities are looked up by the name of the property that carries them.
            var property = typeof(ESP).GetProperty(esp.GetPropertyName(subCode));
            var sensitivity = property == null ? null : (SensitivityAttribute)Attribute.GetCustomAttribute(property, typeof(SensitivityAttribute));

            Assert.Equal(subCode, sensitivity?.EngineKeyword, ignoreCase: true);
        }
    }
}
