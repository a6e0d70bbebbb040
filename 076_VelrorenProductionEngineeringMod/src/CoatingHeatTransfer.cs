using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Util = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [SuppressMessage("ReSharper", "DoNotCallOverridableMethodsInConstructorRector")]
	[ExcludeFromCodeCoverage]	
	[Serializable]
	[Description("")]
	public partial class CoatingHeatTransfer : 
		ModelItem, 
		ICoatingHeatTransfer
		
	{

// standard property management
		#region IProperties

		#endregion
		#region Attributes
		/* Internal Implementation attributes */

		private IImplCoatingHeatTransfer pq39 => (IImplCoatingHeatTransfer)Implementation;
		#endregion

		/// <summary>
		/// Arguments used to create class instances
		/// </summary>
		#region CREATE ARGUMENTS
		[ExcludeFromCodeCoverage]
     
        public class CoatingHeatTransferCreateArgs: ICreateArgs
		{
			#region Public Members

	        private string m_Name;

	        public string name
	        {
		        get => m_Name;
		        set => m_Name = value;
	        }

	        #endregion
		}

		#endregion
		
		#region State Transition API

		#endregion	

		#region Class inheritance / interface implementation / constructor

        internal CoatingHeatTransfer(global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) { }

        internal CoatingHeatTransfer(global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.IFacadeAccessor accessor, global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) { }

        public static global::System.Type InterfaceType
        {
            get
            {
                return typeof(IImplCoatingHeatTransfer);
            }
        }

		#endregion
		#region METHODS
		#endregion

		#region CONSTRUCT AND DELETE
		#endregion

		#region ATTRIBUTE ACCESSORS
		/// <summary>
		/// null pattern instance for this type.
		/// </summary>
		#region DEFAULT INSTANCE

		public virtual CoatingHeatTransfer NullObject
		{
			get { return FacadeAccessor.Host.Admin.ToFacade<CoatingHeatTransfer>((global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl)null); }
		}

		#endregion	

		#region Description
		[global::System.ComponentModel.Description(@"Description")]

        		/// <summary>
		/// Description access.
		/// </summary>
		public string Description 
		{
			get { return pq39.Description; }
			set 
			{ 
				Util.WriteAccess(this);
				pq39.Description = value; 
			}
		}

		#endregion
		#region PipeHeatTransfer
		[global::System.ComponentModel.Description(@"")]

        /// <summary>
		/// PipeHeatTransfer access.
		/// </summary>
		public PipeHeatTransfer PipeHeatTransfer 
		{
			get { return FacadeAccessor.Host.Admin.ToFacade<PipeHeatTransfer>(pq39.PipeHeatTransfer); }
			set 
			{ 
				Util.WriteAccess(this);
				pq39.PipeHeatTransfer = (IImplPipeHeatTransfer)FacadeAccessor.Host.Admin.ToImpl(value); 
			}
		}

		#endregion
		#region ThermalConductivity
		[global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Thermal_Conductivity")]
		[global::System.ComponentModel.Description(@"Thermal conductivity")]

		[Validator(Required = true, GreaterThan = 0.0)]
        /// <summary>
		/// ThermalConductivity access.
		/// </summary>
		public double ThermalConductivity 
		{
			get { return pq39.ThermalConductivity; }
			set 
			{ 
				Util.WriteAccess(this);
				pq39.ThermalConductivity = value; 
			}
		}

		#endregion
		#region Thickness
		[global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Tube_Wall_Thickness")]
		[global::System.ComponentModel.Description(@"Thickness")]

		[Validator(Required = true, GreaterThan = 0.0)]
        /// <summary>
		/// Thickness access.
		/// </summary>
		public double Thickness 
		{
			get { return pq39.Thickness; }
			set 
			{ 
				Util.WriteAccess(this);
				pq39.Thickness = value; 
			}
		}

		#endregion

		/// <summary>
		/// operator != can be used for equality test between two
		/// facade access instances.
		/// </summary>
		public static bool operator !=(CoatingHeatTransfer coatingHeatTransfer1, CoatingHeatTransfer coatingHeatTransfer2)
		{
			return !(coatingHeatTransfer1 == coatingHeatTransfer2);
		}


		/// <summary>
		/// operator == can be used for equality test between
		/// two facade access instances. Note that the null pattern is handled correctly
		/// by operator==, even when a check against it is done.
		/// </summary>
		public static bool operator ==(CoatingHeatTransfer coatingHeatTransfer1, CoatingHeatTransfer coatingHeatTransfer2)
		{
            return OdtDomainObjectBase.OperatorEqualEqualHelper(coatingHeatTransfer1, coatingHeatTransfer2);
        }


		/// <summary>
		/// Populates the dictionary used when reading attributes and
        /// relationships by name.
		/// </summary>
		protected override void GetAttributeValue(IDictionary<string, Getter> dict)
		{
			/* management code */
			
			dict.Add("Description", me => (me as CoatingHeatTransfer).Description);
			
			dict.Add("ThermalConductivity", me => (me as CoatingHeatTransfer).ThermalConductivity);
			
			dict.Add("Thickness", me => (me as CoatingHeatTransfer).Thickness);
			
			dict.Add("PipeHeatTransfer", me => (me as CoatingHeatTransfer).PipeHeatTransfer);
			
			/* management code */
			if (!dict.ContainsKey(IdAttributeName))
                dict.Add(IdAttributeName, me => (me as CoatingHeatTransfer).DurableId);
            base.GetAttributeValue(dict);
		}

		/// <summary>
		/// Called whenever a cached facade instance is about
		/// to be released (ie. becoming a "proxy"). Release your event handlers here,
		/// and clear out static references.
		/// </summary>
		protected override void OnUncache()
		{
			base.OnUncache();
		}

		/// <summary>
		/// Called when objects are loaded from the server.
		/// Populates the dictionary used when setting attributes and
        /// relationships while deserializing - and when setting input arguments to verb
        /// methods.
		/// </summary>
		protected override void SetAttributeValue(IDictionary<string, Setter> dict)
		{
			/* management code */
			
			dict["Description"] = (me,value) => { (me as CoatingHeatTransfer).Description = (string) value; };
			
			dict["ThermalConductivity"] = (me,value) => { (me as CoatingHeatTransfer).ThermalConductivity = (double) value; };
			
			dict["Thickness"] = (me,value) => { (me as CoatingHeatTransfer).Thickness = (double) value; };
			
			dict["PipeHeatTransfer"] = (me,value) => { (me as CoatingHeatTransfer).PipeHeatTransfer = (PipeHeatTransfer) value; };
			
			
			/* management code */
			base.SetAttributeValue(dict);
		}

		#region SERIALIZATION		

		#endregion

		

		/// <summary>
		/// Does the actual equality test, overriding 
		/// the default method. If they are equal - the two instances are guaranteed
		/// to have the same hashcode as well as live in the same facade cache.
		/// </summary>
		public override bool Equals(object o)
		{			
			var otherInstance = o as CoatingHeatTransfer;
			if (o != null && otherInstance == null)
				return false;
			return this == otherInstance;
		}

		public override int GetHashCode()
		{
			return DurableId.GetHashCode();
		}
		#endregion		

		#region JOURNAL LOGGING
		#endregion		

	}
}


// eof "ResComVarScenario/Model/DomainComponents/CoatingHeatTransfer.cs"
