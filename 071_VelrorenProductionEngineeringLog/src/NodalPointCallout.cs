/*
 * Shows a nodal analysis point as a non-editable balloon callout: an icon with its text label
 * centred below it, plus a stroke from the icon's centre to the balloon's anchor point. The
 * constructor builds these children and records the icon's natural size. On every paint on a
 * Canvas, the icon, font and stroke width are rescaled from those stored base values.
 * LayoutChildren re-aims the stroke whenever the children change, and the margin overrides keep a
 * label narrower than the icon centred beneath it.
 */
using System;
using System.Drawing;
using Northwoods.Go;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.LogicalNetwork
{
    public class NodalPointCallout : GoBalloon
    {
        /// <summary>
        /// Leader line from the icon centre to the anchor point; it is also exposed as Arrow and is
        /// reassigned to the copy's own stroke in CopyChildren.
        /// </summary>
        private GoStroke m_objStroke;
        private GoImage m_image;
        private DurableId _droid;
        /// <summary>
        /// Unscaled label font size; Paint passes it through the canvas resize calculation each
        /// time, so Label.FontSize holds only the scaled result.
        /// </summary>
        private float fontSize = 8f;
        /// <summary>
        /// Placeholder until the Image setter replaces it with the size of the assigned image.
        /// </summary>
        private SizeF _baseSize = new SizeF(4, 4);

        public NodalPointCallout(DurableId droid, string label)
        {
            DurableId = droid;

            Editable = false;
            Label.Editable = false;
            this.Text = label; 
            // The stroke starts as two points at the origin, and LayoutChildren moves them later.
            // Inserting it at index 0 places it first among the children, behind the icon and
            // label.
            m_objStroke = new GoStroke();
            m_objStroke.AddPoint(0, 0);
            m_objStroke.AddPoint(0, 0);
            this.Insert(0, m_objStroke);

            //create the image
            GoImage image = new GoImage();
            image.Image = (Image)ImageKey.NodalAnalysisPoint.ToBitmap(ImageSizes.Large);
            image.Selectable = false;
            // Assigning through the property also stores the bitmap's size as BaseSize, which
            // Paint later scales from.
            this.Image = image;
            InsertBefore(Label, Image);
            // The label box is made at least as wide as the icon and tall enough for icon plus
            // text. Bottom-centre alignment then puts the text at the box's lower edge.
            Label.Size = new SizeF(Math.Max(Label.Width, m_image.Width), m_image.Height + Label.Height);
            Label.Alignment = GoObject.BottomCenter;
            // A top margin equal to the icon height pushes the text below the icon; the
            // TopLeftMargin getter keeps this height.
            TopLeftMargin = new SizeF(0, Image.Height);

            Deletable = true;
        }

        #region Methods

        /// <summary>
		/// Update callout text.
		/// </summary>
        public void UpdateNodalPointText(string label)
        {
            Text = label; 
            // A redraw is needed because the new text can change the label width and so the
            // centring margins.
            InvalidateViews();
        }

        #endregion

        #region Properties
        
        /// <summary>Gets or sets an unique durable id for node point callout.</summary>
        public DurableId DurableId
        {
            get { return _droid; }
            set { _droid = value; }
        }

        /// <summary>Gets or sets image base size.</summary>
        public SizeF BaseSize
        {
            get { return _baseSize; }
            set { _baseSize = value; }
        }

        [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        public GoImage Image
        {
            get { return m_image; }
            set
            {
                m_image = value;
                // Records the new image's size as the unscaled size that Paint works from.
                BaseSize = Image.Size;
            }
        }

        /// <summary>
        /// Overriding property TopLeftMargin.
        /// Overriden to change text's position so that it is centered under node point callout image.
        /// </summary>
        public override SizeF TopLeftMargin
        {
            get
            {
                if (Image != null && Label.Width < Image.Width)
                {
                    // The left margin is half the width difference. For example, a 32-wide icon
                    // and a 20-wide label give 16 - 10 = 6, which centres the text under the icon.
                    return new SizeF(Image.Width / 2 - Label.Width / 2, base.TopLeftMargin.Height);
                }

                return base.TopLeftMargin;
            }
            set
            {
                base.TopLeftMargin = value;
            }
        }

        /// <summary>
        /// Overriding property BottomRightMargin.
        /// Overriden to change text's position so that it is centered under node point callout image.
        /// </summary>
        public override SizeF BottomRightMargin
        {
            get
            {
                if (Image != null && Label.Width < Image.Width)
                {
                    // Mirrors the left margin on the right so the narrower label is centred from
                    // both sides; the bottom margin is zero.
                    return new SizeF(Image.Width / 2 - Label.Width / 2, 0);
                }

                return base.BottomRightMargin;
            }
            set
            {
                base.BottomRightMargin = value;
            }
        }
        #endregion

        #region Overrides

        public override void Paint(System.Drawing.Graphics g, GoView view)
        {
            if (view is Canvas)
            {
                // Sizes are recomputed from the stored base values on every paint, so repeated
                // zoom changes never compound.
                Image.Width = (view as Canvas).ComputeDynamicResizeValue(BaseSize.Width);
                Image.Height = (view as Canvas).ComputeDynamicResizeValue(BaseSize.Height);
                Label.FontSize = (view as Canvas).ComputeDynamicResizeValue(fontSize);
                Arrow.PenWidth = (view as Canvas).ComputeDynamicResizeValue(1);
            }
            base.Paint(g, view);
        }

        protected override void CopyChildren(GoGroup newgroup, GoCopyDictionary env)
        {
            base.CopyChildren(newgroup, env);

            NodalPointCallout c = (NodalPointCallout)newgroup;
            // The base copy only duplicates the children. These fields must be pointed at those
            // duplicates through env, or the copy would lay out and paint the original's stroke
            // and image.
            c.m_objStroke = (GoStroke)env[m_objStroke];
            c.m_image = (GoImage)env[m_image];
        }

        protected override GoObject CreateBackground()
        {
            // Returning null gives the callout no background shape.
            return null;
        }

        public override void LayoutChildren(GoObject childchanged)
        {
            // Skips layout while the group is initialising or has no icon, because the stroke
            // needs Image.Center.
            if (Initializing)
                return;

            if (Image == null)
                return;

            GoRectangle r = Background as GoRectangle;

            if (r != null && childchanged != r)
            {
                r.Bounds = ComputeBounds();
            }

            if (m_objStroke != null)
            {
                PointF p = ComputeAnchorPoint();

                // The stroke runs from the icon centre to the balloon's anchor point, so it
                // follows either one when it moves.
                m_objStroke.SetPoint(0, Image.Center);
                m_objStroke.SetPoint(1, p);
            }

            base.LayoutChildren(childchanged);
        }

        public override RectangleF ExpandPaintBounds(RectangleF rect, GoView view)
        {
            // Includes the stroke's bounds so that a line reaching beyond the group is repainted.
            rect = RectangleF.Union(rect, m_objStroke.Bounds);

            GoObject background = Background;

            if (background != null)
            {
                rect = RectangleF.Union(rect, background.Bounds);
                rect = background.ExpandPaintBounds(rect, view);
            }
            return rect;
        }

        #endregion

        #region Public properties

        [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        public GoStroke Arrow
        {
            get { return m_objStroke; }
        }        

        #endregion
    }
}
