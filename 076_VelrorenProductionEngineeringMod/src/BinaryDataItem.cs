/*
 * Wraps a binary data item implementation in a facade that exposes a read-only BulkData stream.
 * The getter dictionary registers BulkData by name and adds DurableId only when absent, then
 * passes the dictionary to the base class. The setter dictionary gains no entry here, so BulkData
 * cannot be written by name through this class. Equality goes through the == operator and a shared
 * helper, and the hash code comes from DurableId.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.IO;

	using Velroren.Production.Common.Diagnostics;
	using Velroren.Production.Common.Radix;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

	[Serializable]
	[Description( @"" )]
	[ExcludeFromCodeCoverage]
	public partial class BinaryDataItem : UnstructureDataItem, IBinaryDataItem 
	{
		#region Constructors
		internal BinaryDataItem( IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl )
			: base( accessor, domainObjectImpl )
		{
		}

		internal BinaryDataItem( IDomainObjectImpl domainObjectImpl )
			: base( null, domainObjectImpl )
		{
		}
		#endregion Constructors

		#region Properties
		/// <summary>
		/// Narrows the base implementation to the binary-item interface; the cast throws
		/// InvalidCastException if the base holds another implementation type.
		/// </summary>
		private IImplBinaryDataItem Implementation
		{
			get { return (IImplBinaryDataItem)base.Implementation; }
		}

		/// <summary>
		/// Returns the interface type of BinaryDataItem.
		/// </summary>
		public static Type InterfaceType
		{
			get { return typeof (IImplBinaryDataItem); }
		}

		[Description( @"" )]
		public Stream BulkData
		{
			// Hands back whatever stream the implementation's BulkData yields; there is no setter
			// and no write-access check.
			get
			{ return Implementation.BulkData; } 
		} 

		public virtual BinaryDataItem NullObject
		{
			// Asks the host's admin for a facade over a null implementation, typed as
			// BinaryDataItem.
			get { return this.FacadeAccessor.Host.Admin.ToFacade<BinaryDataItem>( (IDomainObjectImpl)null ); }
		}

		#endregion Properties

		#region Methods
		protected override void GetAttributeValue( IDictionary<string, OdtDictionaryBase.Getter> dict )
		{
			// Added with Add, so for a standard Dictionary an existing BulkData key throws
			// ArgumentException.
			dict.Add( "BulkData", me => ( me as BinaryDataItem ).BulkData );
			// Guarded so a DurableId entry already in the dictionary is kept rather than causing a
			// duplicate-key failure.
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
			// Adds nothing before deferring, since BulkData has no setter to register.
			base.SetAttributeValue( dict );
		}


		/// <summary>
		/// BinaryDataItems are considered equal if they point to the same domain object implementation.
		/// </summary>
		public override bool Equals( object o )
		{
			BinaryDataItem binaryDataItem = o as BinaryDataItem;
			// A non-null object of another type is unequal at once; null falls through to the ==
			// operator.
			if ( o != null && binaryDataItem == null )
			{
				return false;
			}
			return this == binaryDataItem;
		}

		/// <summary>
		/// The hash code of BinaryDataItem.
		/// </summary>
		public override int GetHashCode()
		{
			return DurableId.GetHashCode();
		}

		/// <summary>
		/// Overloads operator !=.
		/// </summary>
		public static bool operator !=(BinaryDataItem binaryDataItem1, BinaryDataItem binaryDataItem2 )
		{
			return !( binaryDataItem1 == binaryDataItem2 );
		}

		/// <summary>
		/// Overloads operator ==.
		/// </summary>
		public static bool operator ==(BinaryDataItem binaryDataItem1, BinaryDataItem binaryDataItem2 )
		{
			// Both operators and Equals resolve here, keeping their results consistent with each
			// other.
			return OperatorEqualEqualHelper( binaryDataItem1, binaryDataItem2 );
		}
		#endregion Methods

		/// <summary>
		/// Base properties expected by Create().
		/// </summary>
		[ExcludeFromCodeCoverage]
		public class BinaryDataItemCreateArgs : ICreateArgs
		{
			#region Properties
			/// <summary>
			/// name of binaryDataItem.
			/// </summary>
			public string name
			{
				set;
				get;
			}
			#endregion Properties
		} // End class BinaryDataItemCreateArgs
	} // End class BinaryDataItem
} // End namespace Velroren.Production.Engineering.Model.StandardDomain
