using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.ComponentModel;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
 
 
 namespace Velroren.Production.Engineering.Model.StandardDomain
{
  
 
     [Serializable]
     [Description("")]
     [ExcludeFromCodeCoverage]
    public abstract class MeasurementPoint : NamedItem, IOperationContext, IMeasurementPoint
    {
        #region IMeasurementPoint Members

        /// <summary>
        /// Gets the collection of objects that should be included in "Delete and Close" operations.
        /// </summary>
        public OperationContextInfo GetOperationContextInfo()
        {
            Model model = WorkspaceDataRoot.Current.Model;
            if (model != null)
            {
                OperationContextInfo info = new OperationContextInfo(from op in model.Operations.OfType<NodalAnalysisOperation>()
                                                                     where op.MeasurementPoint == this
                                                                     select op);

                return info;
            }

            return null;
        }

        public void DeleteOperationContextData(OperationContextInfo info)
        {
            if (info == null)
                return;

            IDomainObjectHost helper = NuSystem.GetService<IDomainObjectHost>();


            // delete OperationContext associated item

            // TaskExecutions
            foreach (var domainObject in info.TaskExecutions.ToList())
            {
                DataHelper.LockForWrite(domainObject);
                TaskExecutionAccessor.GetFacadeAccessor(helper).Delete(domainObject);
            }

            // operations
            foreach (var domainObject in info.Operations.ToList())
            {
                DataHelper.LockForWrite(domainObject);

                global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Delete<Operation>(domainObject);
            }

            // measurement points
            foreach (var domainObject in info.MeasurementPoints.ToList())
            {
                DataHelper.LockForWrite(domainObject);

                MeasurementPointAccessor.GetFacadeAccessor(helper).Delete(domainObject);
            }
        }

        /// <summary>
        /// Ties this measurement point with the specified equipment.
        /// Can only attach measurement points to the first port of the target equipment.
        /// By default, the measurement will be on the inlet side of the target equipment. 
        /// The user may change the side using the ConnectedToStartEquipment property.
        /// </summary>
        /// <param name="targetEquipment">The target equipment.</param>
        /// <returns>If operation succeeds it returns true, otherwise it returns false.</returns>
        public bool ConnectToEquipment(Equipment targetEquipment)
        {
            //we can only connect measurements points to the first port of the equipment
            int port = targetEquipment.Ports.First();

            //check if a connection already exists (note: we won't try to mess with existing connections)
            Connection connection = targetEquipment.GetConnections(port).FirstOrDefault();

            //if connection already exists and it has measurements, abandon the process
            if (connection != null && connection.Measurements.Any())
                return false;

            //if there's no connection, then create one
            Connection connection1 = connection ?? targetEquipment.Network.CreateConnection(targetEquipment, port);

            //decide which direction the measurement will be facing
            //if the equipment is connected to start pipe, measurement will face the inlet
            this.ConnectedToStartEquipment = connection1.StartEquipment.DurableId == targetEquipment.DurableId;

            //make connection
            this.ConnectionPoint = connection1;
            return true;
        }

        #endregion

        /// <summary>
        /// A label that displays well-name as a prefix
        /// only if the well-name is not already there.
        /// </summary>
        public string PrefixedName
        {
            get
            {
                if (Location is DownholeLocation && WellString != null)
                {
                    // try to "Guess" the well and start with the name of the well.
                    if (WellString.Borehole != null && WellString.Borehole.WellHead != null)
                    {
                        StringBuilder name = new StringBuilder();
                        name.Append(WellString.Borehole.WellHead.Name);

                        // append a separator only if the name doesn't start with the well name
                        if (Name == null)
                            return name.ToString();
                        else if (!Name.StartsWith(name.ToString()))
                        {
                            name.Append(" : ");
                            name.Append(Name);
                            return name.ToString();
                        }
                    }
                }
                return Name;
            }
        }

      

        internal MeasurementPoint(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl): base(accessor, domainObjectImpl)
        { }

 
        internal MeasurementPoint(IDomainObjectImpl domainObjectImpl): base(null, domainObjectImpl)
        { }
        private IImplMeasurementPoint TypedImplementation
        {
            get { return (IImplMeasurementPoint)Implementation; }
        }

		
 		/// <summary>
		/// Null object.
		/// </summary>
        private MeasurementPoint NullObject
		{
			get { return FacadeAccessor.Host.Admin.ToFacade<MeasurementPoint>(null); }
		}
 
        #region Properties

		

        /// <summary>
        /// The type of the Impl interface.
        /// </summary>
        public static Type InterfaceType
        {
            get { return typeof(IImplMeasurementPoint); }
        }

