#region Using Directives

using System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Symbol;

#endregion

namespace Velroren.Production.Gis.Shape
{
    /// <summary>
    /// GraphicShape: individual shape with its symbol.
    /// </summary>
    public class GraphicShape : IGraphicShape
    {
        private IIdentifiedShape _shape = null;
        private ISymbol _symbol = null;
        private object _custom = null;

        #region IGraphicShape Members

        /// <summary>
        /// Graphic Shape occurs
        /// </summary>
        public event EventHandler<EventArgs> OnClick;

        /// <summary>
        /// Geographic Shape (Feature)
        /// </summary>
        public IIdentifiedShape Shape
        {
            get
            {
                return _shape;
            }
            set
            {
                _shape = value;
            }
        }

        /// <summary>
        /// Symbol representation for the shape on the view. 
        /// </summary>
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
        /// Custom.
        /// </summary>
        public object Custom
        {
            get
            {
                return _custom;
            }
            set 
            {
                _custom = value;
            }
        }

        /// <summary>
        /// Raise the Graphic Click event
        /// </summary>
        /// <param name="graphicShape"></param>
        public virtual void RaiseGraphicClickEvent(IGraphicShape graphicShape)
        {
            // The handler is copied to a local first, so a subscriber removed on another thread
            // between the null check and the call cannot cause a null reference.
            var handler = OnClick;
            if (handler != null)
            {
                // Sends null event args, and the graphicShape parameter is not passed on, so
                // handlers can identify the shape only through the sender.
                handler(this, null);
            }
        }

        #endregion
    }
}
