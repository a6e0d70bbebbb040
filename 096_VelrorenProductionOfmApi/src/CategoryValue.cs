/*
 * Models one value of a category as a named workspace item that refers to its parent category by
 * name, carries a colour and can act as the source of an Entity. Its unique name joins the
 * category's permanent name and its own name with an arrow, and Category's name indexer looks
 * values up by that key. The Entity and the path are built lazily and cached in fields, so they
 * reflect the state at first use.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.Api.Internals;

namespace Velroren.Production.Ofm.Api
{
    [WorkspaceItem(WorkspaceItemType.CategoryValue)]
    [DataContract]
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Disposable Singleton")]
    public sealed class CategoryValue : NamedWorkspaceItem, IEntitySource
    {
        private RgbaColor _rgbaColor;
        private string _path;

        [DataMember]
        internal WorkspaceItemNameReference<Category> categoryReference;

        private Entity _entity;

        internal CategoryValue()
        { }

        /// <summary>
        /// Copies the id, name, index, category reference and colour from an existing value but
        /// takes the given entity. The cached path is not copied and is rebuilt on first read.
        /// </summary>
        internal CategoryValue(CategoryValue categoryValue, Entity entity)
            : base(categoryValue.Id, categoryValue.Name, categoryValue.internalIndex)
        {
            categoryReference = categoryValue.categoryReference;
            _rgbaColor = categoryValue.RgbaColor;
            _entity = entity;
        }

        internal CategoryValue(WorkspaceItemId id, string name, uint internalIndex)
                : base(id, name, internalIndex)
        {
        }

        public Category Category
        {
            get { return categoryReference.Reference; }
        }

        public override WorkspaceItem Parent
        {
            get { return Category; }
        }

        Entity IObjectSource<Entity>.GetSourcedObject()
        {
            // A missing or filtered entity is replaced by a new one with a fresh Entity id in the
            // same workspace, so callers may get a different instance after filtering.
            if (_entity == null || _entity.IsFiltered)
            {
                var id = WorkspaceItemId.New(Id.WorkspaceId, WorkspaceItemType.Entity);
                _entity = new Entity(id, Name, this);
            }
            return _entity;
        }
        
        internal string CategoryName
        {
            get { return categoryReference.PermanentName; }
        }

        internal override string UniqueName
        {
            get { return MakeUniqueName(CategoryName, Name); }
        }

        internal static string MakeUniqueName(string categoryName, string valueName)
        {
            return $"{categoryName}→{valueName}";
        }

        [DataMember(Order = 0)]
        public RgbaColor RgbaColor
        {
            get
            {
                return _rgbaColor;
            }
            internal set
            {
                _rgbaColor = value;
            }
        }

        public override string Path
        {
            get
            {
                // If the category path is "\Zones\" and base.Path is "\High", the result is
                // "\Zones\High". A missing category yields base.Path alone, and the first result
                // is kept for later reads.
                var categoryPath = Category == null ? string.Empty : Category.Path.TrimEnd('\\');
                return _path ?? (_path = $"{categoryPath}{base.Path}");
            }
        }
    }
}
