/*
 * Schematic tubular item for a dual flow head. By default it is drawn in half view with a thin
 * black border and no radial offset. One instance can stand for the outer item or, with
 * IsInnerStringCopy set, for its copy on the inner string. That flag switches the offset, the
 * bottom thread size and the top hot spot, and it disables InnerStringCopy.
 * CopyInnerStringItemProperties copies size settings from another inner-string item.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    public class DualFlowHead : GenericTubularItem, IInnerStringItem, IDualStringCentralizer
    {
        private IInnerStringItem innerStringCopy;
        private readonly Thickness outerStringOffset = new Thickness(0, 1.5, 0, 1.5);

        public DualFlowHead()
        {
            BorderPen = new Pen(System.Windows.Media.Brushes.Black, 0.25); //override the default pen when drawing the dual flow head
            View = WellboreItemView.HALF; // set the default view to half
            OD = 3.500;
            // With the default OD of 3.5, this gives an ID of 3.15.
            ID = OD*0.9; //override the default id , 90% of default OD
            TubularItemType = TubularItemType.Packer;
            RadialOffset = 0; // We do not want a RadialOffset by default for the dualFlowHead
        }

        public bool IsInnerStringCopy
        {
            get;
            set;
        }

        /// <summary>
        /// A copy reports null and ignores any assignment. Otherwise only a DualFlowHead is
        /// accepted, and any other value, including null, throws ArgumentException.
        /// </summary>
        public IInnerStringItem InnerStringCopy
        {
            get
            {
                if (IsInnerStringCopy)
                {
                    return null;
                }
                return innerStringCopy;
            }
            set
            {
                if (IsInnerStringCopy)
                {
                    return;
                }
                var temp = value as DualFlowHead;
                if (temp == null)
                {
                    throw new ArgumentException("The specified item is not a DualFlowHead");
                }
                innerStringCopy = temp;
            }
        }

        protected override Thickness GetOffset(Shape shape)
        {
            // The outer item uses a fixed inset of 1.5 at the top and bottom, while the copy uses
            // the inherited offset.
            return IsInnerStringCopy ? base.GetOffset(shape) : outerStringOffset;
        }

        public override double BottomThreadSize
        {
            get
            {
                var percent = GetBottomThreadSizeInPercent();
                if (percent == 0) // 0% May cause a devide by zero error in GetShapeParameters
                {
                    return OD;
                }
                // The percentage is of OD. For example, 40% of an OD of 3.5 is 1.4.
                return OD*percent/100.0;
            }
        }

        private double GetBottomThreadSizeInPercent()
        {
            if (IsInnerStringCopy)
            {
                return 40;
            }
            // The outer item takes the bottom thread percentage from its Shape. Without a shape
            // this gives 0, which BottomThreadSize turns into the full OD.
            return Shape != null ? Shape.ThreadSize.Bottom : 0;
        }

        public override double TopThreadSize
        {
            get
            {
                var percent = GetTopThreadSizeInPercent();
                if (percent == 0) // 0% May cause a devide by zero error in GetShapeParameters
                {
                    return OD;
                }
                return OD*percent/100.0;
            }
        }

        private static double GetTopThreadSizeInPercent()
        {
            return 40;
        }

        protected override Rect GetTopHotSpot(double width)
        {
            // The hot spot is a width×width square centred on the item's top. The copy is centred
            // on the wellbore x position of OD/2, and the outer item on the middle of its own
            // bounds.
            if (IsInnerStringCopy)
            {
                return new Rect(Wellbore.Transform.ToXWellbore(OD/2) - width/2, 
                                Location.Y - width/2, width, width);
            }
            else
            {
                return new Rect(Location.X + Bounds.Width / 2 - width / 2, 
                                Location.Y - width / 2, width, width);
            }
        }

        public void CopyInnerStringItemProperties(IInnerStringItem originalItem)
        {
            // A null source leaves every property unchanged.
            if (originalItem == null)
            {
                return;
            }
            OD = originalItem.OD;
            ID = originalItem.ID;
            AspectRatio = originalItem.AspectRatio;
            RadialOffset = originalItem.RadialOffset;
            Width = originalItem.Width;
            Length = originalItem.Length;
        }

        public bool CentralizeAbove
        {
            get;
            set;
        }

        /// <summary>
        /// These interface members forward to the element's own Visibility, IsEnabled and Tag, so
        /// both views share one value.
        /// </summary>
        Visibility IInnerStringItem.Visibility
        {
            get
            {
                return Visibility;
            }
            set
            {
                Visibility = value;
            }
        }

        bool IInnerStringItem.IsEnabled
        {
            get
            {
                return IsEnabled;
            }
            set
            {
                IsEnabled = value;
            }
        }

        object IInnerStringItem.Tag
        {
            get
            {
                return Tag;
            }
            set
            {
                Tag = value;
            }
        }
    }
}
