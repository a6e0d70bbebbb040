/*
 * Exposes a zone as a facade over an IImplZone implementation object, reached through ImpZone:
 * each stored property reads from that object, and each setter calls
 * DataObjectManagement.Util.WriteAccess before writing to it. Reference-typed properties go
 * through FacadeAccessor.Host.Admin, which turns implementation objects into facades on read and
 * facades back into implementation objects on write. GetAssociatedFluid and SetAssociatedFluid
 * choose among three stored fluid references by the model's FluidMode, and the set runs inside a
 * locked, committed transaction. By-name getter and setter tables, a cloning rule table and a
 * validation path let generic code read, write, copy and report a zone by property name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using DataObjectManagement = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{

#region Class

/// <summary>
/// Zone
/// </summary>
/// 
/// <remarks>Tue May 07 15:13:19 CDT 2019</remarks>
/// 
[System.ComponentModel.Description( @"" )]
[SuppressMessage( "ReSharper", "RedundantNameQualifier" )]
[SuppressMessage( "ReSharper", "RedundantThisQualifier" )]
[SuppressMessage( "ReSharper", "ConvertToAutoProperty" )]
[SuppressMessage( "ReSharper", "PartialMethodWithSinglePart" )]
[SuppressMessage( "ReSharper", "RedundantCast" )]
[SuppressMessage( "ReSharper", "RedundantUsingDirective" )]
[SuppressMessage( "ReSharper", "RedundantBoolCompare" )]
[SuppressMessage( "ReSharper", "NotAccessedField.Local" )]
[SuppressMessage( "ReSharper", "NotAccessedField.Global" )]
[SuppressMessage( "ReSharper", "MemberCanBePrivate.Global" )]
[SuppressMessage( "ReSharper", "MemberCanBeMadeStatic.Local" )]
[SuppressMessage( "ReSharper", "MemberCanBeMadeStatic.Global" )]
[Serializable]
[ExcludeFromCodeCoverage]
public partial class Zone : NamedItem, IFluidSource, INuIdentifiable, IZone
{


    #region Construction


    /// <summary>
    /// Both arguments are handed unchanged to the NamedItem base constructor.
    /// </summary>
    internal Zone( IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl ) : base( accessor, domainObjectImpl )
    {
        // Constructor body intentionally empty.
    }


    /// <summary>
    /// Passes null for the accessor and the same implementation object to the two-argument
    /// constructor.
    /// </summary>
    internal Zone( IDomainObjectImpl domainObjectImpl ) : this( null, domainObjectImpl )
    {
        // Constructor body intentionally empty.
    }


    #endregion

    #region Constructor Parameters


    /// <summary>
    /// Creation arguments under the ICreateArgs contract; they carry only a name, kept in m_Name
    /// with no checks, so a null or empty name passes through unchanged.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ZoneCreateArgs : ICreateArgs
    {
        public ZoneCreateArgs()
        {
            // Constructor body intentionally empty.
        }


        public string name
        {
            get { return this.m_Name; }
            set { this.m_Name = value; }
        }


        private string m_Name;
    }


    #endregion

    #region Navigation Functions


    /// <summary>
    /// Returns null when no model is given or the model's IsGood is false. Otherwise the model's
    /// FluidType and CurrentPVTFluid decide the result through the two-argument overload.
    /// </summary>
    public Fluid GetAssociatedFluid( Model model )
    {
        if( model != null && model.IsGood )
        {
            return this.GetAssociatedFluid( model.FluidType, model.CurrentPVTFluid );
        }

        return null;
    }


    /// <summary>
    /// Black-oil, compositional and MFL modes return the matching reference stored on the zone. PVT
    /// mode returns the pvtFluid argument itself, so the zone keeps no PVT fluid of its own, and
    /// any other mode yields null. For example, fluidPVT with a null pvtFluid returns null even
    /// when the zone holds all three stored fluids.
    /// </summary>
    public Fluid GetAssociatedFluid( FluidMode fluidMode, PVTFluid pvtFluid )
    {
        if( FluidMode.fluidBlackOil == fluidMode )
        {
            return this.AssociatedBlackOilFluid;
        }

        if( FluidMode.fluidCompositional == fluidMode )
        {
            return this.AssociatedCompositionalFluid;
        }

        if( FluidMode.fluidPVT == fluidMode )
        {
            return pvtFluid;
        }

        if( FluidMode.fluidMFL == fluidMode )
        {
            return this.AssociatedMFLFluid;
        }

        return null;
    }


    /// <summary>
    /// Stores fluid as the zone's reference for the model's current fluid mode. Template fluids,
    /// built-in or not, are refused with NotSupportedException before anything is written. A null
    /// fluid passes this check and clears the reference for the current mode. With a null model
    /// nothing is written.
    /// </summary>
    public void SetAssociatedFluid( Model model, Fluid fluid )
    {
        if( fluid != null )
        {
            if( fluid.IsBuiltinTemplate || fluid.IsTemplate )
            {
                // Template fluids must not be referenced.
                string message = Infrastructure.Toolkit.DataObjectManagement.Constants.ApiExceptionMessages.FLUID_TYPE_DOES_NOT_MATCH_MODEL_FLUIDTYPE;
                throw new NotSupportedException( message );
            }
        }

        if( model != null )
        {
            // All writes happen inside one transaction that first locks this zone. If a setter
            // throws, Commit is skipped and the using block disposes the transaction.
            using( INuTransaction transaction = NuDataManager.NewTransaction() )
            {
                transaction.Lock( this );
                // Because of the as-casts, a fluid whose type doesn't fit the mode is stored as
                // null: a CompositionalFluid passed while the model is in black-oil mode clears
                // AssociatedBlackOilFluid. In PVT mode, or any mode not listed, no reference
                // changes, but the transaction is still committed.
                if( FluidMode.fluidBlackOil == model.FluidType )
                {
                    this.AssociatedBlackOilFluid = fluid as BlackOilFluid;
                }
                else if( FluidMode.fluidCompositional == model.FluidType )
                {
                    this.AssociatedCompositionalFluid = fluid as CompositionalFluid;
                }
                else if( FluidMode.fluidMFL == model.FluidType )
                {
                    this.AssociatedMFLFluid = fluid as MFLFluid;
                }

                transaction.Commit();
            }
        }
    }


    #endregion

    #region Membership Functions


    /// <summary>
    /// Returns false at once when o is a non-null object of another type. Otherwise, including when
    /// o is null, the overloaded == operator decides, using the cast result. So Equals(null) gives
    /// whatever == gives for this zone and null.
    /// </summary>
    public override bool Equals( object o )
    {
        Zone the_zone = o as Zone;
        if( o != null && the_zone == null ) // Null on fails to type match.
        {
            return false;
        }

        return this == the_zone;
    }


    /// <summary>
    /// Hashes on DurableId, so two Zone facades with the same DurableId produce the same hash code.
    /// </summary>
    public override int GetHashCode()
    {
        return this.DurableId.GetHashCode();
    }


    #endregion

    #region Copy Functions


    /// <summary>
    /// Takes the cloning behaviour for a property from s_CloningRelationshipHandling, which lists
    /// rules for four property names. It passes null as the last argument of the shared rule
    /// helper.
    /// </summary>
    public override ChasingTechnique GetChasingTechnique( string propertyName, object cloningContext )
    {
        return this.GetChasingTechniqueFromRules( propertyName, cloningContext, s_CloningRelationshipHandling, null );
    }


    #endregion

    #region Property Accessors


    /// <summary>
    /// Get/set wrapper for AssociatedBlackOilFluid.
    /// </summary>
    /// 
    /// <remarks>Tue May 07 15:13:19 CDT 2019</remarks>
    /// 
    // AxialB
    [System.ComponentModel.Description( @"" )]
    public BlackOilFluid AssociatedBlackOilFluid
    {
        // Reads the implementation's reference and turns it into its facade through the host's
        // Admin. ToFacade decides what comes back for an empty reference.
        get
        {
            IImplZone me = this.ImpZone;
            return this.FacadeAccessor.Host.Admin.ToFacade< BlackOilFluid >( me.AssociatedBlackOilFluid );
        }

        set
        {
            // WriteAccess is called before the implementation is read or written, and every setter
            // in the class keeps this order.
            DataObjectManagement.Util.WriteAccess( this );
            IImplZone me = this.ImpZone;
            // ToImpl turns the facade back into its implementation object. The explicit cast
            // throws InvalidCastException if that object isn't an IImplBlackOilFluid, while a null
            // result passes through as null.
            me.AssociatedBlackOilFluid = (IImplBlackOilFluid)this.FacadeAccessor.Host.Admin.ToImpl( value );
        }
    }


    /// <summary>
    /// Get/set wrapper for AssociatedCompositionalFluid.
    /// </summary>
    /// 
    /// <remarks>Tue May 07 15:13:19 CDT 2019</remarks>
    /// 
    // AxialB
    [System.ComponentModel.Description( @"" )]
    public CompositionalFluid AssociatedCompositionalFluid
    {
        get
        {
            IImplZone me = this.ImpZone;
            return this.FacadeAccessor.Host.Admin.ToFacade< CompositionalFluid >( me.AssociatedCompositionalFluid );
        }

        set
        {
            DataObjectManagement.Util.WriteAccess( this );
            IImplZone me = this.ImpZone;
            // Same conversion as the black-oil setter, with the cast to IImplCompositionalFluid.
            me.AssociatedCompositionalFluid = (IImplCompositionalFluid)this.FacadeAccessor.Host.Admin.ToImpl( value );
        }
    }


    /// <summary>
    /// Get/set wrapper for AssociatedMFLFluid.
    /// </summary>
    /// 
    /// <remarks>Tue May 07 15:13:19 CDT 2019</remarks>
    /// 
    // AxialB
    [System.ComponentModel.Description( @"" )]
    public MFLFluid AssociatedMFLFluid
    {
        get
        {
            IImplZone me = this.ImpZone;
            return this.FacadeAccessor.Host.Admin.ToFacade< MFLFluid >( me.AssociatedMFLFluid );
        }

        set
        {
            DataObjectManagement.Util.WriteAccess( this );
            IImplZone me = this.ImpZone;
            // Same conversion again, with the cast to IImplMFLFluid.
            me.AssociatedMFLFluid = (IImplMFLFluid)this.FacadeAccessor.Host.Admin.ToImpl( value );
        }
    }


    /// <summary>
    /// Get/set wrapper for DefaultBottomDepth.
    /// </summary>
    /// 
    /// <remarks>Tue May 07 15:13:19 CDT 2019</remarks>
    /// 
    // DoubMG
    [Engineering.Model.Infrastructure.Hosting.UnitMeasurement( "Measured_Depth" )]
    [System.ComponentModel.Description( @"Default Bottom Depth" )]
    [Validator(GreaterThanOrEqualTo = -10000, LessThanOrEqualTo = 30000)]
    public double DefaultBottomDepth
    {
        // The value is copied straight from the implementation. The setter does no range check of
        // its own; the inclusive bounds of -10000 to 30000 are declared only in the Validator
        // attribute.
        get
        {
            IImplZone me = this.ImpZone;
            return me.DefaultBottomDepth;
        }

        set
        {
            DataObjectManagement.Util.WriteAccess( this );
            IImplZone me = this.ImpZone;
            me.DefaultBottomDepth = value;
        }
    }


    /// <summary>
    /// Get/set wrapper for DefaultTopDepth.
    /// </summary>
    /// 
    /// <remarks>Tue May 07 15:13:19 CDT 2019</remarks>
    /// 
    // DoubMG
    [Engineering.Model.Infrastructure.Hosting.UnitMeasurement( "Measured_Depth" )]
    [System.ComponentModel.Description( @"Default Top Depth" )]
    [Validator(GreaterThanOrEqualTo = -10000, LessThanOrEqualTo = 30000)]
    public double DefaultTopDepth
    {
        // Stored separately from the bottom depth, with the same declared range and unit.
        get
        {
            IImplZone me = this.ImpZone;
            return me.DefaultTopDepth;
        }

        set
        {
            DataObjectManagement.Util.WriteAccess( this );
            IImplZone me = this.ImpZone;
            me.DefaultTopDepth = value;
        }
    }


    /// <summary>
    /// Get/set wrapper for Material.
    /// </summary>
    /// 
    /// <remarks>Tue May 07 15:13:19 CDT 2019</remarks>
    /// 
    // EnumVF
    [System.ComponentModel.Description( @"Zone Material" )]
    public ZoneMaterial Material
    {
        // An enum value stored as is on the implementation, so no host conversion is needed,
        // unlike the reference-typed properties.
        get
        {
            IImplZone me = this.ImpZone;
            return me.Material;
        }

        set
        {
            DataObjectManagement.Util.WriteAccess( this );
            IImplZone me = this.ImpZone;
            me.Material = value;
        }
    }


    /// <summary>
    /// Get/set wrapper for Network.
    /// </summary>
    /// 
    /// <remarks>Tue May 07 15:13:19 CDT 2019</remarks>
    /// 
    // OptR
    [System.ComponentModel.Description( @"" )]
    public Network Network
    {
        // An optional reference, read and written through the same facade and implementation
        // conversion as the fluid properties; the setter casts to IImplNetwork.
        get
        {
            IImplZone me = this.ImpZone;
            return this.FacadeAccessor.Host.Admin.ToFacade< Network >( me.Network );
        }

        set
        {
            DataObjectManagement.Util.WriteAccess( this );
            IImplZone me = this.ImpZone;
            me.Network = (IImplNetwork)this.FacadeAccessor.Host.Admin.ToImpl( value );
        }
    }


    /// <summary>
    /// Asks the host's Admin for the facade of a null implementation. The result is whatever
    /// ToFacade produces for null, not a Zone built here.
    /// </summary>
    public virtual Zone NullObject
    {
        get { return this.FacadeAccessor.Host.Admin.ToFacade<Zone>( null ); }
    }


    /// <summary>
    /// Get/set wrapper for Pressure.
    /// </summary>
    /// 
    /// <remarks>Tue May 07 15:13:19 CDT 2019</remarks>
    /// 
    // DoubMV
    [Engineering.Model.Infrastructure.Hosting.UnitMeasurement( "Pressure" )]
    [System.ComponentModel.Description( @"Pressure" )]
    [Validator(GreaterThanOrEqualTo = 6894.7572899999997, LessThan = 344737864.00000000)]
    public double Pressure
    {
        // The value passes straight through. The Validator attribute declares an inclusive lower
        // bound and an exclusive upper bound, so the upper limit itself lies outside the declared
        // range.
        get
        {
            IImplZone me = this.ImpZone;
            return me.Pressure;
        }

        set
        {
            DataObjectManagement.Util.WriteAccess( this );
            IImplZone me = this.ImpZone;
            me.Pressure = value;
        }
    }


    /// <summary>
    /// Get/set wrapper for Temperature.
    /// </summary>
    /// 
    /// <remarks>Tue May 07 15:13:19 CDT 2019</remarks>
    /// 
    // DoubMV
    [Engineering.Model.Infrastructure.Hosting.UnitMeasurement( "Temperature" )]
    [System.ComponentModel.Description( @"Temperature" )]
    [Validator(GreaterThan = 255.37223)]
    public double Temperature
    {
        // The Validator attribute declares only a strict lower bound. The bound value itself is
        // excluded, and there is no upper limit.
        get
        {
            IImplZone me = this.ImpZone;
            return me.Temperature;
        }

        set
        {
            DataObjectManagement.Util.WriteAccess( this );
            IImplZone me = this.ImpZone;
            me.Temperature = value;
        }
    }


    #endregion

    #region Collection Functions


    /// <summary>
    /// Cache slot for a Fluids collection, which OnUncache resets to null.
    /// </summary>
    private IDomainObjectCollection<Fluid> m_ImpFluids;


    /// <summary>
    /// Get/set wrapper for Fluids.
    /// </summary>
    /// 
    /// <remarks>Tue May 07 15:13:19 CDT 2019</remarks>
    /// 
    // OptChld
    private IDomainObjectCollection<IImplFluid> ImpFluids
    {
        // Returns the implementation's own Fluids collection, typed by implementation interface
        // rather than by facade.
        get
        {
            IImplZone me = this.ImpZone;
            return me.Fluids;
        }
    }


    #endregion

    #region Equality test implementation

    /// <summary>
    /// Defined through ==, so the two operators always give opposite answers for the same pair.
    /// </summary>
    public static bool operator != ( Zone zone1, Zone zone2 )
    {
        return !( zone1 == zone2 );
    }


    /// <summary>
    /// Delegates to the shared base helper. Equals also reaches this helper through this operator,
    /// so ==, != and Equals follow one rule.
    /// </summary>
    public static bool operator == ( Zone zone1, Zone zone2 )
    {
        return OdtDomainObjectBase.OperatorEqualEqualHelper(zone1, zone2);
    }


    #endregion

    #region Property Dictionaries

    /// <summary>
    /// The implementation interface behind Zone, available to code that works from the type alone.
    /// </summary>
    public static Type InterfaceType
    {
        get { return typeof(IImplZone); }
    }


    /// <summary>
    /// Builds the name-to-getter table used for reads by name. Add throws ArgumentException for a
    /// key that is already present, so these ten names must not already be in dict. Id is added
    /// only if absent, so an Id entry placed earlier is kept. Each delegate casts with as, so an
    /// object that isn't a Zone leads to a NullReferenceException. The filled table then goes to
    /// the base implementation.
    /// </summary>
    protected override void GetAttributeValue( IDictionary<string, OdtDictionaryBase.Getter> dict )
    {
        dict.Add(@"DefaultTopDepth", delegate(object me){return (me as Zone).DefaultTopDepth;});
        dict.Add(@"DefaultBottomDepth", delegate(object me){return (me as Zone).DefaultBottomDepth;});
        dict.Add(@"Temperature", delegate(object me){return (me as Zone).Temperature;});
        dict.Add(@"Pressure", delegate(object me){return (me as Zone).Pressure;});
        dict.Add(@"Material", delegate(object me){return (me as Zone).Material;});
        dict.Add(@"Network", delegate(object me){return (me as Zone).Network;});
        dict.Add(@"AssociatedBlackOilFluid", delegate(object me){return (me as Zone).AssociatedBlackOilFluid;});
        dict.Add(@"AssociatedCompositionalFluid", delegate(object me){return (me as Zone).AssociatedCompositionalFluid;});
        dict.Add(@"AssociatedMFLFluid", delegate(object me){return (me as Zone).AssociatedMFLFluid;});
        dict.Add(@"Fluids", delegate(object me){return (me as Zone).Fluids;});
        if (!dict.ContainsKey(@"Id"))
            dict.Add(@"Id", delegate(object me){return (me as Zone).DurableId;});
        base.GetAttributeValue(dict);
    }

    protected override void OnUncache()
    {
        base.OnUncache();
        this.m_ImpFluids = null;
    }

    /// <summary>
    /// Fills the name-to-setter table through the indexer, so an existing entry for the same name
    /// is replaced rather than rejected. Each delegate unboxes value to the exact property type: a
    /// boxed int 5 passed for Temperature throws InvalidCastException, because unboxing to double
    /// needs a boxed double. Fluids and Id get no setter here.
    /// </summary>
    protected override void SetAttributeValue( System.Collections.Generic.IDictionary< string, OdtDictionaryBase.Setter > dict )
    {
        dict[@"DefaultTopDepth"] = delegate( object me, object value ) { ( me as Zone ).DefaultTopDepth = (double)value; };
        dict[@"DefaultBottomDepth"] = delegate( object me, object value ) { ( me as Zone ).DefaultBottomDepth = (double)value; };
        dict[@"Temperature"] = delegate( object me, object value ) { ( me as Zone ).Temperature = (double)value; };
        dict[@"Pressure"] = delegate( object me, object value ) { ( me as Zone ).Pressure = (double)value; };
        dict[@"Material"] = delegate( object me, object value ) { ( me as Zone ).Material = (ZoneMaterial)value; };
        dict[@"Network"] = delegate( object me, object value ) { ( me as Zone ).Network = (Network)value; };
        dict[@"AssociatedBlackOilFluid"] = delegate( object me, object value ) { ( me as Zone ).AssociatedBlackOilFluid = (BlackOilFluid)value; };
        dict[@"AssociatedCompositionalFluid"] = delegate( object me, object value ) { ( me as Zone ).AssociatedCompositionalFluid = (CompositionalFluid)value; };
        dict[@"AssociatedMFLFluid"] = delegate( object me, object value ) { ( me as Zone ).AssociatedMFLFluid = (MFLFluid)value; };
        base.SetAttributeValue(dict);
    }

    #endregion

    #region Validation Functions

    /// <summary>
    /// Indicate whether this object can be selected by a user.
    /// </summary>
    /// 
    /// <remarks>May 26 15:42:53 UTC 2021</remarks>
    /// 
    public override bool IsValidationContextItem()
    {
        return true;
    }


    /// <summary>
    /// Builds the label used in validation reports. When Name is null or empty the label is
    /// Validation_Zone alone; otherwise it is Validation_Zone, then Validation_Colon, then the
    /// name, so a zone named A1 ends with A1 after the colon text.
    /// </summary>
    internal override string GetValidationPath()
    {
        return CoreResourceStrings.Validation_Zone + ( String.IsNullOrEmpty( this.Name ) ? "" : CoreResourceStrings.Validation_Colon + this.Name );
    }


    #endregion


}

#endregion

#region Class Statics

partial class Zone
{
    /// <summary>
    /// Defines how clone handles relationships for different task relationship properties.
    /// </summary>
    /// <remarks>Fri Oct 20 10:22:03 CDT 2017</remarks>
    private static readonly IDictionary< string, ICollection< Type > > s_CloningRelationshipHandling = new Dictionary<string, ICollection<Type>>()
    {
        { "AssociatedBlackOilFluid", new HashSet< Type >() { typeof( WorkspaceDataRoot ), typeof( Model ) } },
        { "AssociatedCompositionalFluid", new HashSet< Type >() { typeof( WorkspaceDataRoot ), typeof( Model ) } },
        { "Fluids", new HashSet< Type >() { typeof( WorkspaceDataRoot ), typeof( Model ) } },
        { "Network", new HashSet<Type>(){ typeof( WorkspaceDataRoot ), typeof( Model ), typeof( Network ) } },
    };
}

#endregion

#region Implementation Accessors

partial class Zone
{
    /// <summary>
    /// A typed view of the base Implementation object that the properties above read and write. The
    /// explicit cast throws InvalidCastException if the implementation isn't an IImplZone.
    /// </summary>
    private IImplZone ImpZone
    {
        get { return (IImplZone)this.Implementation; }
    }
}

#endregion

}
