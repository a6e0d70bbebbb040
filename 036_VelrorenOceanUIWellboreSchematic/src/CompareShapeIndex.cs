/*
 * Orders shapes by an Index attribute read from an XML file whose root holds Icon elements. The
 * constructor loads the file once, and Compare then finds each shape's Icon by stencil name and
 * shape name and compares the two index strings. Shapes without a usable index get the key "zzz",
 * which places them after most indices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Velroren.Ocean.UI.WellboreSchematic.Stencils
{
    internal class CompareShapeIndex
    {
        private string fileName;
        private XDocument paletteMappingDocument;
        private IEnumerable<XElement> iconElements;

        public CompareShapeIndex(string fileName)
        {
            this.fileName = fileName;
            // Loading happens here, so an unreadable or malformed file throws from the
            // constructor.
            Initialize();
        }

        private void Initialize()
        {
            paletteMappingDocument = XDocument.Load(fileName);
            iconElements = paletteMappingDocument.Root.Elements("Icon");
        }

        public int Compare(Shape x, Shape y)
        {
            if (iconElements == null)
            {
                return -2;
            }

            // Both stencil names pass through ParseStencilName before matching, so "Casing
            // (metric)" matches "Casing".
            IEnumerable<XElement> xEnumerable = iconElements.Where(elem => ParseStencilName(elem.Attribute("Stencil").Value) == ParseStencilName(x.StencilName) && elem.Attribute("Shape").Value == x.Name);

            string xdata = "zzz";
            // If several Icons match, the last one's Index wins.
            foreach (XElement elem in xEnumerable)
            {
                xdata = elem.Attribute("Index") == null ? "zzz" : elem.Attribute("Index").Value;
            }

            if (xdata.Trim() == string.Empty)
            {
                xdata = "zzz";
            }

            IEnumerable<XElement> yEnumerable = iconElements.Where(elem => ParseStencilName(elem.Attribute("Stencil").Value) == ParseStencilName(y.StencilName) && elem.Attribute("Shape").Value == y.Name);

            string ydata = "zzz";
            foreach (XElement elem in yEnumerable)
            {
                ydata = elem.Attribute("Index") == null ? "zzz" : elem.Attribute("Index").Value;
            }

            if (ydata.Trim() == string.Empty)
            {
                ydata = "zzz";
            }

            // Indices compare as text, not as numbers, so "10" sorts before "9".
            return xdata.CompareTo(ydata);
        }

        private string ParseStencilName(string stencilName)
        {
            string parsedStencilName = stencilName;

            int index = stencilName.IndexOf("(");

            // An index of 0 means the name starts with "(", so the name is kept whole.
            if (index > 0)
            {
                parsedStencilName = stencilName.Substring(0, index).Trim();
            }

            return parsedStencilName;
        }
    }
}
