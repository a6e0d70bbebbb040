using System.Runtime.Serialization;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Members have no explicit numbers, so Both is 0 and is what an unset field holds; None is
    /// last, not the default.
    /// </summary>
    [DataContract(Name = "EquipmentString")]
    public enum EquipmentString
    {
        /// <summary>
        /// To handle Pipeline:type risers in the well pipeline table.
        /// </summary>
        [EnumMember(Value = "Both"), Description("Both")]
        Both,
        /// <summary>
        /// For wells that have a 'Long' string, which indicates a tubular string in a horizontal well.
        /// </summary>
        [EnumMember(Value = "Long"), Description("Long")]
        Long,
        /// <summary>
        /// For wells that have a 'Short' string
        /// </summary>
        [EnumMember(Value = "Short"), Description("Short")]
        Short,
        /// <summary>
        /// For wells that have a 'Inner' string
        /// </summary>
        [EnumMember(Value = "Inner"), Description("Inner")]
        Inner,
        /// <summary>
        /// For wells that have a 'Outer' string
        /// </summary>
        [EnumMember(Value = "Outer"), Description("Outer")]
        Outer,
        /// <summary>
        /// For wells that have a 'TailPipe' string
        /// </summary>
        [EnumMember(Value = "TailPipe"), Description("TailPipe")]
        TailPipe,
        /// <summary>
        /// For brand new wells created in the current editor that does not use either a 'Long' or 'Short' string
        /// </summary>
        [EnumMember(Value = "None"), Description("None")]
        None,
        // Named by callers of another version; no value of this model sets them.
        Inner_Tubing_Plus_TailPipe,
        Main,
        MainPlusTailPipe,
        Primary,
        Std,
    }
}
