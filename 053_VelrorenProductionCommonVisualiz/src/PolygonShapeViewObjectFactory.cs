/*
 * Builds the Open Inventor subgraph for a filled polygon under a new child of the given root. All
 * lines share one face set: their points are flattened into a single vertex list at z = 0, and
 * per-line counts tell the face set where each face ends. The same face set is added twice, once
 * under an outline separator drawn as lines of width 4 and once under a half-transparent filled
 * separator, both in the given color.
 */
using System.Collections.Generic;
using OIV.Inventor;
using OIV.Inventor.Nodes;
using Velroren.Production.Common.Visualization.Drawing.Impl.Automation;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    internal class PolygonShapeViewObjectFactory : IPolygonShapeViewObjectFactory
    {
        public IViewObject Create(
            IViewObject root,
            IReadOnlyList<IReadOnlyList<Coordinates2D<OivCT>>> lines,
            System.Drawing.Color color)
        {
            var viewObject = root.Create();
            CreateOIV(viewObject, lines, color);
            return viewObject;
        }

        private void CreateOIV(
            IViewObject viewObject,
            IReadOnlyList<IReadOnlyList<Coordinates2D<OivCT>>> lines,
            System.Drawing.Color color)
        {
            // If the child's node is not an SoSeparator, this cast gives null and the AddChild
            // calls at the end throw.
            var viewObjectSeparator = viewObject.GetSoSeparator() as SoSeparator;

            List<SbVec3f> pntList = new List<SbVec3f>();
            // Example: lines with 3 and 4 points give numVertices {3, 4} and seven points in
            // pntList.
            int[] numVertices = new int[lines.Count];
            for (int i = 0; i < lines.Count; i++)
            {
                for (int j = 0; j < lines[i].Count; j++)
                {
                    pntList.Add(new SbVec3f((float)lines[i][j].X, (float)lines[i][j].Y, 0));
                }
                numVertices[i] = lines[i].Count;
            }

            SoFaceSet polygonFaceSet = new SoFaceSet();
            polygonFaceSet.numVertices.SetValues(0, numVertices);

            SoVertexProperty lineVertexProperty = new SoVertexProperty();
            lineVertexProperty.vertex.SetValues(0, pntList.ToArray());
            polygonFaceSet.vertexProperty.Value = lineVertexProperty;
            UserDataUtility.SetUserData(
                polygonFaceSet,
                "PolygonShapeCountProperty", "", ""
            );

            var polygonLineSeparator = new SoSeparator();

            var drawStyle = new SoDrawStyle();
            drawStyle.style.Value =
                SoDrawStyle.Styles.LINES;
            drawStyle.lineWidth.Value = (float)4;

            var lineColor = new SoBaseColor();
            // Color bytes are scaled to the 0 to 1 range, so R = 255 becomes 1.0.
            lineColor.rgb.SetValue(
                color.R / 255f,
                color.G / 255f,
                color.B / 255f);

            polygonLineSeparator.AddChild(drawStyle);
            polygonLineSeparator.AddChild(lineColor);
            // The line draw style stays inside this separator, so the filled copy of the face set
            // below is not drawn as lines.
            polygonLineSeparator.AddChild(polygonFaceSet);

            var polygonSeparator = new SoSeparator();

            var material = new SoMaterial();
            material.transparency.SetValue(0.5f);
            material.diffuseColor.SetValue(
                color.R / 255f,
                color.G / 255f,
                color.B / 255f);
            UserDataUtility.SetUserData(
                material,
                "PolygonColorProperty", "", ""
            );

            var shapeHints = new SoShapeHints();
            // UNKNOWN_FACE_TYPE makes Open Inventor treat faces as possibly concave rather than
            // assume convex ones.
            shapeHints.faceType.Value = SoShapeHints.FaceTypes.UNKNOWN_FACE_TYPE;
            shapeHints.vertexOrdering.Value = SoShapeHints.VertexOrderings.CLOCKWISE;

            polygonSeparator.AddChild(material);
            polygonSeparator.AddChild(shapeHints);
            polygonSeparator.AddChild(polygonFaceSet);
            UserDataUtility.SetUserData(
                polygonSeparator,
                "PolygonViewObject", "", ""
            );

            viewObjectSeparator.AddChild(polygonLineSeparator);
            viewObjectSeparator.AddChild(polygonSeparator);
        }
    }
}
