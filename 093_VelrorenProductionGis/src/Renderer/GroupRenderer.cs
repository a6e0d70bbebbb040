/*
 * Holds one parent renderer and one child renderer as untyped objects. Each is exposed through a
 * read-write property that does no checks, so either one may be null or any object type until a
 * caller assigns it.
 */
namespace Velroren.Production.Gis.Renderer
{
    /// <summary>
    /// Represents the grouping of two renderers, one parent and one child.
    /// </summary>
    public class GroupRenderer : IGroupRenderer
    {
        private object _parentRenderer;
        private object _childRenderer;

        #region IGroupRenderer Members

        public object ParentRenderer
        {
            get
            {
                return _parentRenderer;
            }
            set
            {
                _parentRenderer = value;
            }
        }

        public object ChildRenderer
        {
            get
            {
                return _childRenderer;
            }
            set
            {
                _childRenderer = value;
            }
        }

        #endregion
    }
}
