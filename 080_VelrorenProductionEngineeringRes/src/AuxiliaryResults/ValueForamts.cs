/*
 * Selects a number display format; UseGlobalValueFormat, value 0, is the enum's default.
 */
namespace Velroren.Production.Engineering.Results.AuxiliaryResults
{
    public enum ValueForamts
    {
        UseGlobalValueFormat,
        UseScientificNotationWhenNecessary,
        NoDecimal,
        UseNumber,
    }
}
