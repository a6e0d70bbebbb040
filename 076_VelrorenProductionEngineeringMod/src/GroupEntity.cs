using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using System.Linq;
using DataObjectManagement = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    ///  Facade class to IImplGroupEntity.
    /// </summary>
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public partial class GroupEntity : OdtDictionaryBase, IDomainObject, INuIdentifiable, IGroupEntity
    {
        private IDomainObjectCollection<GroupItemId> m_GroupItemIds;

        #region event
        /// <summary>
        /// Occurs after a change to the 'GroupItems'-collection.
        /// </summary>
        public event EventHandler<GroupEntityItemsChangedEventArgs> GroupItemsChanged;
        #endregion event

        #region IGroupEntity-members
        /// <summary>
        /// Gets all GroupItems.
        /// </summary>
        public IEnumerable<NamedItem> Items
        {
            get
            {
                foreach (GroupItemId groupItemId in GroupItemIds)
                {
                    DurableId durableId = new DurableId(DataSource.Id, groupItemId.Value);
                    var instance = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Resolve<NamedItem>(durableId);

                    if (instance != null)
                        yield return instance;
                }
            }
        }

        /// <summary>
        /// Add a GroupItems.
        /// </summary>
        /// <param name="items">The collection of items to add to the group.</param>
        public void AddItems(IEnumerable<NamedItem> items)
        {
            var newItemIds = new List<GroupItemId>();
            using (INuTransaction tx = NuDataManager.NewTransaction())
            {
                tx.Lock(this);

                foreach (var item in items)
                {
                    var groupItemId = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<GroupItemId>(DataSource);
                    tx.Lock(groupItemId);

                    groupItemId.Value = item.DurableId.Instance;
                    groupItemId.GroupEntity = this;

                    newItemIds.Add(groupItemId);
                }
                tx.Commit();
            }
            OnItemsChanged(newItemIds, Enumerable.Empty<GroupItemId>());
        }

        private void OnItemsChanged(IEnumerable<GroupItemId> addedItems, IEnumerable<GroupItemId> removedItems)
        {
            if (GroupItemsChanged == null)
                return;

            GroupEntityItemsChangedEventArgs args = new GroupEntityItemsChangedEventArgs(addedItems, removedItems);
            GroupItemsChanged(this, args);
        }

        /// <summary>
        /// Remove a GroupItems.
        /// </summary>
        /// <param name="item">The item to be removed.</param>
        public void RemoveItem(NamedItem item)
        {
            if (!Items.Contains(item))
                return;

            GroupItemId itemId = GroupItemIds.FirstOrDefault(i => i.Value == item.DurableId.Instance);
            if (itemId == null)
                return;

            RemoveItemId(itemId);
            OnItemsChanged(Enumerable.Empty<GroupItemId>(), new[] { itemId });
        }

        private void RemoveItemId(GroupItemId id)
        {
            using (INuTransaction tx = NuDataManager.NewTransaction())
            {
                tx.Lock(this);
                tx.Lock(id);

                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Delete<GroupItemId>(id);

                tx.Commit();
            }
        }
        #endregion IGroupEntity-members

        #region constructors
        /// <summary>
        /// Constructor for GroupEntity.
        /// </summary>
        /// <param name="domainObjectImpl"></param>
        internal GroupEntity(IDomainObjectImpl domainObjectImpl): base (null, domainObjectImpl) { }

        /// <summary>
        /// Constructor for GroupEntity.
        /// </summary>
        /// <param name="accessor"></param>
        /// <param name="domainObjectImpl"></param>
        internal GroupEntity(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl) { }
        #endregion constructors

        #region IDomainObject-members

        IImplGroupEntity Impl
        {
            get { return (IImplGroupEntity)Implementation; }
        }

        IFacadeAccessor IDomainObject.FacadeAccessor
        {
            get { return this.FacadeAccessor; }
        }

        IDomainObjectImpl IDomainObject.Implementation
        {
            get { return this.Implementation; }
            set { Implementation = value; }
        }
        #endregion IDomainObject-members

        #region public-methods

        /// <summary>
        /// Return the Impl interface type that this class implements.
        /// </summary>
        public static System.Type InterfaceType
        {
            get { return typeof(IImplGroupEntity); }
        }
        #endregion public-methods

        #region create-args

        /// <summary>
        /// Create-Args for creation of a 'GroupEntity'.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class GroupEntityCreateArgs : ICreateArgs
        {
            //Member variable declarations.
            private string m_Name;

            //Properties for the CreateArgs.
            public string name
            {
                get { return m_Name; }
                set
                { 
                    m_Name = value;
                }
            }
        }
        #endregion create-args

        #region GroupEntity-members

        /// <summary>
        /// Gets or sets the 'ConstraintType'.
        /// </summary>
        [Description("")]
        public OptimizerConstraintTypes ConstraintType
        {
            get { return Impl.ConstraintType; }
            set { DataObjectManagement.Util.WriteAccess(this); Impl.ConstraintType = value; }
        }

        /// <summary>
        ///  Get the 'Id' of this instance.
        /// </summary>
        [UnitMeasurementAttribute("No_Unit")]
        [Description("Unique identifier for this entity.")]
        public int Id
        {
            get { return Impl.Id; }
            set { DataObjectManagement.Util.WriteAccess(this); Impl.Id = value; }
        }

        /// <summary>
        ///  Get the 'InsertDate' of this instance.
        /// </summary>
        [UnitMeasurementAttribute("NA")]
        [Description("Date the entity was created in the repository")]
        public DateTime InsertDate
        {
            get { return Impl.InsertDate; }
            set { DataObjectManagement.Util.WriteAccess(this); Impl.InsertDate = value; }
        }
        
        /// <summary>
        ///  Get the 'InsertUser' of this instance.
        /// </summary>
        [UnitMeasurementAttribute("NA")]
        [Description("The name of the user responsible for the creation of this entity in the repository.")]
        public String InsertUser
        {
            get { return Impl.InsertUser; }
            set { DataObjectManagement.Util.WriteAccess(this); Impl.InsertUser = value; }
        }
        
        /// <summary>
        ///  Get the 'Name' of this instance.
        /// </summary>
        [Description("Name")]
        public String Name
        {
            get { return Impl.Name; }
            set { DataObjectManagement.Util.WriteAccess(this); Impl.Name = value; }
        }

        /// <summary>
        /// Return a singleton instance of 'NullObject'.
        /// </summary>
        public virtual GroupEntity NullObject
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<GroupEntity>(null); }
        }
        
        /// <summary>
        ///  Gets/Sets the 'Operation'.
        /// </summary>
        [Description("")]
        public WellOptimizerOperation Operation
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<WellOptimizerOperation >(Impl.Operation); }
            set { DataObjectManagement.Util.WriteAccess(this); Impl.Operation = (IImplWellOptimizerOperation)FacadeAccessor.Host.Admin.ToImpl(value); }
        }
        
        /// <summary>
        ///  Get the 'UpdateDate' of this instance.
        /// </summary>
        [UnitMeasurementAttribute("NA")]
        [Description("Date of the most-recent modification to the entity.")]
        public DateTime UpdateDate
        {
            get { return Impl.UpdateDate; }
            set { DataObjectManagement.Util.WriteAccess(this); Impl.UpdateDate = value; }
        }
        
        /// <summary>
        ///  Get the 'UpdateUser' of this instance.
        /// </summary>
        [UnitMeasurementAttribute("NA")]
        [Description("The name of the user responsible for the last modification to this entity.")]
        public String UpdateUser
        {
            get { return Impl.UpdateUser; }
            set { DataObjectManagement.Util.WriteAccess(this); Impl.UpdateUser = value; }
        }
        #endregion GroupEntity-members
        #region odt-dictionary-base-Impl

        /// <summary>
        /// This class implements the only abstract member, GetAttributeValue, inherited from
        /// its Facade class,  OdtDictionaryBase.
        /// GetAttributeValue populates a dictionary by metadata key. The dictionary is optimized
        /// performance rather than ease-of-use, by having the keys be encoded 
        /// strings instead of human-readable values.
        /// Additional keys may be added.
        /// This is an optimization to avoid extraneous translation between the 
        /// several layers of the system.
        /// Here, however, it simply [un]marshals the automatically defined
        /// properties of the class.
        /// </summary>
        /// <param name="dict">The input dictionary to be populated.</param>
        protected override void GetAttributeValue(IDictionary<string, Getter> dict)
        {
            dict.Add(RadixIDs.ID_1541, me => (me as GroupEntity).Id);
            dict.Add(JetBrains.Annotations.StringResolver.mf5ztghr("ϣτϙϏϘϞϿϙϏϘ", 938), me => (me as GroupEntity).InsertUser);
            dict.Add(RadixIDs.ID_25802, me => (me as GroupEntity).InsertDate);
            dict.Add(RadixIDs.ID_37841, me => (me as GroupEntity).UpdateUser);
            dict.Add(RadixIDs.ID_62186, me => (me as GroupEntity).UpdateDate);
            dict.Add(RadixIDs.ID_52606, me => (me as GroupEntity).Name);
            dict.Add(RadixIDs.ID_18390, me => (me as GroupEntity).ConstraintType);
            dict.Add(RadixIDs.ID_40097, me => (me as GroupEntity).Operation);
            dict.Add(RadixIDs.ID_10621, me => (me as GroupEntity).GroupItemIds);
            if (!dict.ContainsKey(RadixIDs.ID_63954))
                dict.Add(RadixIDs.ID_63954, me => ((OdtDomainObjectBase)(me as GroupEntity)).DurableId);
        }

        /// <summary>
        /// Clear cached collectio members.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            m_GroupItemIds = null;
        }

        /// <summary>
        /// This class implements the only abstract member, SetAttributeValue, inherited from
        /// its Facade class, OdtDictionaryBase.
        /// SetAttributeValue rpopulates a dictionary by metadata key. The dictionary is optimized
        /// performance rather than ease-of-use, by having the keys be encoded 
        /// strings instead of human-readable values.
        /// This is an optimization to avoid extraneous translation between the 
        /// several layers of the system.
        /// Here, however, it simply [un]marshals the automatically defined
        /// properties of the class.
        /// </summary>
        /// <param name="dict">The input/output dictionary to be populated.</param>
        protected override void SetAttributeValue(IDictionary<string, Setter> dict)
        {
            dict[RadixIDs.ID_1541] = (me, value) => { (me as GroupEntity).Id = (int)value; };
            dict[JetBrains.Annotations.StringResolver.mf5ztghr("ϣτϙϏϘϞϿϙϏϘ", 938)] = (me, value) => { (me as GroupEntity).InsertUser = (String)value; };
            dict[RadixIDs.ID_25802] = (me, value) => { (me as GroupEntity).InsertDate = (DateTime)value; };
            dict[RadixIDs.ID_37841] = (me, value) => { (me as GroupEntity).UpdateUser = (String)value; };
            dict[RadixIDs.ID_62186] = (me, value) => { (me as GroupEntity).UpdateDate = (DateTime)value; };
            dict[RadixIDs.ID_52606] = (me, value) => { (me as GroupEntity).Name = (String)value; };
            dict[RadixIDs.ID_18390] = (me, value) => { (me as GroupEntity).ConstraintType = (OptimizerConstraintTypes)value; };
            dict[RadixIDs.ID_40097] = (me, value) => { (me as GroupEntity).Operation = (WellOptimizerOperation)value; };
        }
        #endregion odt-dictionary-base-Impl

        #region overrides

        /// <summary>
        /// Equality check to another obect instance.
        /// </summary>
        /// <param name="o">A GroupEntity object to compare to.</param>
        /// <returns>
        /// True, if the supplied instance is equivalent to this one.
        ///</returns>
        public override bool Equals(object o)
        {
            GroupEntity compareTo = o as GroupEntity;
            if (o != null && compareTo == null)
            {
                return false;
            }
            else
            {
                return (this == compareTo);
            }
        }

        /// <summary>
        /// Gets the hash code for this instance of the object.
        ///</summary>
        /// <returns>
        /// A hash code.
        ///</returns>
        public override int GetHashCode()
        {
            return this.DurableId.GetHashCode();
        }

        /// <summary>
        ///  Operator != test for equality to another GroupEntity object.
        ///</summary>
        public static bool operator !=(GroupEntity groupEntity1, GroupEntity groupEntity2)
        {
            return !(groupEntity1 == groupEntity2);
        }

        /// <summary>
        ///  Operator == test for equality to another GroupEntity object.
        ///</summary>
        public static bool operator ==(GroupEntity groupEntity1, GroupEntity groupEntity2)
        {
            return OperatorEqualEqualHelper<GroupEntity>(groupEntity1, groupEntity2);
        }

        #endregion overrides

        #region relationship-accessors

        #region GroupItemIds
        IDomainObjectCollection<IImplGroupItemId> GroupItemIdsPrivWss() { return Impl.GroupItemIds; }
       
        #endregion GroupItemIds

        #endregion relationship-accessors

    }
}
