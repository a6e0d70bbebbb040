/*
 * Stores a symbol, an arbitrary caller-defined property object and a draw callback for a renderer
 * whose drawing is handed to that callback; all three are plain values with no validation or
 * change notification.
 */
using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.Renderer
{
    public class CustomRenderer : ICustomRenderer
    {
        private object _customProperty;
        private ISymbol _symbol;
        private RendererDrawCallBack _rendererDrawCallBack;

        #region ICustomRenderer Members

        public object CustomProperty
        {
            get
            {
                return _customProperty;
            }
            set
            {
                _customProperty = value;
            }
        }

        #endregion

        #region IBasicRenderer Members

        public ISymbol Symbol
        {
            get
            {
                return _symbol;
            }
            set
            {
                _symbol = value;
            }
        }

        /// <summary>
        /// Null until assigned; this class keeps the delegate but never invokes it itself.
        /// </summary>
        public RendererDrawCallBack DrawCallBack
        {
            get
            {
                return _rendererDrawCallBack;
            }
            set
            {
                _rendererDrawCallBack = value;
            }
        }

        #endregion
    }
}
