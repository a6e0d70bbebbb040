/*
 * Exposes an annotation location's XOffset, YOffset and Collapsed values by forwarding each
 * property to an implementation object, with every setter first calling Util.WriteAccess on this
 * instance. GetAttributeValue and SetAttributeValue add name-keyed getter and setter delegates for
 * these attributes to a shared dictionary, then let the base class add its own. Equality runs
 * through the == operator, which defers to OperatorEqualEqualHelper, while hashing relies on
 * DurableId alone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Common.Diagnostics;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
    [Description( "" )]
    [ExcludeFromCodeCoverage]
    public class AnnotationLocation : ModelItem, IAnnotationLocation
    {
        internal AnnotationLocation( IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl )
            : base( accessor, domainObjectImpl )
        {
        }

        internal AnnotationLocation( IDomainObjectImpl domainObjectImpl )
            : base( null, domainObjectImpl )
        {
        }

        /// <summary>
        /// The cast runs on every access and throws InvalidCastException if Implementation is a
        /// non-null object that is not an IImplAnnotationLocation.
        /// </summary>
        private IImplAnnotationLocation m_Impl { get { return (IImplAnnotationLocation)Implementation; } }

        public static Type InterfaceType { get { return typeof( IImplAnnotationLocation ); } }

        #region Attributes ###

        [Description( "" )]
        public bool Collapsed
        {
            get { return m_Impl.Collapsed; }
            // WriteAccess runs before the assignment, so the implementation value changes only
            // after that call returns.
            set { Util.WriteAccess( this ); m_Impl.Collapsed = value; }
        }

        /// <summary>
        /// Converts null through the host's ToFacade each time the property is read; no result is
        /// cached.
        /// </summary>
        public virtual AnnotationLocation NullObject { get { return FacadeAccessor.Host.Admin.ToFacade<AnnotationLocation>( null ); } }

        [Description( "" )]
        public double XOffset
        {
            get { return m_Impl.XOffset; }
            set { Util.WriteAccess( this ); m_Impl.XOffset = value; }
        }

        [Description( "" )]
        public double YOffset
        {
            get { return m_Impl.YOffset; }
            set { Util.WriteAccess( this ); m_Impl.YOffset = value; }
        }

        #endregion ###

        #region Attribute Accessors ###
        protected override void GetAttributeValue( IDictionary<string, OdtDictionaryBase.Getter> dict )
        {
            // IDictionary.Add throws on a key that is already present, so these three names must
            // not already be in the dictionary.
            dict.Add( "XOffset", me => ( ( me as AnnotationLocation ).XOffset ) );
            dict.Add( "YOffset", me => ( ( me as AnnotationLocation ).YOffset ) );
            dict.Add( "Collapsed", me => ( me as AnnotationLocation ).Collapsed );
            // The check lets a DurableId getter that is already registered stand, instead of
            // making Add throw.
            if (!dict.ContainsKey("DurableId"))
                dict.Add("DurableId", me => ((me as AnnotationLocation)).DurableId);

            base.GetAttributeValue( dict );
        }

        protected override void OnUncache()
        {
            base.OnUncache();
        }

        /// <summary>
        /// DurableId gets no setter here, so it can be read by name but not written through this
        /// table.
        /// </summary>
        protected override void SetAttributeValue( IDictionary<string, OdtDictionaryBase.Setter> dict )
        {
            // The indexer replaces any existing setter instead of throwing; the unboxing casts
            // throw if the value is of another type, so a boxed int 3 passed for XOffset throws
            // InvalidCastException.
            dict[ "XOffset" ] = ( me, value ) => ( me as AnnotationLocation ).XOffset = ( double )value;
            dict[ "YOffset" ] = ( me, value ) => ( me as AnnotationLocation ).YOffset = ( double )value;
            dict[ "Collapsed" ] = ( me, value ) => ( me as AnnotationLocation ).Collapsed = ( bool )value;
            base.SetAttributeValue( dict );
        }
        #endregion

        public override bool Equals(object o)
        {
            AnnotationLocation annotationLocation = o as AnnotationLocation;
            // A non-null object of another type is unequal; a null o falls through and is compared
            // with this through ==.
            if (o != null && (object)annotationLocation == null)
                return false;
            return this == annotationLocation;
        }

        public override int GetHashCode()
        {
            // The hash uses only DurableId.
            return this.DurableId.GetHashCode();
        }

        public static bool operator !=(AnnotationLocation annotationLocation1, AnnotationLocation annotationLocation2)
        {
            // Defined as the negation of ==, so the two operators never disagree.
            return !(annotationLocation1 == annotationLocation2);
        }
         
        public static bool operator ==(AnnotationLocation annotationLocation1, AnnotationLocation annotationLocation2)
        {
            return OperatorEqualEqualHelper(annotationLocation1, annotationLocation2);
        }

        [ExcludeFromCodeCoverage]
        public class AnnotationLocationCreateArgs : ICreateArgs
        {
           public string name { get; set; }
        }
    }
}
