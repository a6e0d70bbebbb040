using System.IO;
using System.Runtime.Serialization;
using System.Text;
using Xunit;

namespace Velroren.Production.Engineering.Model.StandardDomain.Tests
{
    /// <summary>The model's DataContract enums, written as a DataContractSerializer writes them.</summary>
    public class DataContractEnumTests
    {
        private static string Write<T>(T value)
        {
            using (var stream = new MemoryStream())
            {
                new DataContractSerializer(typeof(T)).WriteObject(stream, value);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        [Fact]
        public void EnumValuesAreWrittenByTheirNames()
        {
            Assert.Contains(">StepWithXAxis<", Write(SystemSensitivityMethod.StepWithXAxis));
            Assert.Contains(">Valve<", Write(ValveTypeEnum.Valve));
            Assert.Contains(">AssociateExistingFluid<", Write(GasLiftInputOption.AssociateExistingFluid));
            Assert.Contains(">GLR<", Write(GasLiftType.GLR));
        }
    }
}
