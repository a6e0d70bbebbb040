using System;
using System.Drawing;
using System.Windows.Forms;
using Northwoods.Go;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.LogicalNetwork.Nodes;

namespace Velroren.Production.Engineering.LogicalNetwork
{
    /// <summary>
    /// A base class for ports that are added to nodes.
    /// </summary>
    public class NodePortBase : GoGeneralNodePort, IDisposable
    {
        /// <summary> 
        /// Used to color and indicate the port can link port to another port.
        /// </summary>
        private static readonly SolidBrush CanLinkColour;

        /// <summary>
        /// Used to indicate the port can not link port to another port.
        /// </summary>
        private static readonly SolidBrush CannotLinkColour;

        /// <summary> 
        /// Used to color and indicate the port can connect with more than one other 
        /// ports unlike normal ports which can connect only one other port.
        /// </summary>
        private static readonly SolidBrush CanLinkMultipleColour;

        /// <summary>
        /// Port width is used to draw port width while drawing a port on a node.
        /// </summary>
        public static float PortWidth
        {
            // This value is static, so a scale change on any port's canvas updates it for every
            // port.
            get;
            set;
        }

        /// <summary>
        /// Port's hidden width.
        /// </summary>
        public static int HiddenPortWidth
        {
            get;
            private set;
        }

