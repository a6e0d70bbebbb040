/*
 * Classifies network equipment with explicit values from 0 to 9, so the numbers stay fixed if
 * members are reordered. Undefined is 0 and is therefore the value of an unset field. Description
 * gives display text, and the type has no DataContract.
 */
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public enum EquipmentType
    {
        [Description("Undefined")]
        Undefined = 0,
        [Description("Well")]
        Well = 1,
        [Description("Source")]
        Source = 2,
        [Description("Sink")]
        Sink = 3,
        [Description("Choke")]
        Choke = 4,
        [Description("Flowline")]
        Flowline = 5,
        [Description("Compressor")]
        Compressor = 6,
        [Description("Separator")]
        Separator = 7,
        [Description("Injector")]
        Injector = 8,
        [Description("Junction")]
        Junction = 9
    }
}
