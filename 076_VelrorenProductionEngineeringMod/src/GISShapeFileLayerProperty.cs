namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using System.Collections.Generic;
	using Velroren.Production.Common.Radix;
	using Velroren.Production.Engineering.Model.Infrastructure;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
	using Velroren.Production.Common.Diagnostics;

	/// <summary>
	/// ShapeFile Layers Properties
	/// </summary>
	/// <remarks>
	/// Implementation references: <see cref="IImplGISShapeFileLayerProperty"/>.
	/// <para>Hierarchy: <see cref="ModelItem"/> &lt;-- <see cref="GISShapeFileLayerProperty"/>.</para>
	/// <para>Derivations: none.</para>
	/// </remarks>
	[System.Serializable]
	[System.ComponentModel.Description("")]
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public class GISShapeFileLayerProperty : ModelItem, IGISShapeFileLayerProperty
	{
		#region CTORS

		/// <summary>Create a facade proxy for an implementation bridge object.
		/// This is the way a user code may reference types in the 
		/// implementation layer in order to directly leverage the behavior in the
		/// implementation layer.
		/// This method is only called by the framework.
		/// </summary>
		/// <param name="accessor">The FacadeAccessor managing this object.</param>
		/// <param name="domainObjectImpl">The implementation object that this 
		/// facade objet is a proxy for.</param>
		internal GISShapeFileLayerProperty(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
		{
		}

		/// <summary>Create a facade proxy for an implementation object.
		/// This is the way a user code may reference types in the 
		/// implementation layer in order to directly leverage the behavior in the
		/// implementation layer.
		/// This method is only called by the framework.
		/// </summary>
		/// <param name="domainObjectImpl">The implementation object that this 
		/// facade objet is a proxy for.</param>
		internal GISShapeFileLayerProperty(IDomainObjectImpl domainObjectImpl) : base((IFacadeAccessor)null, domainObjectImpl)
		{
		}

		#endregion

		#region Fields

		#endregion

		#region Properties

		/// <summary>
		/// Gets a reference to the underlying implementation object.
		/// Not typically needed by client code. Useful for framework internals.
		/// <para>The underlying GISShapeFileLayerPropertyImpl object in the implementation assembly that provides the actual implementation of property and relation traversals.</para>
		/// </summary>
		/// <value>An instance of <see cref="IImplGISShapeFileLayerProperty"/>.</value>
		private IImplGISShapeFileLayerProperty NonUserCodeImplementation
		{
			get
			{
				return (IImplGISShapeFileLayerProperty)this.Implementation;
			}
		}

		/// <summary>
		/// Gets The implementation class type. <see cref="GISShapeFileLayerProperty.Implementation"/>.
		/// </summary>
		/// <value>The implementation class type.</value>
		public static Type InterfaceType
		{
			get
			{
				return typeof(IImplGISShapeFileLayerProperty);
			}
		}

		/// <summary>
		/// Gets the null object. <see cref="Velroren.Production.Engineering.Model.Infrastructure.PropertyInfo.DeclaringDomainObject"/>.
		/// </summary>
		/// <value>The null object.</value>
		public virtual GISShapeFileLayerProperty NullObject
		{
			get
			{
				return this.FacadeAccessor.Host.Admin.ToFacade<GISShapeFileLayerProperty>(null);
			}
		}

		/// <summary>
		/// The property interfaces below provide fast access to domain object properties.
		/// <para>The name of the shape file.</para>
		/// </summary>
		/// <remarks>The description attribute for parameter is ShapeFile Path.</remarks>
		/// <value>The name of the shape file.</value>
		[System.ComponentModel.Description("ShapeFile Path")]
		public string ShapeFilePath
		{
			get
			{
				return this.NonUserCodeImplementation.ShapeFilePath;
			}
			set
			{
				Util.WriteAccess(this);
				this.NonUserCodeImplementation.ShapeFilePath = value;
			}
		}

		#endregion

		#region Commands

		#endregion

		#region GenericGetterHelper
		/// <summary>
		/// Specific getter actions for attribute fields.
		/// </summary>
		/// <param name="dict">The dict.</param>
		protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
		{
			dict.Add("ShapeFilePath", me =>
			{
				return (me as GISShapeFileLayerProperty).ShapeFilePath;
			});
			if (!dict.ContainsKey("DurableId"))
			{
				dict.Add("DurableId", me =>
				{
					return (me as GISShapeFileLayerProperty).DurableId;
				});
			}
			base.GetAttributeValue(dict);
		}

		/// <summary>
		/// Called when an object is uncached.
		/// </summary>
		protected override void OnUncache()
		{
			base.OnUncache();
		}

		/// <summary>
		/// Specific setter actions for attribute fields.
		/// </summary>
		/// <param name="dict">The dict.</param>
		protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
		{
			dict["ShapeFilePath"] = (me, value) =>
			{
				(me as GISShapeFileLayerProperty).ShapeFilePath = (string)value;
			};
			base.SetAttributeValue(dict);
		}
		#endregion

		#region Equals

		/// <summary> Determines whether this instance is identity equals the specified object.</summary>
		/// <param name="o"> <see paramref="System.Object" />. <see cref="OdtDomainObjectBase.DurableId" /> </param>
		/// <returns><see keyword="true" /> or <see keyword="false" />. </returns>
		public override bool Equals(object o)
		{
			GISShapeFileLayerProperty other = o as GISShapeFileLayerProperty;
			if (o != null && (object)other == null)
			{
				return false;
			}
			else
			{
				return this == other;
			}
		}

		/// <summary>
		/// Get the default hashing.
		/// </summary>
		/// <returns> Int value. </returns>
		public override int GetHashCode()
		{
			return DurableId.GetHashCode();
		}

		/// <summary>
		/// This returns != operation.
		/// </summary>
		/// <param name="gISShapeFileLayerProperty1">Element one</param>
		/// <param name="gISShapeFileLayerProperty2">Element two</param>
		/// <returns> true or false</returns>
		public static bool operator !=(GISShapeFileLayerProperty gISShapeFileLayerProperty1, GISShapeFileLayerProperty gISShapeFileLayerProperty2)
		{
			return !(gISShapeFileLayerProperty1 == gISShapeFileLayerProperty2);
		}

		/// <summary>
		/// This returns == operation.
		/// </summary>
		/// <param name="gISShapeFileLayerProperty1">Element one </param>
		/// <param name="gISShapeFileLayerProperty2">Element two  </param>
		/// <returns> true or false</returns>
		public static bool operator ==(GISShapeFileLayerProperty gISShapeFileLayerProperty1, GISShapeFileLayerProperty gISShapeFileLayerProperty2)
		{
			return OperatorEqualEqualHelper<GISShapeFileLayerProperty>(gISShapeFileLayerProperty1, gISShapeFileLayerProperty2);
		}
		#endregion



		/// <summary>
		/// Defines the data needed for an implementation object constructor.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		public class GISShapeFileLayerPropertyCreateArgs : ICreateArgs
		{
			private string m_Name;
			/// <summary>
			/// Gets or sets _name. Used for create args pattern.
			/// </summary>
			/// <value>The _name.</value>
			public string name
			{
				get
				{
					return m_Name;
				}

				set
				{
					m_Name = value;
				}
			}
		}
		
	}
}
