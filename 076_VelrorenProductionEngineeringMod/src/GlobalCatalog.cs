using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Velroren.Production.Engineering.Model.Infrastructure.Data;

using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using DataObjectManagement = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
[Serializable]
[Description("")]
[ExcludeFromCodeCoverage]

public partial class GlobalCatalog : OdtDictionaryBase
, IDomainObject, INuIdentifiable, IGlobalCatalog
    {
        private IDomainObjectCollection<CatalogVersion> versions;

        #region construction operations

        /// <summary>
        /// Creates a new <see cref="GlobalCatalog"/> with the given context data.
        /// </summary>
        /// <param name="accessor"> Encapsulates the current domain object context data. </param>
        /// <param name="domainObjectImpl"> Encapsulates the implementation of the domian object. </param>
        internal GlobalCatalog(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Creates a new <see cref="GlobalCatalog"/> with the given domain object implementation.
        /// </summary>
        /// <param name="domainObjectImpl"> Encapsulates the implementation of the domian object. </param>
        internal GlobalCatalog(IDomainObjectImpl domainObjectImpl)
            : base(default(IFacadeAccessor), domainObjectImpl)
        {
        }
        #endregion

        #region properties

        #region Infrastructure

        IDomainObjectImpl IDomainObject.Implementation
        {
            get { return Implementation; }
            set { Implementation = value; }
        }

        IFacadeAccessor IDomainObject.FacadeAccessor
        {
            get { return FacadeAccessor; }
        }

        /// <summary>
        /// Gets the core data of the declared object.
        /// </summary> 
        private IImplGlobalCatalog ImplGlobalCatalog
        {
            get
            {
                return (IImplGlobalCatalog)Implementation;
            }
        }

        /// <summary>
        /// Gets the type of the declared interface.
        /// </summary>
        public static Type InterfaceType
        {
            get
            {
                return typeof(IImplGlobalCatalog);
            }
        }

        #endregion Infrastructure

        #region attributes

        [Description("")]
        public string CatalogType
        {
            get
            {
                return ImplGlobalCatalog.CatalogType;
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                ImplGlobalCatalog.CatalogType = value;
            }
        }

        [Description("")]
        public CatalogVersion DefaultVersion
        {
            get
            {
                return ((IDomainObject)this).FacadeAccessor.Host.Admin.ToFacade<CatalogVersion>(ImplGlobalCatalog.DefaultVersion);
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                ImplGlobalCatalog.DefaultVersion = (IImplCatalogVersion)(((IDomainObject)this).FacadeAccessor.Host.Admin.ToImpl(value));
            }
        }

        [Description("Unique identifier for this entity.")]
        [UnitMeasurement("No_Unit")]
        public int Id
        {
            get
            {
                return ImplGlobalCatalog.Id;
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                ImplGlobalCatalog.Id = value;
            }
        }

        [Description("Date the entity was created in the repository")]
        [UnitMeasurement("NA")]
        public DateTime InsertDate
        {
            get
            {
                return ImplGlobalCatalog.InsertDate;
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                ImplGlobalCatalog.InsertDate = value;
            }
        }

        [Description("The name of the user responsible for the creation of this entity in the repository.")]
        [UnitMeasurement("NA")]
        public string InsertUser
        {
            get
            {
                return ImplGlobalCatalog.InsertUser;
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                ImplGlobalCatalog.InsertUser = value;
            }
        }

        [Description("")]
        public string LastVersion
        {
            get
            {
                return ImplGlobalCatalog.LastVersion;
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                ImplGlobalCatalog.LastVersion = value;
            }
        }

        [Description("")]
        public string Name
        {
            get
            {
                return ImplGlobalCatalog.Name;
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                ImplGlobalCatalog.Name = value;
            }
        }

        /// <summary>
        /// Returns a null object for <see cref="GlobalCatalog"/>. This is object has the Id = 0.
        /// </summary>
        public virtual GlobalCatalog NullObject
        {
            get
            {
                return ((IDomainObject)this).FacadeAccessor.Host.Admin.ToFacade<GlobalCatalog>(default(IDomainObjectImpl));
            }
        }

        [Description("Date of the most-recent modification to the entity.")]
        [UnitMeasurement("NA")]
        public DateTime UpdateDate
        {
            get
            {
                return ImplGlobalCatalog.UpdateDate;
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                ImplGlobalCatalog.UpdateDate = value;
            }
        }

        [Description("The name of the user responsible for the last modification to this entity.")]
        [UnitMeasurement("NA")]
        public string UpdateUser
        {
            get
            {
                return ImplGlobalCatalog.UpdateUser;
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                ImplGlobalCatalog.UpdateUser = value;
            }
        }
        #endregion attributes

        #endregion properties

        #region operations
        #region private methods
        IDomainObjectCollection<IImplCatalogVersion> GetImplVersions()
        {
            return ImplGlobalCatalog.Versions;
        }
        /// <summary>
        ///  Gets the name-value pair for all attributes of the calling object.
        /// </summary>
        /// <param name="dict"> The list of name-value pairs.</param>
        protected override void GetAttributeValue(IDictionary<String, OdtDictionaryBase.Getter> dict)
        {
            dict.Add(StringResolver.mf5ztghr("", 1541), (me) => (me as GlobalCatalog).Id);
            dict.Add(StringResolver.mf5ztghr("ϣτϙϏϘϞϿϙϏϘ", 938), (me) => (me as GlobalCatalog).InsertUser);
            dict.Add(StringResolver.mf5ztghr("", 25802), (me) => (me as GlobalCatalog).InsertDate);
            dict.Add(StringResolver.mf5ztghr("", 37841), (me) => (me as GlobalCatalog).UpdateUser);
            dict.Add(StringResolver.mf5ztghr("", 62186), (me) => (me as GlobalCatalog).UpdateDate);
            dict.Add(StringResolver.mf5ztghr("", 52606), (me) => (me as GlobalCatalog).Name);
            dict.Add(StringResolver.mf5ztghr("", 64865), (me) => (me as GlobalCatalog).CatalogType);
            dict.Add(StringResolver.mf5ztghr("", 52526), (me) => (me as GlobalCatalog).LastVersion);
            dict.Add(StringResolver.mf5ztghr("", 63088), (me) => (me as GlobalCatalog).DefaultVersion);
            if (dict.ContainsKey(StringResolver.mf5ztghr("", 63954)) == false)
                dict.Add(StringResolver.mf5ztghr("", 63954), (me) => (me as GlobalCatalog).DurableId);

        }

        /// <summary>
        /// Invalidates this <see cref="IDomainObject">IDomainObject</see> such that its
        /// can reload from the repository if needed.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            this.versions = null;

        }
     

        /// <summary>
        /// Sets dictionary object Setter instances.
        /// </summary>
        /// <param name="dict"> The dictionary to set the values to.</param>
        protected override void SetAttributeValue(IDictionary<String, OdtDictionaryBase.Setter> dict)
        {
            dict[StringResolver.mf5ztghr("", 1541)] = (me, value) => (me as GlobalCatalog).Id = (int)value;
            dict[StringResolver.mf5ztghr("ϣτϙϏϘϞϿϙϏϘ", 938)] = (me, value) => (me as GlobalCatalog).InsertUser = (string)value;
            dict[StringResolver.mf5ztghr("", 25802)] = (me, value) => (me as GlobalCatalog).InsertDate = (DateTime)value;
            dict[StringResolver.mf5ztghr("", 37841)] = (me, value) => (me as GlobalCatalog).UpdateUser = (string)value;
            dict[StringResolver.mf5ztghr("", 62186)] = (me, value) => (me as GlobalCatalog).UpdateDate = (DateTime)value;
            dict[StringResolver.mf5ztghr("", 52606)] = (me, value) => (me as GlobalCatalog).Name = (string)value;
            dict[StringResolver.mf5ztghr("", 64865)] = (me, value) => (me as GlobalCatalog).CatalogType = (string)value;
            dict[StringResolver.mf5ztghr("", 52526)] = (me, value) => (me as GlobalCatalog).LastVersion = (string)value;
            dict[StringResolver.mf5ztghr("", 63088)] = (me, value) => (me as GlobalCatalog).DefaultVersion = (CatalogVersion)value;

        }

        #endregion private methods

        #region public methods

        /// <summary> 
        /// Indicates whether some other object is "equal to" this one.
        /// </summary>
        /// <returns>
        /// true if the specified object is equal to the OdtDictionaryBase else returns false.
        /// </returns>
        /// <param name="o">The object to map with this dictionary.</param>	
        public override bool Equals(object o)
        {
            GlobalCatalog toBeEquated = o as GlobalCatalog;

            if (o != null && (object)toBeEquated == null)
            {
                return false;
            }

            return this == toBeEquated;
        }

        /// <summary>
        /// Hash code is mapped to the durable id as this is the unique id 
        /// </summary>
        /// <returns>
        /// Returns the default hash code
        /// </returns>
        public override int GetHashCode()
        {
            return this.DurableId.GetHashCode();          
        }

        /// <summary>
        /// Inequality operator, the non-equal sign. The method is implemented to manage null object comparison.
        /// </summary>
        public static bool operator !=(GlobalCatalog globalCatalog1, GlobalCatalog globalCatalog2)
        {
            return !(globalCatalog1 == globalCatalog2);
        }

        /// <summary>
        /// Equeality equal sign. The method is implemented to manage null object comparison.
        /// </summary>
        /// <param name="globalCatalog1">First globalCatalog object.</param>
        /// <param name="globalCatalog2">Second globalCatalog object.</param>
        /// <returns label="returns">True if globalCatalog1 is equal to globalCatalog2 else returns faluse.</returns>
        public static bool operator ==(GlobalCatalog globalCatalog1, GlobalCatalog globalCatalog2)
        {

            return OperatorEqualEqualHelper<GlobalCatalog>(globalCatalog1, globalCatalog2);

        }

        #endregion public methods

        #endregion operations

        #region relationships

        #endregion relationships
        
        #region Types

 #region Create Type

        /// <summary>
        /// Provide argument data for GlobalCatalog creation.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class GlobalCatalogCreateArgs : ICreateArgs
        {
            /// <summary>
            /// name: The global catalogue name. 
            ///  Type: string
            /// </summary>
            public string name { get; set; }

        }

        #endregion Create Type

        #endregion Types
    }
}
