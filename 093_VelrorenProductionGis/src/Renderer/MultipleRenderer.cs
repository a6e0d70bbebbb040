/*
 * Keeps an ordered list of renderers as plain objects. The list starts empty rather than null, but
 * the setter accepts any replacement list, including null.
 */
using System.Collections.Generic;

namespace Velroren.Production.Gis.Renderer
{
    public class MultipleRenderer : IMultipleRenderer
    {
        private List<object> _renderers = new List<object>();

        #region IMultipleRenderer Members

        public List<object> Renderers
        {
            get
            {
                return _renderers;
            }
            set
            {
                _renderers = value;
            }
        }

        #endregion
    }
}
