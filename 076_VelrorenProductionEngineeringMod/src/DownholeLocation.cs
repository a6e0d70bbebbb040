namespace Velroren.Production.Engineering.Model.StandardDomain {
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    
    #region DownholeLocation
    
    /// <summary>
    /// No description is available.
    /// </summary>
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public class DownholeLocation : EquipmentLocation, IDownholeLocation {

        #region Constructor

        internal DownholeLocation(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) {}

        internal DownholeLocation(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) {}

        #endregion

        #region Properties :

        IImplDownholeLocation downholeLocation {
                    get { return (IImplDownholeLocation) Implementation; }
                }
        
        /// <summary>
        /// Get UOW-independent access the specified DBS Type. May only be used for DBS Types
        /// that do not refer to other DBS Types except for Domain Objects responding
        /// to <see cref="IStatic"/>.
        /// </summary>
        public static Type InterfaceType
                {
                    get { return typeof(IImplDownholeLocation); }
                }
                
        /// <summary>
        /// Sets the Bottom_Measured_Depth.
        /// </summary>
        /// <value>The Double.</value>
        [Description("Bottom measured depth")]
        [UnitMeasurement("Measured_Depth")]
        [Validator(Required=false,GreaterThanOrEqualTo=0)]
        public double BottomMeasuredDepth {
            get { 
                    return downholeLocation.BottomMeasuredDepth;
                }
            set
                {
                    
                    Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                    downholeLocation.BottomMeasuredDepth = value;
                }
        
        }
        
        /// <summary>
        /// Null object for DownholeLocation.
        /// </summary>
        public virtual DownholeLocation NullObject
            {
                get { return FacadeAccessor.Host.Admin.ToFacade<DownholeLocation>(null); }
            }
        
        /// <summary>
        /// Sets the Top_Measured_Depth.
        /// </summary>
        /// <value>The Double.</value>
        [Description("Top measured depth for distributed, Middle measured depth for single point")]
        [UnitMeasurement("Measured_Depth")]
        [Validator(Required=true,GreaterThanOrEqualTo=0)]
        public double TopMeasuredDepth {
            get { 
                    return downholeLocation.TopMeasuredDepth;
                }
            set
                {
                    
                    Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                    downholeLocation.TopMeasuredDepth = value;
                }
        
        }

        #endregion

        #region Property Value Processing

        /// <summary>
        /// Get the getters (common to all instances).
        /// </summary>
        /// <param name="dict">Dictionary to initialized.</param>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict) {
                dict.Add("Top_Measured_Depth", delegate(object me) { return (me as DownholeLocation).TopMeasuredDepth; });
                dict.Add("Bottom_Measured_Depth", delegate(object me) { return (me as DownholeLocation).BottomMeasuredDepth; });
                if (!dict.ContainsKey("Durable_Id")) {
                        dict.Add("Durable_Id", delegate(object me) { return (me as DownholeLocation).DurableId; });
                    }
                
                base.GetAttributeValue(dict);
            }

        /// <summary>
        /// React internally to a pending uncache.
        /// </summary>
        protected override void OnUncache() {
                base.OnUncache();
            }

        /// <summary>
        /// Get the setters (common to all instances).
        /// </summary>
        /// <param name="dict">Dictionary to initialize.</param>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict) {
                dict["Top_Measured_Depth"] = delegate(object me, object value) { (me as DownholeLocation).TopMeasuredDepth = (double) value; };
                dict["Bottom_Measured_Depth"] = delegate(object me, object value) { (me as DownholeLocation).BottomMeasuredDepth = (double) value; };
                base.SetAttributeValue(dict);
            }

        #endregion

        #region Comparator

        /// <summary>
        /// Implement equality comparison.
        /// </summary>
        /// <param name="o">Reference to check equality.</param>
        /// <returns>"Y" return true</returns>
        public override bool Equals(object o) {
                DownholeLocation other = o as DownholeLocation;
                if (o != null && (object) other == null) {
                        return false;
                    }
                
                return this == other;
            }

        /// <summary>
        /// Do not need View Layer support on ODT(OIF).
        /// </summary>
        /// <returns>Durable_Id and it's HashCode.</returns>
        public override int GetHashCode() {
                return this.DurableId.GetHashCode();
            }

        /// <summary>
        /// For operator !=, alias from operator==, return a opposite value.
        /// </summary>
        /// <param name="downholeLocation1">First DownholeLocation to compare.</param>
        /// <param name="downholeLocation2">Second DownholeLocation to compare.</param>
        /// <returns>"Y" return true</returns>
        public static bool operator !=(DownholeLocation downholeLocation1, DownholeLocation downholeLocation2) {
                return !(downholeLocation1 == downholeLocation2);
            }

        /// <summary>
        /// For operator ==, if both are null or the Durable_Id are equal, two object are equal.
        /// </summary>
        /// <param name="downholeLocation1">First DownholeLocation to compare.</param>
        /// <param name="downholeLocation2">Second DownholeLocation to compare.</param>
        /// <returns>"Y" return true</returns>
        public static bool operator ==(DownholeLocation downholeLocation1, DownholeLocation downholeLocation2) {
                return OperatorEqualEqualHelper<DownholeLocation>(downholeLocation1, downholeLocation2);
            }

        #endregion

        #region extra Parameter Class for facade ".Create"

        /// <summary>
        /// No description is available.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class DownholeLocationCreateArgs: ICreateArgs {
                private String m_Name;
                public string name { get { return m_Name; } set { m_Name = value; }}
            }

        #endregion
    }
    
    #endregion
    #region IEngineKeywords

    /// <summary>
    /// A collection of engine keywords.
    /// </summary>
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public partial class EngineKeywords : Equipment, IEngineKeywords {
        #region Virtual methods
        public override void Initialize(bool isCreate, bool isClone)
        {
            base.Initialize(isCreate, isClone);

            if (isCreate && !isClone)
            {
                Keywords = string.Empty;
            } 
        }

        public override bool IsValidationContextItem()
        {
            return IsActive;
        }

        internal override string GetValidationPath()
        {
            return CoreResourceStrings.Validation_EngineKeywords + (string.IsNullOrEmpty(Name) ? "" : CoreResourceStrings.Validation_Colon + Name);
        }

        #endregion Virtual methods
        public override bool HasDirection
            {
                get { return false; }
            }
        
        /// <param name="baseWriter">The writer.</param>
        /// <returns>The defined keyword Writer object.</returns>
        public override Simulation.Operation.Writers.EquipmentWriters.IEquipmentProfileLineGenerator GetKeywordWriter(Simulation.Operation.Writers.IBaseEquipmentWriter baseWriter) {
           return new Simulation.Operation.Writers.EquipmentWriters.EngineKeywordsEquipmentWriter(this, baseWriter);
        }

        #region Constructor

        internal EngineKeywords(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) {}

        internal EngineKeywords(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) {}

        #endregion

        #region Properties :

        IImplEngineKeywords engineKeywords {
                    get { return (IImplEngineKeywords) Implementation; }
                }
        
        /// <summary>
        /// Get UOW-independent access the specified DBS Type. May only be used for DBS Types
        /// that do not refer to other DBS Types except for Domain Objects responding
        /// to <see cref="IStatic"/>.
        /// </summary>
        public static Type InterfaceType
                {
                    get { return typeof(IImplEngineKeywords); }
                }

        /// <summary>
        /// No description is availablefor Keywords
        /// </summary>
        /// <value>The String.</value>
        [Description("")]
        public String Keywords {
            get { 
                    return engineKeywords.Keywords;
                }
            set
                {
                    
                    Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                    engineKeywords.Keywords = value;
                }
        
        }
        
        /// <summary>
        /// Null object for EngineKeywords.
        /// </summary>
        public virtual EngineKeywords NullObject
            {
                get { return FacadeAccessor.Host.Admin.ToFacade<EngineKeywords>(null); }
            }

        #endregion

        #region Property Value Processing

        /// <summary>
        /// Get the getters (common to all instances).
        /// </summary>
        /// <param name="dict">Dictionary to initialized.</param>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict) {
                dict.Add("Keywords", delegate(object me) { return (me as EngineKeywords).Keywords; });
                if (!dict.ContainsKey("Durable_Id")) {
                        dict.Add("Durable_Id", delegate(object me) { return (me as EngineKeywords).DurableId; });
                    }
                
                base.GetAttributeValue(dict);
            }

        /// <summary>
        /// React internally to a pending uncache.
        /// </summary>
        protected override void OnUncache() {
                base.OnUncache();
            }

        /// <summary>
        /// Get the setters (common to all instances).
        /// </summary>
        /// <param name="dict">Dictionary to initialize.</param>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict) {
                dict["Keywords"] = delegate(object me, object value) { (me as EngineKeywords).Keywords = (String) value; };
                base.SetAttributeValue(dict);
            }

        #endregion

        #region Comparator

        /// <summary>
        /// Implement equality comparison.
        /// </summary>
        /// <param name="o">Reference to check equality.</param>
        /// <returns>"Y" return true</returns>
        public override bool Equals(object o) {
                EngineKeywords other = o as EngineKeywords;
                if (o != null && (object) other == null) {
                        return false;
                    }
                
                return this == other;
            }

        /// <summary>
        /// Do not need View Layer support on ODT(OIF).
        /// </summary>
        /// <returns>Durable_Id and it's HashCode.</returns>
        public override int GetHashCode() {
                return this.DurableId.GetHashCode();
            }

        /// <summary>
        /// For operator !=, alias from operator==, return a opposite value.
        /// </summary>
        /// <param name="engineKeywords1">First EngineKeywords to compare.</param>
        /// <param name="engineKeywords2">Second EngineKeywords to compare.</param>
        /// <returns>"Y" return true</returns>
        public static bool operator !=(EngineKeywords engineKeywords1, EngineKeywords engineKeywords2) {
                return !(engineKeywords1 == engineKeywords2);
            }

        /// <summary>
        /// For operator ==, if both are null or the Durable_Id are equal, two object are equal.
        /// </summary>
        /// <param name="engineKeywords1">First EngineKeywords to compare.</param>
        /// <param name="engineKeywords2">Second EngineKeywords to compare.</param>
        /// <returns>"Y" return true</returns>
        public static bool operator ==(EngineKeywords engineKeywords1, EngineKeywords engineKeywords2) {
                return OperatorEqualEqualHelper<EngineKeywords>(engineKeywords1, engineKeywords2);
            }

        #endregion

        #region extra Parameter Class for facade ".Create"

        /// <summary>
        /// No description is available.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class EngineKeywordsCreateArgs: ICreateArgs {
                private String m_Name;
                public string name { get { return m_Name; } set { m_Name = value; }}
            }

        #endregion
    }
    
    #endregion


}
