/*
 * Lists the inflow model choices as an int-backed enum. Every member from WellPI through None has
 * an explicit value from 0 to 14 and the same EnumElement tag: an IPR data source reference, no
 * user change and no calibratable allocation. CompositeModel follows None with no initializer, so
 * it takes 14 + 1 = 15, and it is the only member without EnumElement.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    
    public enum IPRModelType
    {
        /// <summary>
        /// WellPI is 0, so default(IPRModelType), and any field left unset, reads as WellPI rather
        /// than None.
        /// </summary>
        [EnumElement(DataSourceReference=InterRefType.IPR, AllowUserChange=false, CalibratableAllocationRequired=false)]
        WellPI = 0,
        
        [EnumElement(DataSourceReference=InterRefType.IPR, AllowUserChange=false, CalibratableAllocationRequired=false)]
        VogelEquation = 1,
        
        [EnumElement(DataSourceReference=InterRefType.IPR, AllowUserChange=false, CalibratableAllocationRequired=false)]
        FetkovitchEquation = 2,
        
        [EnumElement(DataSourceReference=InterRefType.IPR, AllowUserChange=false, CalibratableAllocationRequired=false)]
        JonesEquation = 3,
        
        [EnumElement(DataSourceReference=InterRefType.IPR, AllowUserChange=false, CalibratableAllocationRequired=false)]
        BackPressureEquation = 4,
        
        [EnumElement(DataSourceReference=InterRefType.IPR, AllowUserChange=false, CalibratableAllocationRequired=false)]
        DarcyEquation = 5,
        
        [EnumElement(DataSourceReference=InterRefType.IPR, AllowUserChange=false, CalibratableAllocationRequired=false)]
        ForchheimerEquation = 6,
        
        [EnumElement(DataSourceReference=InterRefType.IPR, AllowUserChange=false, CalibratableAllocationRequired=false)]
        HydraulicFracture = 7,
        
        [EnumElement(DataSourceReference=InterRefType.IPR, AllowUserChange=false, CalibratableAllocationRequired=false)]
        JoshiSS = 8,
        
        [EnumElement(DataSourceReference=InterRefType.IPR, AllowUserChange=false, CalibratableAllocationRequired=false)]
        DistributedPIVertical = 9,
        
        [EnumElement(DataSourceReference=InterRefType.IPR, AllowUserChange=false, CalibratableAllocationRequired=false)]
        DistributedPIHorizontal = 10,
        
        [EnumElement(DataSourceReference=InterRefType.IPR, AllowUserChange=false, CalibratableAllocationRequired=false)]
        BabuOdehPSS = 11,

        [EnumElement(DataSourceReference = InterRefType.IPR, AllowUserChange = false, CalibratableAllocationRequired = false)]
        MultiPoint = 12,

        /// <summary>
        /// The only member with a Description, and its text equals the member name, so reading the
        /// Description gives the same string as ToString().
        /// </summary>
        [Description("TrilinearTransientIPR")]
        [EnumElement(DataSourceReference = InterRefType.IPR, AllowUserChange = false, CalibratableAllocationRequired = false)]
        TrilinearTransientIPR = 13,

        /// <summary>
        /// None is the last explicit value, 14, not 0, so it is never the default value of the
        /// enum.
        /// </summary>
        [EnumElement(DataSourceReference = InterRefType.IPR, AllowUserChange = false, CalibratableAllocationRequired = false)]
        None = 14,
        // Named by callers of another version; no value of this model sets them.
        CompositeModel,
    }
}
