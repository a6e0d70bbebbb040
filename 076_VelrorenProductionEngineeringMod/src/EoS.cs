/*
 * Names the equations of state that can be chosen, with no serialization or display attributes.
 * Members are numbered by position, from PengRobinson2Parameter at 0 through VMGSoaveRedlichKwong
 * at 15, and the six after the comment take 16 to 21. Reordering any member therefore changes the
 * number of every member after it.
 */
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public enum EoS
    {
        PengRobinson2Parameter,
        PengRobinson2ParameterCorrected,
        PengRobinson3Parameter,
        PengRobinson3ParameterCorrected,
        RedlichKwong,
        SoaveRedlichKwong2Parameter,
        SoaveRedlichKwong3Parameter,
        SoaveRedlichKwong3ParameterNRTLMixingRule,
        GERG_REFPROP,
        BenedictWebbRubinStarling,
        CubicPlusAssociation,
        CorrespondingStates,
        VMGAdvancedPengRobinson,
        VMGAdvancedPengRobinsonforNaturalGas2,
        VMGPengRobinson,
        VMGSoaveRedlichKwong,
        // Named by callers of another version; no value of this model sets them.
        PRSVAlan,
        PRSVGC,
        PengRobinSon1976PedersenCorrected,
        PengRobinSon1978PedersenCorrected,
        SoaveRedlichKwong,
        SoaveRedlichKwong_Original,
    }
}
