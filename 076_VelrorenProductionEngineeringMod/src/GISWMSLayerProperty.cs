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
	/// WMS Layers Properties
	/// </summary>
	/// <remarks>
	/// Implementation references: <see cref="IImplGISWMSLayerProperty"/>.
	/// <para>Hierarchy: <see cref="ModelItem"/> &lt;-- <see cref="GISWMSLayerProperty"/>.</para>
	/// <para>Derivations: none.</para>
	/// </remarks>
	[System.Serializable]
	[System.ComponentModel.Description("")]
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public class GISWMSLayerProperty : ModelItem, IGISWMSLayerProperty
	{
		#region CTORS

		/// <summary>Create a facade proxy for an implementation object.
		/// This is the way a user code may reference types in the 
		/// implementation layer in order to directly leverage the behavior in the
		/// implementation layer.
		/// This method is only called by the framework.
		/// </summary>
		/// <param name="domainObjectImpl">The implementation object that this 
		/// facade objet is a proxy for.</param>
		internal GISWMSLayerProperty(IDomainObjectImpl domainObjectImpl) : base((IFacadeAccessor)null, domainObjectImpl)
		{
		}

		/// <summary>Create a facade proxy for an implementation bridge object.
		/// This is the way a user code may reference types in the 
		/// implementation layer in order to directly leverage the behavior in the
		/// implementation layer.
		/// This method is only called by the framework.
		/// </summary>
		/// <param name="accessor">The FacadeAccessor managing this object.</param>
		/// <param name="domainObjectImpl">The implementation object that this 
		/// facade objet is a proxy for.</param>
		internal GISWMSLayerProperty(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
		{
		}

		#endregion

		#region Fields

		#endregion

		#region Properties

		/// <summary>
		/// Gets a reference to the underlying implementation object.
		/// Not typically needed by client code. Useful for framework internals.
		/// <para>The underlying GISWMSLayerPropertyImpl object in the implementation assembly that provides the actual implementation of property and relation traversals.</para>
		/// </summary>
		/// <value>An instance of <see cref="IImplGISWMSLayerProperty"/>.</value>
		private IImplGISWMSLayerProperty NonUserCodeImplementation
		{
			get
			{
				return (IImplGISWMSLayerProperty)this.Implementation;
			}
		}

		/// <summary>
		/// Gets The implementation class type. <see cref="GISWMSLayerProperty.Implementation"/>.
		/// </summary>
		/// <value>The implementation class type.</value>
		public static Type InterfaceType
		{
			get
			{
				return typeof(IImplGISWMSLayerProperty);
			}
		}

		/// <summary>
		/// The property interfaces below provide fast access to domain object properties.
		/// <para>Coordinate Reference System.</para>
		/// </summary>
		/// <remarks>The description attribute for parameter is CRS.</remarks>
		/// <value>Coordinate Reference System.</value>
		[System.ComponentModel.Description("CRS")]
		public string CRS
		{
			get
			{
				return this.NonUserCodeImplementation.CRS;
			}
			set
			{
				Util.WriteAccess(this);
				this.NonUserCodeImplementation.CRS = value;
			}
		}

		/// <summary>
		/// The property interfaces below provide fast access to domain object properties.
		/// <para>Format.</para>
		/// </summary>
		/// <remarks>The description attribute for parameter is Format.</remarks>
		/// <value>Format.</value>
		[System.ComponentModel.Description("Format")]
		public MapServiceFormat Format
		{
			get
			{
				return this.NonUserCodeImplementation.Format;
			}
			set
			{
				Util.WriteAccess(this);
				this.NonUserCodeImplementation.Format = value;
			}
		}

		/// <summary>
		/// The property interfaces below provide fast access to domain object properties.
		/// <para>Layers.</para>
		/// </summary>
		/// <remarks>The description attribute for parameter is Layers.</remarks>
		/// <value>Layers.</value>
		[System.ComponentModel.Description("Layers")]
		public string Layers
		{
			get
			{
				return this.NonUserCodeImplementation.Layers;
			}
			set
			{
				Util.WriteAccess(this);
				this.NonUserCodeImplementation.Layers = value;
			}
		}

		/// <summary>
		/// Gets the null object. <see cref="Velroren.Production.Engineering.Model.Infrastructure.PropertyInfo.DeclaringDomainObject"/>.
		/// </summary>
		/// <value>The null object.</value>
		public virtual GISWMSLayerProperty NullObject
		{
			get
			{
				return this.FacadeAccessor.Host.Admin.ToFacade<GISWMSLayerProperty>(null);
			}
		}

		/// <summary>
		/// The property interfaces below provide fast access to domain object properties.
		/// <para>Server Version.</para>
		/// </summary>
		/// <remarks>The description attribute for parameter is Server Version.</remarks>
		/// <value>Server Version.</value>
		[System.ComponentModel.Description("Server Version")]
		public string ServerVersion
		{
			get
			{
				return this.NonUserCodeImplementation.ServerVersion;
			}
			set
			{
				Util.WriteAccess(this);
				this.NonUserCodeImplementation.ServerVersion = value;
			}
		}

		/// <summary>
		/// The property interfaces below provide fast access to domain object properties.
		/// <para>WMS Root URL.</para>
		/// </summary>
		/// <remarks>The description attribute for parameter is URL.</remarks>
		/// <value>WMS Root URL.</value>
		[System.ComponentModel.Description("URL")]
		public string URL
		{
			get
			{
				return this.NonUserCodeImplementation.URL;
			}
			set
			{
				Util.WriteAccess(this);
				this.NonUserCodeImplementation.URL = value;
			}
		}

		#endregion

		#region Commands

		#endregion

		#region Equals

		/// <summary>
		/// This returns != operation.
		/// </summary>
		/// <param name="gISWMSLayerProperty1">Element one</param>
		/// <param name="gISWMSLayerProperty2">Element two</param>
		/// <returns> true or false</returns>
		public static bool operator !=(GISWMSLayerProperty gISWMSLayerProperty1, GISWMSLayerProperty gISWMSLayerProperty2)
		{
			return !(gISWMSLayerProperty1 == gISWMSLayerProperty2);
		}

		/// <summary>
		/// This returns == operation.
		/// </summary>
		/// <param name="gISWMSLayerProperty1">Element one </param>
		/// <param name="gISWMSLayerProperty2">Element two  </param>
		/// <returns> true or false</returns>
		public static bool operator ==(GISWMSLayerProperty gISWMSLayerProperty1, GISWMSLayerProperty gISWMSLayerProperty2)
		{
			return OperatorEqualEqualHelper<GISWMSLayerProperty>(gISWMSLayerProperty1, gISWMSLayerProperty2);
		}
		#endregion

		#region GenericGetterHelper
		/// <summary>
		/// Specific getter actions for attribute fields.
		/// </summary>
		/// <param name="dict">The dict.</param>
		protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
		{
			dict.Add("URL", me =>
			{
				return (me as GISWMSLayerProperty).URL;
			});
			dict.Add("CRS", me =>
			{
				return (me as GISWMSLayerProperty).CRS;
			});
			dict.Add("Layers", me =>
			{
				return (me as GISWMSLayerProperty).Layers;
			});
			dict.Add("ServerVersion", me =>
			{
				return (me as GISWMSLayerProperty).ServerVersion;
			});
			dict.Add("Format", me => { return (me as GISWMSLayerProperty).Format; });
			if (!dict.ContainsKey("DurableId"))
			{
				dict.Add("DurableId", me =>
				{
					return (me as GISWMSLayerProperty).DurableId;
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
			dict["URL"] = (me, value) =>
			{
				(me as GISWMSLayerProperty).URL = (string)value;
			};
			dict["CRS"] = (me, value) =>
			{
				(me as GISWMSLayerProperty).CRS = (string)value;
			};
			dict["Layers"] = (me, value) =>
			{
				(me as GISWMSLayerProperty).Layers = (string)value;
			};
			dict["ServerVersion"] = (me, value) =>
			{
				(me as GISWMSLayerProperty).ServerVersion = (string)value;
			};
			dict["Format"] = (me, value) => { (me as GISWMSLayerProperty).Format = (MapServiceFormat)value; };
			base.SetAttributeValue(dict);
		}
		#endregion
		#region Equals

		/// <summary> Determines whether this instance is identity equals the specified object.</summary>
		/// <param name="o"> <see paramref="System.Object" />. <see cref="OdtDomainObjectBase.DurableId" /> </param>
		/// <returns><see keyword="true" /> or <see keyword="false" />. </returns>
		public override bool Equals(object o)
		{
			GISWMSLayerProperty other = o as GISWMSLayerProperty;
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
		#endregion


		/// <summary>
		/// Defines the data needed for an implementation object constructor.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		public class GISWMSLayerPropertyCreateArgs : ICreateArgs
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