		/// <summary>
        /// Indicates that network measurement point is attached to StartEquipment of the associated ConnectionPoint
        /// </summary>
        [Description("Indicates that network measurement point is attached to StartEquipment of the associated ConnectionPoint")]
        public bool ConnectedToStartEquipment
        {
            get { return TypedImplementation.ConnectedToStartEquipment; }
            set 
            {
                Util.WriteAccess(this);
                // Should do this any more instead Util.SetIfDifferent
                TypedImplementation.ConnectedToStartEquipment = value;
            }
        }

        [Description("")]
        public Connection ConnectionPoint
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<Connection>(TypedImplementation.ConnectionPoint); }
            set 
            {
                Util.WriteAccess(this);
                // Should do this any more instead Util.SetIfDifferent
                TypedImplementation.ConnectionPoint = (IImplConnection)FacadeAccessor.Host.Admin.ToImpl(value);  
            }
        }

        [Description("")]
        public EquipmentLocation Location
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<EquipmentLocation>(TypedImplementation.Location); }
            set 
            {
                Util.WriteAccess(this);
                // Should do this any more instead Util.SetIfDifferent
                TypedImplementation.Location = (IImplEquipmentLocation)FacadeAccessor.Host.Admin.ToImpl(value);  
            }
        }

        [Description("")]
        public WellString WellString
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<WellString>(TypedImplementation.WellString); }
            set 
            {
                Util.WriteAccess(this);
                // Should do this any more instead Util.SetIfDifferent
                TypedImplementation.WellString = (IImplWellString)FacadeAccessor.Host.Admin.ToImpl(value);  
            }
        }

		
 		
        #endregion
  
      

      
      
  
 
      
		

 
       
	 
        /// <summary>
        /// Gets the list of attributes with you getter.
        /// </summary>
        /// <param name="dict">The dictionary of attribtues value.</param>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            // Add all attributes for this ODT object.
            dict.Add("ConnectedToStartEquipment", me => (me as MeasurementPoint).ConnectedToStartEquipment);
            dict.Add("WellString", me => (me as MeasurementPoint).WellString);
            dict.Add("ConnectionPoint", me => (me as MeasurementPoint).ConnectionPoint);
            dict.Add("Location", me => (me as MeasurementPoint).Location);
 
 
            base.GetAttributeValue(dict);
         }

        protected override void OnUncache()
        {
            base.OnUncache();
        }

		
		
        /// <summary>
        /// Gets the list of attributes with you setter.
        /// </summary>
        /// <param name="dict">The dictionary of attribtues value.</param>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // Add all attributes for this ODT object. 
            dict["ConnectedToStartEquipment"] = (me, value) => (me as MeasurementPoint).ConnectedToStartEquipment = (bool)value;
            dict["WellString"] = (me, value) => (me as MeasurementPoint).WellString = (WellString)value;
            dict["ConnectionPoint"] = (me, value) => (me as MeasurementPoint).ConnectionPoint = (Connection)value;
            dict["Location"] = (me, value) => (me as MeasurementPoint).Location = (EquipmentLocation)value;
 
            base.SetAttributeValue(dict);
        }

 
	      /// <summary>
        /// Return true if the object o is an instance of the object and back link to the same object.
        /// </summary>
        /// <param name="o"> The object to check the equality. </param>
        public override bool Equals(object o)
        {
            MeasurementPoint oDMObject = o as MeasurementPoint;
            if ((o != null) && (oDMObject == null))
            {
                return false;
            }
            return (this == oDMObject);
        }

        /// <summary>
        /// Returns the hashcode of the underlying object implementation.
        /// </summary>
        /// <returns> Durable Id Hashcode. </returns>
        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        } 

        #region Operators
        /// <summary>
        /// Return true if two objects are different, false otherwise. 
        /// </summary>
        /// <param name="measurementPoint1"> One of the objects to compare. </param>
        /// <param name="measurementPoint2"> The other object to compare. </param>
        public static bool operator !=( MeasurementPoint measurementPoint1, MeasurementPoint measurementPoint2 )
        {
             return (!(measurementPoint1 == measurementPoint2));
        }

        /// <summary>
        /// Return true if two objects are the same, false otherwise. 
        /// </summary>
        /// <param name="measurementPoint1"> One of the objects to compare. </param>
        /// <param name="measurementPoint2"> The other object to compare. </param>
        public static bool operator ==( MeasurementPoint measurementPoint1, MeasurementPoint measurementPoint2 )
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper<MeasurementPoint>(measurementPoint1, measurementPoint2);
        } 
        #endregion


    } // End of class
} // End of namespace
