/*
 * Turns a stencil Shape into a configured wellbore schematic item. Create works in stages: a first
 * chain picks an item type from the shape's category or its normalized name, and a second chain of
 * exact-name checks can replace that choice with a preset Tubing or joint. Default length, OD/ID,
 * packer and hanger settings follow. A further set of name checks can swap in Casing, LinerHanger,
 * DepthReference or Crossover items before the shape and colour are attached. The lazily created
 * Instance and the replaceable GetDefaultItemLength delegate are static state shared by every
 * call.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Velroren.Ocean.UI.WellboreSchematic.ItemViewAndEditModelers;

namespace Velroren.Ocean.UI.WellboreSchematic.Stencils
{
    public class WellboreItemFactory
    {
        /// <summary>
        /// Matched against the shape name after spaces are removed and it is lowercased, so a name
        /// written with spaces and capitals also matches.
        /// </summary>
        private const string ThreeWayCrossOverShapeName = "3-waycrossoversub";

        private const string ThreeWayCrossOverOuterShapeName = "3-waycrossoversubouter";

        private const string ThreeWayCrossOverInnerShapeName = "3-waycrossoversubinner";
        private const string DualFlowHeadShapeName = "dualflowhead";

        /// <summary>
        /// Created on the first read of Instance and reused after that.
        /// </summary>
        private static WellboreItemFactory instance;
        public static WellboreItemFactory Instance
        {
            get
            {
                if (instance == null)
                    instance = new WellboreItemFactory();
                return instance;
            }
        }

        /// <summary>
        /// Callers may assign their own length rule; assigning null makes the getter fall back to
        /// GetBaseWellboreItemLength again.
        /// </summary>
        private static GetDefaultItemLengthDelegate getDefaultItemLength;

        public static GetDefaultItemLengthDelegate GetDefaultItemLength
        {
            get
            {
                if (getDefaultItemLength == null)
                    getDefaultItemLength = new GetDefaultItemLengthDelegate(GetBaseWellboreItemLength);
                return getDefaultItemLength;
            }
            set
            {
                getDefaultItemLength = value;
            }
        }

        /// <summary>
        /// Length is a tenth of the drawing height, rounded with Math.Round's default to-even rule.
        /// For example, a height of 245 gives 24.5, which rounds to 24. A height of 3 gives 0.3,
        /// which rounds to 0 and so falls back to 10; a missing shape or drawing also gives 10.
        /// </summary>
        private static double GetBaseWellboreItemLength(Shape shape)
        {
            double defaultLength = 10;
            if (shape != null && shape.Drawing != null)
            {
                defaultLength = Math.Round(shape.Drawing.Bounds.Height / 10, 0);
                if (defaultLength <= 0 || double.IsInfinity(defaultLength) || double.IsNaN(defaultLength))
                    defaultLength = 10;
            }
            return defaultLength;
        }



        /// <summary>
        /// The trailing lambda sets FillPen to the same Pen object as BorderPen, so the fill and
        /// border outlines match.
        /// </summary>
        static Tubing CreateTubing(double length) => new Tubing
        {
            Length = length,
            BorderPen = new Pen(Brushes.Black, 0.25),
            Background = new SolidColorBrush(Color.FromRgb(70, 98, 210)),
            FillBrush=new GenericTubularItem().FillBrush,
            View = WellboreItemView.View3D,
            ConnectionType=ConnectionType.Regular,

        }.To(tubing=> tubing.FillPen = tubing.BorderPen);


        public virtual BaseWellboreItem Create(Shape shape)
        {

            string category = shape.Category;
            string stencil = shape.StencilName;
            string name = shape.Name;
            BaseWellboreItem item;
            // First chain: exact category strings are checked first, then the name with spaces
            // removed and lowercased, and GenericTubularItem is the fallback.
            if (category == "Annotation")
            {
                item = new AnnotationItem();
            }
            else if (category == "DownholeItem")
            {
                item = new GenericDownholeItem()
                {
                    BorderPen = new Pen(Brushes.Black, 0.25),

                    View = WellboreItemView.View3D,
                };
            }
            else if (category == "Wellhead")
            {
                item = new WellHead();
            }
            else if (category == "TubingHanger")
            {
                item = new TubingHanger();
            }
            else if (category == "DualPacker")
            {
                item = new DualPacker();
            }
            else if (category == "YTool")
            {
                item = new YTool()
                {
                    ConnectionType = ConnectionType.Flush
                };
            }
            else if (category == "PumpSub")
            {
                item = new PumpSub()
                {
                    ConnectionType = ConnectionType.Flush,
                };
            }
            else if (name.Replace(" ", "").ToLower() == ThreeWayCrossOverShapeName ||
                     name.Replace(" ", "").ToLower() == ThreeWayCrossOverOuterShapeName ||
                     name.Replace(" ", "").ToLower() == ThreeWayCrossOverInnerShapeName)
            {
                // All three 3-way crossover names build this type, but only the inner variant is
                // marked as the inner-string copy.
                item = new ThreewayCrossOver
                {
                    IsInnerStringCopy = name.Replace(" ", "").ToLower() == ThreeWayCrossOverInnerShapeName
                };
            }
            else if (name.Replace(" ", "").ToLower() == DualFlowHeadShapeName)
            {
                item = new DualFlowHead
                {
                    View = WellboreItemView.View2D,
                    AspectRatio = 0.5
                };
            }
            else
            {
                item = new GenericTubularItem()
                {
                    BorderPen = new Pen(Brushes.Black, 0.25),
                    View = WellboreItemView.View3D,
                };
            }
            // Second chain: exact-name matches here replace whatever the first chain built, so a
            // Tubing name wins over its category.
            if (name == "Tubing" ||
                name == "Flush Connection Tubing"
                || name == "Pipe")
            {
                item = CreateTubing(1000);
                if (name == "Flush Connection Tubing")
                    (item as Tubing).ConnectionType = ConnectionType.Flush;
            }
            else if ((name.Contains("Pup Joint") || name == "PUP") &&
                     stencil != null && !stencil.StartsWith("SC Tool") && category != "Packer")
            {
                item = CreateTubing(3);
                item.IsKeepAspectRatio = true;
                item.Name = name;
                item.AspectRatio = 2;
                if (name == "Flush Connection Pup Joint")
                    (item as Tubing).ConnectionType = ConnectionType.Flush;
            }
            else if (name == "Blank Pipe")
                item = CreateTubing(100).Then(t => t.ConnectionType=ConnectionType.Flush);
            else if (name == "Short Dual Tubing")
                item = CreateTubing(1000).Then(t => t.TubularType = TubularType.DualString);
            else if (name == "Dual to Single Joint" ||
                     name == "Single to Dual Joint")
            {
                // The initializer runs before the assignment, so FillPen is read from the item
                // chosen earlier, not from this new joint. "Single to Dual Joint" centralizes
                // above; "Dual to Single Joint" does not.
                item = new DualToSingleJoint()
                {
                    CentralizeAbove = name == "Single to Dual Joint",
                    ConnectionType = ConnectionType.Regular,
                    BorderPen = new Pen(Brushes.Black, 0.25),
                    Background = new SolidColorBrush(Color.FromRgb(70, 98, 210)),
                    View = WellboreItemView.View3D,
                    FillPen = item.BorderPen,
                    FillBrush=new GenericTubularItem().FillBrush,
                };
            }
            else if (category == "BOPItem")
            {
                // The first chain already built a GenericTubularItem for this category; this
                // replaces it with one bound to the shape.
                item = new GenericTubularItem
                {
                    Shape = shape
                };
                if (item.Shape != null)
                {
                    // A zero top or bottom thread size is replaced with ThreadSize(10d).
                    if (item.Shape.ThreadSize.Top == 0 || item.Shape.ThreadSize.Bottom == 0)
                    {
                        item.Shape.ThreadSize = new ThreadSize(10d);
                    }
                }
            }
            // Held for the later packer and hanger steps. It keeps pointing at this item even if
            // item is replaced below.
            var genericTubularItem = item as GenericTubularItem;
            // Anchors and tubing hangers keep their own length; other generic tubulars take the
            // delegate's length. This overwrites any length set by the name chains.
            if (genericTubularItem != null &&
                genericTubularItem.TubularItemType != TubularItemType.Anchor &&
                genericTubularItem.TubularItemType != TubularItemType.TubingHanger)
                item.Length = GetDefaultItemLength(shape);

            // ID is always 90% of OD: dual-string tubing gets 1.5/1.35, 3-way crossovers get
            // 6/5.4, and everything else gets 3.5/3.15.
            if (item is Tubing t1 && t1.TubularType == TubularType.DualString)
            {
                item.OD = 1.5;
                item.ID = item.OD * 0.9;
            }
            else if (item is ThreewayCrossOver)
            {
                item.OD = 6;
                item.ID = item.OD * 0.9;
            }
            else
            {
                item.OD = 3.5;
                item.ID = item.OD * 0.9;
            }

            if (genericTubularItem != null)
            {
                // A stencil name containing "Packers" or the "Packer" category makes the item a
                // fixed-length packer at radial offset 0 and ZIndex 200.
                if ((stencil != null && stencil.Contains("Packers")) || category == "Packer")
                {
                    genericTubularItem.TubularItemType = TubularItemType.Packer;
                    item.RadialOffset = 0;
                    genericTubularItem.ZIndex = 200;
                    genericTubularItem.IsLengthFixed = true;
                    // These names need the exact spacing shown; a match overrides ZIndex 200 with
                    // -1.
                    if (name.Contains("QUANTUM  Packer") || name.Contains("QUANTUM MAX Packer") || name.Contains("QL  Packer"))
                    {
                        genericTubularItem.ZIndex = -1;
                    }

                }
                if (category == "Packers Accessories")
                    genericTubularItem.IsLengthFixed = true;
                if (category == "TubingHanger")
                {
                    genericTubularItem.TubularItemType = TubularItemType.TubingHanger;
                    item.RadialOffset = 0;
                    item.ZIndex = 200;
                }
                // These replacements run only when the earlier steps produced a
                // GenericTubularItem, and the new item discards all settings made above.
                if (name.Contains("Casing"))
                {
                    item = new Casing()
                    {
                        OD = 6,
                        ID = 5.5,
                        Length = 1000
                    };
                }
                else if (name == "Liner Hanger")
                {
                    item = new LinerHanger()
                    {
                        OD = 6,
                        ID = 5.5
                    };
                }
                else if (name.Contains("Depth Reference"))
                {
                    item = new DepthReference
                    {
                        IsLabelVisible = true
                    };
                    // The label becomes a multi-line wrapping text box that starts with the text
                    // "Ref".
                    item.Label.ContentControl = new TextBox() { TextWrapping = TextWrapping.Wrap, AcceptsReturn = true, Text = "Ref" };
                    item.OD = 3.25;
                }
                else if ((name.Contains("Connection Crossover") || name.Contains("XO")))
                {
                    // Lowercasing and removing spaces lets the name choose options. Names
                    // containing "flush" get a flush connection. Names containing "largetosmall"
                    // get a top-to-bottom ratio of 3.25/1.7875 ≈ 1.82; all others get the inverse,
                    // ≈ 0.55.
                    var crossoverMode = name.ToLower().Replace(" ", "");

                    item = new Crossover()
                    {
                        OD = 3.25,
                        ID = 3,
                        StencilName = stencil,
                        BorderPen = new Pen(Brushes.Black, 0.25),
                        Background = new SolidColorBrush(Color.FromRgb(70, 98, 210)),
                        View = WellboreItemView.View3D,
                        ConnectionType = crossoverMode.Contains("flush") ? ConnectionType.Flush : ConnectionType.Regular,
                        FillBrush=new GenericTubularItem().FillBrush,
                        TopToBottomRatio = crossoverMode.Contains("largetosmall") ? (3.25 / 1.7875) : (1.7875 / 3.25)

                    };
                    (item as Crossover).FillPen = item.BorderPen;
                }
            }
            if (item is BaseTubularItem baseTubularItem)
            {
                // Every tubular item ends with a fresh 0.25 black fill pen, replacing any FillPen
                // set above.
                baseTubularItem.FillPen = new Pen(Brushes.Black, 0.25);
            }
            // Only these four types take the shape itself and a background brush built from the
            // shape's main colour.
            if (item is GenericTubularItem || item is GenericDownholeItem || item is Tubing || item is AnnotationItem)
            {
                item.Shape = shape;
                item.Background = new SolidColorBrush(shape.MainColor);
            }

            
            // Set for every item type, including ones that did not receive the shape above.
            item.ShapeName = shape.Name;

            return item;
        }
    }
}
