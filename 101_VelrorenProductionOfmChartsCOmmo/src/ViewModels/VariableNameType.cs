using System.ComponentModel;
using Velroren.Production.Ofm.Api.Dca;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// The TypeConverter shows the Description text to users, so changing a Description changes
    /// what users see.
    /// </summary>
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum VariableNameType
    {
        [Description("Display Name")]
        DisplayName,

        [Description("Curve Name")]
        CurveName,

        [Description("Report Header Combined")]
        ReportHeaderCombined,

        // The decline curve analysis's name of the full (combined) name.
        Complete = ReportHeaderCombined,

        // The map's (105) mnemonic and description names.
        MnemonicName,
        VariableDescription
    }
}
