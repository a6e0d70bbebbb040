/*
 * Draws one annotation line as a text node in an 8-point Courier New font on white, and for header
 * rows adds a collapse handle. The left margin holds the indentation plus room for the handle and
 * any image. LayoutChildren places these icons right to left in front of the label, each 2 units
 * apart. Double-clicking a row whose handle finds a collapsible toggles that collapsible.
 */
using System;
using System.Drawing;
using Northwoods.Go;

namespace Velroren.Production.Engineering.LogicalNetwork.Annotations
{
    [Serializable]
    public class GoAnnotationRow : GoTextNode
    {
        /// <summary>
        /// Spot codes for the base class's GetSpotLocation and SetSpotLocation; layout aligns an
        /// icon's RightSpot to the point just left of the next item's LeftSpot.
        /// </summary>
        private const int LeftSpot = 256;

        private const int RightSpot = 64;

        public GoAnnotationRow()
        {
            Resizable = false;
            AutoResizes = false;
            Copyable = false;
            Deletable = false;
            DragsNode = true;
            TopLeftMargin = new SizeF(2f, 2f);
            Label.StringTrimming = StringTrimming.EllipsisCharacter;
            Label.Clipping = false;
        }

        public GoCollapsibleHandle Handle
        {
            get
            {
                foreach (GoObject obj in this)
                {
                    if (obj is GoCollapsibleHandle handle)
                        return handle;
                }
                return null;
            }
        }

        public GoImage Image
        {
            get
            {
                foreach (GoObject obj in this)
                {
                    if (obj is GoImage image)
                        return image;
                }
                return null;
            }
        }

        public float Indentation
        {
            // The getter and setter both remove or add CalcIconSpace, so they round-trip. For
            // example, with a 10-wide handle the icon space is 14, and setting Indentation to 24
            // makes the margin width 38.
            get{return TopLeftMargin.Width - CalcIconSpace();}
            set{TopLeftMargin = new SizeF(value + CalcIconSpace(), TopLeftMargin.Height);}
        }

        public override GoObject SelectionObject => this;

        public static Font CreateFont()
        {
            return new Font("Courier New", 8);
        }

        public void Init(Color textColor, string text, bool header)
        {
            Text = text;
            Label.Font = CreateFont();
            Label.TextColor = textColor;
            Label.BackgroundColor = Color.White;
            Selectable = false;
            Shape.BrushColor = Color.White;

            // make room for the collapse handle
            float shift = 0;
            if (header)
            {
                Shape.BrushColor = Color.White;
                GoCollapsibleHandle handle = new GoCollapsibleHandle{
                    PenColor = Color.Black,
                    PenWidth = 1f,
                    Brush = null,
                    Position = new PointF(4f, 2f)
                };
                Add(handle);
                // The starting margin of 2 plus this shift equals CalcIconSpace, so Indentation
                // reads 0 right after Init, with or without a handle.
                shift += handle.Width + 2f;
            }
            TopLeftMargin = new SizeF(TopLeftMargin.Width + shift, TopLeftMargin.Height);
        }

        public override void LayoutChildren(GoObject childchanged)
        {
            base.LayoutChildren(childchanged);
            GoText text = Label;
            if (text == null) return;

            GoObject handle = null;
            GoObject image = null;

            foreach (GoObject obj in this)
            {
                if (obj is GoCollapsibleHandle)
                    handle = obj;
                else if (obj is GoImage)
                    image = obj;
            }

            // The image ends 2 left of the label and the handle ends 2 left of the image; with no
            // image, the handle sits 2 left of the label.
            if (image != null)
            {
                var pos = text.GetSpotLocation(LeftSpot);
                pos.X -= 2f;
                image.SetSpotLocation(RightSpot, pos);
                if (handle != null)
                {
                    pos = image.GetSpotLocation(LeftSpot);
                    pos.X -= 2f;
                    handle.SetSpotLocation(RightSpot, pos);
                }
            }
            else if (handle != null)
            {
                var pos = text.GetSpotLocation(LeftSpot);
                pos.X -= 2f;
                handle.SetSpotLocation(RightSpot, pos);
            }
        }

        public override bool OnDoubleClick(GoInputEventArgs evt, GoView view)
        {
            GoCollapsibleHandle handle = Handle;
            // Toggles only when the handle finds a collapsible that allows it, and returning true
            // marks the click as handled. Otherwise, including rows without a handle, the base
            // handles the double-click.
            var parent = handle?.FindCollapsible();
            if (parent is { Collapsible: true })
            {
                if (parent.IsExpanded)
                {
                    parent.Collapse();
                }
                else
                {
                    parent.Expand();
                }
                return true;
            }
            return base.OnDoubleClick(evt, view);
        }

        private float CalcIconSpace()
        {
            // A base of 2, plus each icon's width and 2 more for the handle and for the image.
            float space = 2f;
            GoObject handle = Handle;
            if (handle != null)
            {
                space += handle.Width + 2f;
            }
            
            handle = Image;
            if (handle != null)
            {
                space += handle.Width + 2f;
            }
            return space;
        }
    }
}
