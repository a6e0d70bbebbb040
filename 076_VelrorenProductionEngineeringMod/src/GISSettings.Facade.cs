namespace Velroren.Production.Engineering.Model.StandardDomain
{
   using System;
   using System.Collections.Generic;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
   using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
   using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;


#region Class GISSettings

    [Serializable]
	[System.ComponentModel.Description("")]
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    
    public  class GISSettings
		: ModelItem, IGISSettings
	{

        /// <summary>
        /// Default value for GIS elevation float 'ElevationSourceType' is ONLINE(Esri).
        /// </summary>
        public const ElevationSourceType DefaultElevationSourceType = ElevationSourceType.Esri;

        /// <summary>
        /// To Create GIS elevation settings
        /// </summary>
        /// <param name="gisOptions"></param>
        public void CreateElevationSettings(IGeographicalOptionsService gisOptions)
        {
            GISElevationSettings = FacadeAccessor.Create<GISElevationSettings>(DataSource);
            GISElevationSettings.ElevationInterval = 91.44;
            GISElevationSettings.ElevationMaxPoints = 50;
        }

        #region public GISSettings(...)
        /// <summary>
        /// Constructs an instance of GISSettings object with the given domain object implementation.
        /// </summary>
        /// <param name="accessor">Container facade having scope of the domain object.</param>
        /// <param name="domainObjectImpl">Domain object implementation.</param>
        internal GISSettings(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        { }
        #endregion public GISSettings(...)

        #region internal GISSettings(...)
        /// <summary>
        /// Constructs an instance of GISSettings object with the given domain object implementation.
        /// </summary>
        /// <param name="domainObjectImpl"> Domain object implementation.</param>
        internal GISSettings(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        { }
        #endregion internal GISSettings(...)

		#region Properties

        private IImplGISSettings ImplGISSettings
        {
            get { return (IImplGISSettings)this.Implementation; }
        }

		#region public static InterfaceType

		/// <summary>
        /// The interface for the class.
        /// </summary>
        public static Type InterfaceType
		{
			get { return typeof (IImplGISSettings); }
		}

		#endregion // InterfaceType

		#region public BaseMap
			/// <summary>
			/// Selected base map
			/// </summary>
			[System.ComponentModel.Description("Selected base map")]
			public string BaseMap
			{
				get
				{
					return ImplGISSettings.BaseMap;
				}
				set
				{
					Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
					ImplGISSettings.BaseMap = value;
				}
			}
			#endregion // BaseMap

		#region public GISElevationSettings

		[System.ComponentModel.Description("")]
		public GISElevationSettings GISElevationSettings
		{
			get
			{
				return FacadeAccessor.Host.Admin.ToFacade<GISElevationSettings>(this.ImplGISSettings.GISElevationSettings);
			}
			set
			{
				Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				ImplGISSettings.GISElevationSettings = (IImplGISElevationSettings)FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}
		#endregion // GISElevationSettings
		#region public NullObject

		public virtual GISSettings NullObject
		{
			get
			{
				return FacadeAccessor.Host.Admin.ToFacade<GISSettings>(null);
			}
		}
		#endregion // NullObject

        #endregion // Properties

        #region Event Handlers
        #endregion // Event Handlers

        #region Common Operations
        #region Get/Set Attributes
        /// <summary>
        /// Populates the given dictionary with mapping from attribute names to getter methods (i.e. field value accessors).
        /// </summary>
        /// <param name="dict"> Dictionary attribute name and getter method.</param>
		protected override void GetAttributeValue(IDictionary<String, OdtDictionaryBase.Getter> dict)
		{
			dict.Add("BaseMap", delegate(object me)
			{
				return ((GISSettings)me).BaseMap;
			});

			dict.Add("GISElevationSettings", delegate(object me)
			{
				return ((GISSettings)me).GISElevationSettings;
			});

			if (!dict.ContainsKey("DurableId"))
			{
				dict.Add("DurableId", (object me) => ((GISSettings)me).DurableId);
			}

            base.GetAttributeValue(dict);
		}

		protected override void OnUncache()
		{
		    base.OnUncache();
		}
            
        /// <summary>
		/// Populates the given dictionary with mapping from attribute names to setter methods (i.e. field value mutators).
		/// </summary>
		/// <param name="dict"> Dictionary attribute name and getter method.</param>
		protected override void SetAttributeValue(IDictionary<String, OdtDictionaryBase.Setter> dict)
		{
			dict["BaseMap"] =  delegate(object me, object value)
			{
				((GISSettings)me).BaseMap = (string)value;
			}
			;
			dict["GISElevationSettings"] =  delegate(object me, object value)
			{
				((GISSettings)me).GISElevationSettings = (GISElevationSettings)value;
			}
			;

            base.SetAttributeValue(dict);
        }
        #endregion // Get/Set Attributes
        #endregion // Common Operations
        #region object equality
        /// <summary>
        /// Determines whether the specified System.Object is equal to the current StandardDomain.GISSettings.
        /// </summary>
        /// <param name="o">System.Object to compare with the current StandardDomain.GISSettings.</param>
        /// <returns>true if the specified System.Object is equal to the current StandardDomain.GISSettings; otherwise, false.</returns>
        public override bool Equals(object o)
        {
            GISSettings iGISSettings = o as GISSettings;
            if ((o != null) && (iGISSettings == null))
            {
                return false;
            }
            return this == iGISSettings;
        }

        /// <summary>
        /// Determines whether two StandardDomain.GISSettings objects have the same value.
        /// </summary>
        /// <param name="gISSettings1">A StandardDomain.GISSettings or null reference </param>
        /// <param name="gISSettings2">A StandardDomain.GISSettings or null reference </param>
        /// <returns>true if gISSettings1 and gISSettings2 both refer to the same StandardDomain.GISSettings object or if both are null; otherwise, false.</returns>
        public static bool operator ==(GISSettings gISSettings1, GISSettings gISSettings2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper(gISSettings1, gISSettings2);
        }

        /// <summary>
        /// Determines whether two StandardDomain.GISSettings objects have different values.
        /// </summary>
        /// <param name="gISSettings1">A StandardDomain.GISSettings or null reference </param>
        /// <param name="gISSettings2">A StandardDomain.GISSettings or null reference </param>
        /// <returns>true if the value of gISSettings1 is different from the value of gISSettings2; otherwise, false.</returns>
        public static bool operator !=(GISSettings gISSettings1, GISSettings gISSettings2)
        {
            return !(gISSettings1 == gISSettings2);
        }

        /// <summary>
        /// Returns the hash code for this StandardDomain.GISSettings.
        /// </summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode()
        {
            return (this.DurableId).GetHashCode();
        }
        #endregion // object equality
	
		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		public class GISSettingsCreateArgs
            : ICreateArgs
        {
		  private string m_Name;
		  public string Name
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
#endregion // Class GISSettings



}
