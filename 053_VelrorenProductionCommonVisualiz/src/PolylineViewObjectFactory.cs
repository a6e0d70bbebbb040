/*
 * Builds the Open Inventor subgraph for a polyline under a new child of the given root: a color, a
 * draw style and a line set placed directly in the child's separator, which is named and tagged.
 * All lines share one vertex list, and per-line counts split it into separate strips. Dashed lines
 * are moved to the selection z offset and drawn with a stipple pattern.
 */
using System.Collections.Generic;
using OIV.Inventor;
using OIV.Inventor.Nodes;
using Velroren.Production.Common.Visualization.Drawing.Impl.Automation;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    internal class PolylineViewObjectFactory : IPolylineViewObjectFactory
    {
        public IViewObject Create(
            IViewObject root,
            IReadOnlyList<IReadOnlyList<Coordinates2D<OivCT>>> lines,
            System.Drawing.Color color, bool isDashed)
        {
            var viewObject = root.Create();
            CreateOIV(viewObject, lines, color, isDashed);
            return viewObject;
        }

        private void CreateOIV(
            IViewObject viewObject,
            IReadOnlyList<IReadOnlyList<Coordinates2D<OivCT>>> lines,
            System.Drawing.Color color, bool isDashed)
        {
            var viewObjectSeparator = viewObject.GetSoSeparator() as SoSeparator;
            viewObjectSeparator.SetName("polylineSeparator");

            // Dashed lines sit at LayerZValues.SelectionOffset instead of 0, placing them at a
            // different depth than solid ones.
            float zValue = isDashed ? LayerZValues.SelectionOffset : 0f;

            List<SbVec3f> pntList = new List<SbVec3f>();
            // Example: two lines of 2 and 5 points give numVertices {2, 5}, so the line set draws
            // one segment and then a four-segment strip.
            int[] numVertices = new int[lines.Count];
            for (int i = 0; i < lines.Count; i++)
            {
                for (int j = 0; j < lines[i].Count; j++)
                {
                    pntList.Add(new SbVec3f((float)lines[i][j].X, (float)lines[i][j].Y, zValue));
                }
                numVertices[i] = lines[i].Count;
            }

            var polylineLineSet = new SoLineSet();
            polylineLineSet.numVertices.SetValues(0, numVertices);

            SoVertexProperty lineVertexProperty = new SoVertexProperty();
            lineVertexProperty.vertex.SetValues(0, pntList.ToArray());
            polylineLineSet.vertexProperty.Value = lineVertexProperty;
            UserDataUtility.SetUserData(
                polylineLineSet,
                "PolylineShapeCountProperty", "", ""
            );

            var lineColor = new SoBaseColor();
            lineColor.rgb.SetValue(
                color.R / 255f,
                color.G / 255f,
                color.B / 255f);
            UserDataUtility.SetUserData(
                lineColor,
                "ColorProperty", "", ""
            );

            SoDrawStyle lineDrawStyle = new SoDrawStyle();
            lineDrawStyle.lineWidth.Value = 3f;
            if (isDashed)
            {
                // The 16-bit stipple alternates set and clear bits, and the scale factor 6
                // stretches each bit to 6 pixels, giving dashes and gaps of equal length.
                lineDrawStyle.linePattern.Value = 0b1010101010101010;
                lineDrawStyle.linePatternScaleFactor.Value = 6;
            }

            viewObjectSeparator.AddChild(lineColor);
            viewObjectSeparator.AddChild(lineDrawStyle);
            viewObjectSeparator.AddChild(polylineLineSet);
            UserDataUtility.SetUserData(
                viewObjectSeparator,
                "PolylineViewObject", "", ""
            );
        }
    }
}
