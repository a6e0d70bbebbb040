using System;
using System.Collections.Generic;

namespace Velroren.Production.Gis.Renderer
{
    /// <summary>
    /// This class encapsulates different renderers which are used in different 
    /// ranges of shape counts. This is used as a callback object to the 
    /// CreateSymbolRenderer callback.
    /// </summary>
    /// <remarks>Version 1.3.3</remarks>
    public class ExtentCountDependentRenderer : IExtentCountDependentRenderer
    {
        private object _defaultRenderer;
        private object _custom;
        /// <summary>
        /// Each pair is an inclusive (min, max) count range, and the same pair is the key into
        /// RangeRenderers.
        /// </summary>
        private List<KeyValuePair<int, int>> _ranges = new List<KeyValuePair<int, int>>();
        private Dictionary<KeyValuePair<int, int>, object> _rangeRenderers = new Dictionary<KeyValuePair<int, int>, object>();

        /// <summary>
        /// Creates a new instance of this class
        /// </summary>
        /// <remarks>Version 1.3.3</remarks>
        public ExtentCountDependentRenderer()
        {
        }


        /// <summary>
        /// Gets or sets the ranges.
        /// </summary>
        /// <value>The ranges.</value>
        /// <remarks>Version 1.3.3</remarks>
        public List<KeyValuePair<int, int>> Ranges
        {
            get { return _ranges; }
            set { _ranges = value; }
        }
        /// <summary>
        /// Gets or sets the range renderers.
        /// </summary>
        /// <value>The range renderers.</value>
        /// <remarks>Version 1.3.3</remarks>
        public Dictionary<KeyValuePair<int, int>, object> RangeRenderers
        {
            get { return _rangeRenderers; }
            set { _rangeRenderers = value; }
        }
        /// <summary>
        /// Gets or sets the default renderer, which is used when no custom
        /// renderer is attached to the map.
        /// </summary>
        /// <value>The default renderer.</value>
        /// <remarks>Version 1.3.3</remarks>
        public object DefaultRenderer
        {
            get { return _defaultRenderer; }
            set { _defaultRenderer = value; }
        }
        #region IRenderer Members

        /// <summary>
        /// Gets or sets the custom.
        /// </summary>
        /// <value>The custom.</value>
        /// <remarks>Version 1.3.3</remarks>
        public object Custom
        {
            get { return _custom; }
            set { _custom = value; }
        }

        #endregion

        /// <summary>
        /// Determine the range in which the count fit into
        /// </summary>
        /// <returns>Corresponding range</returns>
        /// <remarks>Version 1.3.3</remarks>
        public int GetRange( int count)
        {
            // Returns the index of the first range containing count, bounds included, or -1 if
            // none does. With ranges (0,100) and (101,1000), a count of 100 gives 0, 101 gives 1
            // and 5000 gives -1. Overlapping ranges resolve to the earlier one, so list order
            // matters.
            int range = -1;
            int index=0;
            int rangemin;
            int rangemax;
            foreach (KeyValuePair<int, int> p in _ranges)
            {
                rangemin = p.Key;
                rangemax = p.Value;
                if (count >= rangemin && count <= rangemax)
                {
                    range = index;
                    break;
                }
                index++;
            }            
            return range;
        }

        
    }
}
