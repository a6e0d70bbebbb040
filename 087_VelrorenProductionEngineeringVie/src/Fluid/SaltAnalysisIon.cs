/*
 * Names the ions a salt analysis can hold, cations (sodium to iron) before anions (chloride to
 * bromide).
 */
namespace Velroren.Production.Engineering.Views.Fluid
{
    public enum SaltAnalysisIon
    {
        SodiumIon,
        CalciumIon,
        MagnesiumIon,
        PotassiumIon,
        StrontiumIon,
        BariumIon,
        IronIon,
        ChlorideIon,
        SulphateIon,
        BicarbonateIon,
        BromideIon,
    }
}
