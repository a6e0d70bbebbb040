/*
 * Wraps a deviation survey implementation in a facade that exposes one linked Flowline. Reads and
 * writes of Flowline convert between facade and implementation objects through the host's admin,
 * and every assignment passes a write-access check first. The getter and setter dictionaries
 * register Flowline by name so generic attribute access reaches the same property, then pass the
 * dictionary to the base class. Equality runs through the == operator and a shared helper, while
 * the hash code comes from DurableId.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;

	using Velroren.Production.Common.Diagnostics;
	using Velroren.Production.Common.Radix;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
	using Atomware = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

	[Serializable]
	[Description( @"" )]
	[ExcludeFromCodeCoverage]
	public class BasicDeviationSurvey : DeviationSurvey, IBasicDeviationSurvey 
	{
		#region Constructors
		internal BasicDeviationSurvey( IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl )
			: base( accessor, domainObjectImpl )
		{
		}

		internal BasicDeviationSurvey( IDomainObjectImpl domainObjectImpl )
			: base( null, domainObjectImpl )
		{
		}
		#endregion Constructors

		#region Properties
		/// <summary>
		/// Narrows the base implementation to the survey-specific interface; the cast throws
		/// InvalidCastException if the base holds some other implementation type.
		/// </summary>
		private IImplBasicDeviationSurvey Implementation
		{
			get { return (IImplBasicDeviationSurvey)base.Implementation; }
		}

		/// <summary>
		/// Returns the interface type of BasicDeviationSurvey.
		/// </summary>
		public static Type InterfaceType
		{
			get { return typeof (IImplBasicDeviationSurvey); }
		}

		[Description( @"" )]
		public Flowline Flowline
		{
			get
			{ return this.FacadeAccessor.Host.Admin.ToFacade<Flowline>( (IDomainObjectImpl)Implementation.Flowline ); } 
			// The write-access check runs before the value is converted and stored, so if the
			// check throws, Implementation.Flowline is left unchanged.
			set
			 { { Atomware.Util.WriteAccess( this ); }  Implementation.Flowline = (IImplFlowline)this.FacadeAccessor.Host.Admin.ToImpl( value ); } 
		} 

		public virtual BasicDeviationSurvey NullObject
		{
			// Asks the host's admin for a facade over a null implementation, typed as
			// BasicDeviationSurvey.
			get { return this.FacadeAccessor.Host.Admin.ToFacade<BasicDeviationSurvey>( (IDomainObjectImpl)null ); }
		}

		#endregion Properties

		#region Methods
		protected override void GetAttributeValue( IDictionary<string, OdtDictionaryBase.Getter> dict )
		{
			// Registered with Add, so for a standard Dictionary a Flowline key that is already
			// present throws ArgumentException.
			dict.Add( "Flowline", me => ( me as BasicDeviationSurvey ).Flowline );
			// DurableId is added only when missing, so an entry already in the dictionary is kept
			// and Add never meets a duplicate key here.
			if ( !dict.ContainsKey( "DurableId" ) )
			{
				dict.Add( "DurableId", me => ( me as OdtDomainObjectBase ).DurableId );
			}
			base.GetAttributeValue( dict );
		}

		protected override void OnUncache()
		{
			base.OnUncache();
		}
		
		protected override void SetAttributeValue( IDictionary<string, OdtDictionaryBase.Setter> dict )
		{
			// The indexer overwrites any existing Flowline entry instead of failing. The lambda
			// goes through the property, so the write-access check still applies, and a value that
			// is not a Flowline throws InvalidCastException.
			dict[ "Flowline" ] = ( me, value ) =>
									   {
				( me as BasicDeviationSurvey ).Flowline = (Flowline)value;
				}; 
			base.SetAttributeValue( dict );
		}


		/// <summary>
		/// BasicDeviationSurveys are considered equal if they point to the same domain object implementation.
		/// </summary>
		public override bool Equals( object o )
		{
			BasicDeviationSurvey basicDeviationSurvey = o as BasicDeviationSurvey;
			// A non-null object of another type is unequal at once; a null argument falls through
			// and is compared as a null survey by the == operator.
			if ( o != null && basicDeviationSurvey == null )
			{
				return false;
			}
			return this == basicDeviationSurvey;
		}

		/// <summary>
		/// The hash code of BasicDeviationSurvey.
		/// </summary>
		public override int GetHashCode()
		{
			return DurableId.GetHashCode();
		}

		/// <summary>
		/// Overloads operator !=.
		/// </summary>
		public static bool operator !=(BasicDeviationSurvey basicDeviationSurvey1, BasicDeviationSurvey basicDeviationSurvey2 )
		{
			return !( basicDeviationSurvey1 == basicDeviationSurvey2 );
		}

		/// <summary>
		/// Overloads operator ==.
		/// </summary>
		public static bool operator ==(BasicDeviationSurvey basicDeviationSurvey1, BasicDeviationSurvey basicDeviationSurvey2 )
		{
			// Both operators and Equals end in this helper, so all three agree on what counts as
			// equal.
			return OperatorEqualEqualHelper( basicDeviationSurvey1, basicDeviationSurvey2 );
		}
		#endregion Methods

		/// <summary>
		/// Base properties expected by Create().
		/// </summary>
		[ExcludeFromCodeCoverage]
		public class BasicDeviationSurveyCreateArgs : ICreateArgs
		{
			#region Properties
			/// <summary>
			/// name of basicDeviationSurvey.
			/// </summary>
			public string name
			{
				set;
				get;
			}
			#endregion Properties
		} // End class BasicDeviationSurveyCreateArgs
	} // End class BasicDeviationSurvey
} // End namespace Velroren.Production.Engineering.Model.StandardDomain
