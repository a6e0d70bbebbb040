/*
 * Chooses the film coefficient method, Kaminsky (0), Kreith (1) or Dittus (2), serialized under
 * these names with Description as display text.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [DataContract(Name = "FilmCoeffMethod")]
    public enum FilmCoeffMethod
    {
        [EnumMember(Value = "Kaminsky"), Description("Kaminsky")]
        Kaminsky,
        [EnumMember(Value = "Kreith"), Description("Kreith Separate Reynolds number")]
        Kreith,
        [EnumMember(Value = "Dittus"), Description("Dittus")]
        Dittus
    }
}
