/*
 * Lists the ways an emulsion viscosity can be chosen: named correlations, the continuous-phase or
 * volume-ratio rules, or a user table. Members carry no explicit numbers, so each takes its
 * position. KendallMonroe is 0, UserTable 13 and None 14, and the later members run on from 15.
 * EnumMember gives the serialized text and Description the display text.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Only members marked with EnumMember belong to this data contract, so the members from
    /// Default onward are outside it.
    /// </summary>
    [DataContract(Name = "EmulsionViscosityMethod")]
    public enum EmulsionViscosityMethod
    {
        // Emulsion Viscosity methods           
        [EnumMember(Value = "KendallMonroe"), Description("Kendall and Monroe")]
        KendallMonroe,
        [EnumMember(Value = "ContinuousPhase"), Description("Set to viscosity of the continuous phase")]
        ContinuousPhase,
        [EnumMember(Value = "OilWaterVolumeRatio"), Description("Volume ratio of oil and water viscosities")]
        OilWaterVolumeRatio,
        [EnumMember(Value = "OriginalWoelflin"), Description("Pipesim Original Woelflin 1942 Loose Emulsion")]
        OriginalWoelflin,
        /// <summary>
        /// The three Woelflin members differ only in emulsion tightness (loose, medium, tight), and
        /// OriginalWoelflin is a separate loose-emulsion entry with its own value.
        /// </summary>
        [EnumMember(Value = "WoelflinLoose"), Description("Woelflin 1942 Loose Emulsion")]
        WoelflinLoose,
        [EnumMember(Value = "WoelflinMedium"), Description("Woelflin 1942 Medium Emulsion")]
        WoelflinMedium,
        [EnumMember(Value = "WoelflinTight"), Description("Woelflin 1942 Tight Emulsion")]
        WoelflinTight,
        [EnumMember(Value = "Brinkman"), Description("Brinkman 1952")]
        Brinkman,
        /// <summary>
        /// The three Vand members differ only in where the coefficients come from: Vand's own,
        /// Barnea and Mizrahi's, or supplied by the user.
        /// </summary>
        [EnumMember(Value = "VandVand"), Description("Vand 1948, Vand coefficients")]
        VandVand,
        [EnumMember(Value = "VandBarneaMizrahi"), Description("Vand 1948, Barnea & Mizrahi coefficients")]
        VandBarneaMizrahi,
        [EnumMember(Value = "VandUser"), Description("Vand 1948, user-supplied coefficients")]
        VandUser,
        [EnumMember(Value = "Richardson"), Description("Richardson 1958")]
        Richardson,
        [EnumMember(Value = "LevitonLeighton"), Description("Leviton & Leigton 1936")]
        LevitonLeighton,
        [EnumMember(Value = "UserTable"), Description("User-supplied Table")]
        UserTable,
        /// <summary>
        /// None: no emulsion viscosity method; the engine input writes no emulsion parameters for it.
        /// </summary>
        [EnumMember(Value = "None"), Description("None")]
        None,

        // The methods 124's black-oil wrapper gives engine codes to, with meanings of their own.
        Default,
        /// <summary>
        /// Numbering continues implicitly here: Default is 15, Vanwingen 16 and Oilfield_API_WCUT_q
        /// 24, so inserting a member above shifts every one of them.
        /// </summary>
        Vanwingen,
        Taylor,
        Selth,
        Vaz_WCUT_q,
        Vaz_WCUT_PIPD,
        Vaz_PIPD_q,
        Oilfield_q,
        Oilfield_API_q,
        Oilfield_API_WCUT_q,
        // Named by callers of another version; no value of this model sets them.
        AtSolid,
        NewTemplate,
        NonNewtonDominant,
        PVTengine,
        Select,
        User,
    }
}
