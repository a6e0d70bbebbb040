using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Security.Permissions;
using System.ServiceModel;

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	#region Generated code ...
	/// <summary>
	/// This is the abstract base class for classes that represent
	/// the top level classes in the object model. Examples of derived
	/// classes may be Oil, Pump or SubseaWell.
	/// This class cannot be inherited outside this assembly.
	/// </summary>
	[Serializable]
	[Description("")]
	[ExcludeFromCodeCoverage]
	public abstract partial class ModelItem : OdtDictionaryBase, INotifyPropertyChanged, IValidation, IDomainObject, INuIdentifiable, IModelItem
	{
		#region Property change notification and validation

		private static readonly HashSet<string> s_propertyNames;

		static ModelItem()
		{
			s_propertyNames = new HashSet<string>();
			foreach (PropertyInfo property in typeof(ModelItem).GetProperties())
			{
				s_propertyNames.Add(property.Name);
			}
		}

		/// <summary>
		/// Raised when a property value changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Indicates whether this item can validate itself.
		/// </summary>
		public virtual bool CanValidateItself
		{
			get { return true; }
		}

		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event.
		/// </summary>
		/// <param name="propertyName">The name of the changed property.</param>
		protected virtual void NotifyPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Properties declared on the base item are not validated.
		/// </summary>
		protected virtual bool ShouldValidateProperty(string propertyName)
		{
			return !s_propertyNames.Contains(propertyName);
		}

		/// <summary>
		/// Used to determine if this item is relevant in the context of the validation service.
		/// </summary>
		public virtual bool IsValidationContextItem()
		{
			return false;
		}

		internal virtual string GetValidationPath()
		{
			return null;
		}

		/// <summary>
		/// Gets the model from the validation root object, if it provides one.
		/// </summary>
		protected static Model GetModelFromContext(object validationRootObject)
		{
			if (validationRootObject is IHasModelContext)
			{
				return ((IHasModelContext)validationRootObject).ParentModel;
			}
			return null;
		}

		/// <summary>
		/// Gets the fluid mode of the model in the validation context.
		/// </summary>
		public static FluidMode? GetFluidModeFromContext(object validationRootObject)
		{
			Model model = GetModelFromContext(validationRootObject);
			if (!(model != null))
			{
				return null;
			}
			return model.FluidType;
		}

		/// <summary>
		/// Gets the fluid associated with the fluid source for the model in the validation context.
		/// </summary>
		public static Fluid GetAssociatedFluidBasedOnModeFromContext(object validationRootObject, IFluidSource fluidSource)
		{
			Model model = GetModelFromContext(validationRootObject);
			FluidMode? fluidMode;
			if (!(model != null))
			{
				fluidMode = null;
			}
			else
			{
				fluidMode = model.FluidType;
			}
			if (!fluidMode.HasValue)
			{
				return null;
			}
			return fluidSource.GetAssociatedFluid(model);
		}

		#endregion

		#region "Internal" constructors / protected constructors

		/// <summary>
		/// Constructor of the facade: Do not use this constructor in client code.
		/// </summary>
		/// <param name="accessor">back door in order not to expose domainObjectImpl</param>
		/// <param name="domainObjectImpl">an impl that is already cached in the repository</param>
		[DebuggerHidden()]
		internal ModelItem(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) { }

		/// <summary>
		/// Constructor of the facade: Do not use this constructor.
		/// </summary>
		/// <param name="domainObjectImpl">an impl that is already cached in the repository</param>
		[DebuggerHidden()]
		internal ModelItem(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) { }

		#endregion

		#region "Private" members

		private IImplModelItem Impl
		{
			get { return (IImplModelItem) Implementation; }
		}

		IFacadeAccessor IDomainObject.FacadeAccessor
		{
			get { return FacadeAccessor; }
		}

		IDomainObjectImpl IDomainObject.Implementation
		{
			get { return Implementation; }
			set { Implementation = value; }
		}

		private ModelItem NullObject
		{
			get { return FacadeAccessor.Host.Admin.ToFacade<ModelItem>(null); }
		}
		#endregion

		#region Properties (Including computed data)
		
		/// <summary>
		/// Type of the interface that is responsible to implement behavior in the kernel. 
		/// </summary>
		public static Type InterfaceType
		{
			get { return typeof(IImplModelItem); }
		}
		
				
		/// <summary>
		/// Unique identifier for this entity.
		/// </summary>
		[UnitMeasurement("No_Unit")]
		[Description("Unique identifier for this entity.")]
		public int Id
		{
			get { return Impl.Id; }
			set
			{
				Util.WriteAccess(this);
				Impl.Id = value;
			}
		}
		
				
		/// <summary>
		/// Date the entity was created in the repository
		/// </summary>
		[UnitMeasurement("NA")]
		[Description("Date the entity was created in the repository")]
		public DateTime InsertDate
		{
			get { return Impl.InsertDate; }
			set
			{
				Util.WriteAccess(this);
				Impl.InsertDate = value;
			}
		}
		
				
		/// <summary>
		/// The name of the user responsible for the creation of this entity in the repository.
		/// </summary>
		[UnitMeasurement("NA")]
		[Description("The name of the user responsible for the creation of this entity in the repository.")]
		public string InsertUser
		{
			get { return Impl.InsertUser; }
			set
			{
				Util.WriteAccess(this);
				Impl.InsertUser = value;
			}
		}
		
				
		/// <summary>
		/// Date of the most-recent modification to the entity.
		/// </summary>
		[UnitMeasurement("NA")]
		[Description("Date of the most-recent modification to the entity.")]
		public DateTime UpdateDate
		{
			get { return Impl.UpdateDate; }
			set
			{
				Util.WriteAccess(this);
				Impl.UpdateDate = value;
			}
		}
		
				
		/// <summary>
		/// The name of the user responsible for the last modification to this entity.
		/// </summary>
		[UnitMeasurement("NA")]
		[Description("The name of the user responsible for the last modification to this entity.")]
		public string UpdateUser
		{
			get { return Impl.UpdateUser; }
			set
			{
				Util.WriteAccess(this);
				Impl.UpdateUser = value;
			}
		}
		
		#endregion
		
		#region Operators
		
		/// <summary>
		/// The not equal operator.
		/// Earlier, this operator was deprecated, and considered to have the same functionality as ==;
		/// Now, it is the exact opposite of ==.
		/// </summary>
		/// <param name="modelItem1">The first item to compare.</param>
		/// <param name="modelItem2">The second item to compare.</param>
		/// <returns>If the two inputs represent the same repository item.</returns>
		public static bool operator !=(ModelItem modelItem1, ModelItem modelItem2)
		{
			return !(modelItem1 == modelItem2);
		}
		
		/// <summary>
		/// The equals operator.
		/// </summary>
		/// <param name="modelItem1">The first item to compare.</param>
		/// <param name="modelItem2">The second item to compare.</param>
		/// <returns>If the two inputs represent the same repository item.</returns>
		public static bool operator ==(ModelItem modelItem1, ModelItem modelItem2)
		{
			return Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.OdtDomainObjectBase.OperatorEqualEqualHelper(modelItem1, modelItem2);
		}
		
		#endregion
	
		#region Internal members

		/// <summary>
		/// Method that is used to refresh the object to its persisted state.
		/// </summary>
		protected override void OnUncache()
		{
			base.OnUncache();
		}

		/// <summary>
		/// Immutable characteristics for this ODT type, 
		/// like <seealso cref="Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute"/>
		/// </summary>
		protected override void GetAttributeValue(IDictionary<string, Getter> dict)
		{
			dict.Add("Id", delegate(object me) { return (me as ModelItem).Id; });
			dict.Add("InsertUser", delegate(object me) { return (me as ModelItem).InsertUser; });
			dict.Add("InsertDate", delegate(object me) { return (me as ModelItem).InsertDate; });
			dict.Add("UpdateUser", delegate(object me) { return (me as ModelItem).UpdateUser; });
			dict.Add("UpdateDate", delegate(object me) { return (me as ModelItem).UpdateDate; });
		}
		
		/// <summary>
		/// Method for setting the attribute value by its name.  Defining this method for every domain object
		/// reduces the need for reflection.  This method is called only if it is defined using the
		/// GenericStorageFlag attribute on the domain object type.
		/// </summary>
		/// <param name="dict"></param>
		protected override void SetAttributeValue(IDictionary<string, Setter> dict)
		{
			dict["Id"] = delegate(object me, object value) { (me as ModelItem).Id = (int)value; };
			dict["InsertUser"] = delegate(object me, object value) { (me as ModelItem).InsertUser = (string)value; };
			dict["InsertDate"] = delegate(object me, object value) { (me as ModelItem).InsertDate = (System.DateTime)value; };
			dict["UpdateUser"] = delegate(object me, object value) { (me as ModelItem).UpdateUser = (string)value; };
			dict["UpdateDate"] = delegate(object me, object value) { (me as ModelItem).UpdateDate = (System.DateTime)value; };
		}
		#endregion

		#region Overrides from System.Object
		/// <summary>
		/// Derived from Object, we have defined our own equality semantic.  We need to override this to use our
		/// definition of equality and comparability for the hashcode.
		/// </summary>
		/// <param name="o"></param>
		/// <returns></returns>
		public override bool Equals(Object o)
		{
			ModelItem other = o as ModelItem;

			// if the cast to other fails, then clearly the object can't be modelItem
			if (o != null && other == null)
			{
				return false; // o is not a ModelItem
			}

			return this == other;
		}

		/// <summary>
		/// Derived from Object, we have defined our own equality semantic.  We need to define overriding 
		/// behavior for hashcodes.  We delegate to the DurableId class to create compare hashcodes.
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			return DurableId.GetHashCode();
		}
		#endregion
	}
	#endregion
}
