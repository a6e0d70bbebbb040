/*
 * Chooses the erosion model, with values fixed at 0 and 1; the serialized names API and Salama
 * differ from the member names.
 */
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [DataContract(Name = "ErosionModel")]
    public enum ErosionModel
    {
        // The erosion model                       
        [EnumMember(Value = "API"), Description("API 14e")]
        API14e=0,
        [EnumMember(Value = "Salama"), Description("Salama (2000)")]
        Salama2000=1
    }
}
