namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using JetBrains.Annotations;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using DataObjectManagement = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    
    
    /// <summary>
    /// Represents a folder which references item views and sub-folders.
    /// </summary>
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public partial class FolderView : ModelItem, IFolderView
    {
        
        private IDomainObjectCollection<ItemView> m_Items;
        
        private IDomainObjectCollection<FolderView> m_SubFolders;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="FolderView" /> class.
        /// </summary>
        /// <param name="accessor">The facade accessor.</param>
        /// <param name="domainObjectImpl">The implementation of data object.</param>
        internal FolderView(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="FolderView" /> class.
        /// </summary>
        /// <param name="domainObjectImpl">The implementation of data object.</param>
        internal FolderView(IDomainObjectImpl domainObjectImpl) : this(null, domainObjectImpl)
        {
        }
        
        private IImplFolderView impl
        {
            get
            {
                return ((IImplFolderView)(base.Implementation));
            }
        }
        
        /// <summary>
        /// Gets the type of the interface which this class is wrapping.
        /// </summary>
        /// <returns>The type of the interface which this class is wrapping.</returns>
        public static new System.Type InterfaceType
        {
            get
            {
                return typeof(IImplFolderView);
            }
        }
        
        /// <summary>
        /// Gets or sets boolean attribute 'IsExpanded'.
        /// </summary>
        [Description("Is Expanded")]
        public bool IsExpanded
        {
            get
            {
                return impl.IsExpanded;
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                impl.IsExpanded = value;
            }
        }
        
        /// <summary>
        /// Gets or sets string attribute 'Name'.
        /// </summary>
        [Description("Name")]
        public string Name
        {
            get
            {
                return impl.Name;
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                impl.Name = value;
            }
        }
        
        /// <summary>
        /// Gets or sets 'NetworkView' reference.
        /// </summary>
        [Description("")]
        public NetworkView NetworkView
        {
            get
            {
                return FacadeAccessor.Host.Admin.ToFacade<NetworkView>(impl.NetworkView);
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                impl.NetworkView = ((IImplNetworkView)(FacadeAccessor.Host.Admin.ToImpl(value)));
            }
        }
        
        /// <summary>
        /// Gets the null object of this type.
        /// </summary>
        public virtual FolderView NullObject
        {
            get
            {
                return FacadeAccessor.Host.Admin.ToFacade<FolderView>(null);
            }
        }
        
        /// <summary>
        /// Gets or sets 'ParentFolder' reference.
        /// </summary>
        [Description("")]
        public FolderView ParentFolder
        {
            get
            {
                return FacadeAccessor.Host.Admin.ToFacade<FolderView>(impl.ParentFolder);
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                impl.ParentFolder = ((IImplFolderView)(FacadeAccessor.Host.Admin.ToImpl(value)));
                if (((object)(value) != null))
                {
                    value.m_SubFolders = null;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets real attribute 'X'.
        /// </summary>
        [Description("")]
        public double X
        {
            get
            {
                return impl.X;
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                impl.X = value;
            }
        }
        
        /// <summary>
        /// Gets or sets real attribute 'Y'.
        /// </summary>
        [Description("")]
        public double Y
        {
            get
            {
                return impl.Y;
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                impl.Y = value;
            }
        }
        
        /// <summary>
        /// Gets the attribute values.
        /// </summary>
        /// <param name="dict">The dict.</param>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add(StringResolver.Resolve("telia|[", 20190), ((me) => (me as FolderView).IsExpanded));
            dict.Add(StringResolver.Resolve("|加\x7fl", 52606), ((me) => (me as FolderView).Name));
            dict.Add(StringResolver.Resolve("\x7f䂛\x80", 46058), ((me) => (me as FolderView).X));
            dict.Add(StringResolver.Resolve("r苲u", 11963), ((me) => (me as FolderView).Y));
            dict.Add(StringResolver.Resolve("費", 4499), ((me) => (me as FolderView).NetworkView));
            dict.Add(StringResolver.Resolve("鈎鈍", 25033), ((me) => (me as FolderView).ParentFolder));
            dict.Add(StringResolver.Resolve("鎅鎄", 30441), ((me) => (me as FolderView).Items));
            if ((!(dict.ContainsKey(StringResolver.Resolve("魓鱒", 63954))) == true))
            {
                dict.Add(StringResolver.Resolve("魓鱒", 63954), ((me) => (me as FolderView).DurableId));
            }
            base.GetAttributeValue(dict);
        }
        
        /// <inheritdoc/>
        protected override void OnUncache()
        {
            base.OnUncache();
            m_SubFolders = null;
            m_Items = null;
        }
        
        /// <summary>
        /// Sets the attribute values.
        /// </summary>
        /// <param name="dict">The dict.</param>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict[StringResolver.Resolve("telia|[", 20190)] = ((me, value) => { (me as FolderView).IsExpanded = ((bool)(value)); });
            dict[StringResolver.Resolve("|加\x7fl", 52606)] = ((me, value) => { (me as FolderView).Name = ((string)(value)); });
            dict[StringResolver.Resolve("\x7f䂛\x80", 46058)] = ((me, value) => { (me as FolderView).X = ((double)(value)); });
            dict[StringResolver.Resolve("r苲u", 11963)] = ((me, value) => { (me as FolderView).Y = ((double)(value)); });
            dict[StringResolver.Resolve("費", 4499)] = ((me, value) => { (me as FolderView).NetworkView = ((NetworkView)(value)); });
            dict[StringResolver.Resolve("鈎鈍", 25033)] = ((me, value) => { (me as FolderView).ParentFolder = ((FolderView)(value)); });
            base.SetAttributeValue(dict);
        }
        
        /// <inheritdoc/>
        public override bool Equals(object o)
        {
            FolderView md = (o as FolderView);
            if (((o != null) 
                        && ((object)(md) == null)))
            {
                return false;
            }
            return (this == md);
        }
        
        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }
        
        /// <summary>
        /// Inequality operator
        /// </summary>
        /// <param name="folderView1">The first object.</param>
        /// <param name="folderView2">The second object.</param>
        public static bool operator !=(FolderView folderView1, FolderView folderView2)
        {
            return (!(folderView1 == folderView2));
        }
        
        /// <summary>
        /// Equality operator
        /// </summary>
        /// <param name="folderView1">The first object.</param>
        /// <param name="folderView2">The second object.</param>
        public static bool operator ==(FolderView folderView1, FolderView folderView2)
        {
            return OperatorEqualEqualHelper<FolderView>(folderView1, folderView2);
        }
        
        /// <summary>
        /// Gets the implementation collection of the 'Items' relationship.
        /// </summary>
        private IDomainObjectCollection<IImplItemView> GetItemsImpl()
        {
            return impl.Items;
        }
        
        /// <summary>
        /// Gets the implementation collection of the 'SubFolders' relationship.
        /// </summary>
        private IDomainObjectCollection<IImplFolderView> GetSubFoldersImpl()
        {
            return impl.SubFolders;
        }
        
        /// <summary>
        /// Class that contains all the necessary arguments to create an instance of class 'FolderView'.
        /// </summary>
        [ExcludeFromCodeCoverage()]
        public class FolderViewCreateArgs : ICreateArgs
        {
            
            private string m_Name;
            
            /// <summary>
            /// Gets or sets attribute name 'Name'
            /// </summary>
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