        /// <summary>
        /// Static Constructore.
        /// </summary>
        static NodePortBase()
        {
            CanLinkColour = new SolidBrush(Color.Green);
            // A port that has reached its single allowed link becomes invisible.
            CannotLinkColour = new SolidBrush(Color.Transparent);
            // This is the same colour as CanLinkColour, so the single-link and multi-link states
            // look the same.
            CanLinkMultipleColour = new SolidBrush(Color.Green);

            PortWidth = 6f;
			HiddenPortWidth = 0;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="owner"></param> 
        public NodePortBase(NodeBase owner)
        {
            this.Owner = owner;

            this.ModelItemPort = ModelItemPort.Negative1;
            // Ports start at zero size (HiddenPortWidth), so they are not drawn as a visible area.
            this.Size = new SizeF(HiddenPortWidth, HiddenPortWidth);
            this.Editable = false;
            this.Style = GoPortStyle.Ellipse;
            this.Selectable = false;
            this.Pen = new Pen(Color.FromArgb(128, Color.Fuchsia));

            if (owner != null && owner.Canvas != null)
            {
                // The handler is subscribed only when the owner already has a canvas; Dispose must
                // run to remove it, otherwise the canvas keeps this port alive.
                owner.Canvas.DocScaleChanged += new EventHandler(CanvasDocScaleChanged);
            }

        }

        #region Members

        /// <summary>
        /// Owner node of the port.
        /// </summary>
        public NodeBase Owner
        {
            get;
            private set;
        }

        /// <summary>
        /// Maximum number of links to this port.
        /// </summary>
        public int MaxLinksIn
        {
			set
			{
				int link = this._maxLinksIn;
				if (link != value)
				{
					// Negative values are ignored and the previous limit is kept.
					if (value >= 0)
					{
						this._maxLinksIn = value;
					}
				}
			}

			get
			{
				return this._maxLinksIn;
			}
        }
        private int _maxLinksIn = 1;

        /// <summary>
        /// Maximum number of links from this port.
        /// </summary>
        public int MaxLinksOut
        {
			set
			{
				int link = this._maxLinksOut;
				if (link != value)
				{
					// Negative values are ignored and the previous limit is kept.
					if (value >= 0)
					{
						this._maxLinksOut = value;
					}
				}
			}

			get
			{
				return this._maxLinksOut;
			}
        }
        private int _maxLinksOut = 1;

        /// <summary>
        /// Linking is always allowed here; the MaxLinksIn and MaxLinksOut limits only affect the
        /// colour chosen in Paint.
        /// </summary>
        public override bool CanLinkFrom()
        {
            return true;
        }

        public override bool CanLinkTo()
        {
            return true;
        }

        public override bool IsValidFrom
        {
            get
            {
                return true;
            }
        }

        public override bool IsValidTo
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// model item port. This relates the port to the underlying model elements (in addition to links).
        /// </summary>
        public ModelItemPort ModelItemPort { get => _modelItemPort; set => _modelItemPort = value; }

        private ModelItemPort _modelItemPort = ModelItemPort.Negative1;

        #endregion

        #region Member functions

        /// <summary>
        /// Releases resources used by the Port instance.
        /// </summary>
        public void Dispose()
        {
            Disposing(true);
        }

        /// <summary>
        /// Releases resources used by the Port instance.
        /// </summary>
        /// <param name="disposing"></param>
        protected void Disposing(bool disposing)
        {
            if (disposing)
            {
                // The test has to match the one in the constructor, because the unsubscribe only
                // works if the owner still has a canvas.
                if (this.Owner != null && this.Owner.Canvas != null)
                {
                    // dispose events
                    this.Owner.Canvas.DocScaleChanged -= new EventHandler(CanvasDocScaleChanged);
                }
            }
        }

        /// <summary>
        /// Method is called when Document Scale is changed. This will set 
        /// port width and pen width.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void CanvasDocScaleChanged(object sender, EventArgs eventArgs)
        {
            if (this.Owner != null)
            {
                // This sets the static PortWidth, so the last port to handle the event decides the
                // width for all ports.
                PortWidth = this.Owner.GetDynamicResizeValue(6f);
                // for potential user visibility changes
                this.Pen.Width = this.Owner.GetDynamicResizeValue(1f);
            }
        }
        /// <summary>
		/// Get link point for a node's port.
		/// </summary>
		/// <param name="link">Go direct link object.</param>
		/// <returns></returns>
		public PointF GetToFromLinkPoint(IGoLink link)
        {
            if (Owner != null)
            {
                // Nodes with ports at the centre send every link to the icon centre, whatever the
                // ModelItemPort is.
                if (Owner.PortsAtCenter)
                {
                    return Owner.Icon.Center;
                }

                PointF linkPoint = new PointF(Owner.Center.X, Owner.Center.Y);

                // When the owner's layer is hidden, links use the node centre and not the per-port
                // point.
                if (Owner.Layer == null || (Owner.Layer != null && Owner.Layer.AllowView))
                {
                    linkPoint = Owner.GetLinkPoint(ModelItemPort);
                }
                
                return linkPoint;

            }
            else
            {
                return Center;
            }
        }

		public override PointF GetFromLinkPoint(IGoLink link)
		{
			return GetToFromLinkPoint(link);
		}

		public override PointF GetToLinkPoint(IGoLink link)
		{
			return GetToFromLinkPoint(link);
		}

        public override GoObject CopyObject(GoCopyDictionary env)
        {
            NodePortBase port = (NodePortBase)base.CopyObject(env);
            if (port != null)
            {
                // A copied port gets no brush, so Paint chooses its colour again from its own link
                // count.
                port.Brush = null;
            }

            return port;
        }

        public override void Paint(Graphics g, GoView view)
        {
            int linksCount = LinksCount;

            // Left-side ports are checked against MaxLinksIn and the others against MaxLinksOut.
            // With no links, or with links at or above a limit greater than 1, the port falls
            // through to CanLinkColour.
            if (LeftSide && MaxLinksIn == 1 && linksCount == 1)
            {
                Brush = CannotLinkColour;
            }
            else if (LeftSide && MaxLinksIn > linksCount && linksCount >= 1)
            {
                Brush = CanLinkMultipleColour;
            }
            else if (!LeftSide && MaxLinksOut == 1 && linksCount == 1)
            {
                Brush = CannotLinkColour;
            }
            else if (!LeftSide && MaxLinksOut > linksCount && linksCount >= 1)
            {
                Brush = CanLinkMultipleColour;
            }
            else
            {
                this.Brush = CanLinkColour;
            }           

            base.Paint(g, view);
        }

        /// <summary>
        /// For nodal analysis, the segment length is set to 0 for all the nodes.
        /// </summary>
        /// <param name="link"></param>
        /// <returns></returns>
        public override float GetFromEndSegmentLength(IGoLink link)
        {
        	// A zero end segment makes links start and end exactly at the computed link point.
        	return 0f;
        }
        
        /// <summary>
        /// For nodal analysis, the segment length is set to 0 for all the nodes.
        /// </summary>
        /// <param name="link"></param>
        /// <returns></returns>
        public override float GetToEndSegmentLength(IGoLink link)
        {
        	return 0f;
        }

        internal void SetModelItemPortAndPostion(ModelItemPort modelItemPort)
        {
            this.ModelItemPort = modelItemPort;
            if (this.Owner != null)
            {
                // The port is placed on the owner's link point for that port, the same point
                // GetToFromLinkPoint uses.
                this.Position = this.Owner.GetLinkPoint(modelItemPort);
            }
        }
        #endregion
    }
}
