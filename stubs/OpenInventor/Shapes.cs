// Stand-in for Open Inventor .NET (OIV.Inventor), which can't be had here: property nodes and
// shapes that only hold their field values. Nothing is rendered.
using OIV.Inventor;
using OIV.Inventor.Fields;

namespace OIV.Inventor.Nodes
{
    public class SoBaseColor : SoNode
    {
        public readonly SoMFColor rgb = new SoMFColor();
    }

    public class SoTranslation : SoNode
    {
        public readonly SoSFVec3f translation = new SoSFVec3f();
    }

    public class SoScale : SoNode
    {
        public readonly SoSFVec3f scaleFactor = new SoSFVec3f();
    }

    public class SoRotation : SoNode
    {
        public readonly SoSField<SbRotation> rotation = new SoSField<SbRotation>();
    }

    public class SoRotationXYZ : SoNode
    {
        public enum AxisType { X, Y, Z }

        public readonly SoSField<AxisType> axis = new SoSField<AxisType>();
        public readonly SoSField<float> angle = new SoSField<float>();
    }

    public class SoTransform : SoNode
    {
        public readonly SoSFVec3f translation = new SoSFVec3f();
        public readonly SoSField<SbRotation> rotation = new SoSField<SbRotation>();
        public readonly SoSFVec3f scaleFactor = new SoSFVec3f();
    }

    public class SoCoordinate3 : SoNode
    {
        public readonly SoMFVec3f point = new SoMFVec3f();
    }

    public class SoDrawStyle : SoNode
    {
        public enum Styles { FILLED, LINES, POINTS, INVISIBLE }

        public readonly SoSField<Styles> style = new SoSField<Styles>();
        public readonly SoSField<float> lineWidth = new SoSField<float>();
        public readonly SoSField<float> pointSize = new SoSField<float>();
        public readonly SoSField<ushort> linePattern = new SoSField<ushort>();
        public readonly SoSField<int> linePatternScaleFactor = new SoSField<int>();
    }

    public class SoMaterial : SoNode
    {
        public readonly SoMFColor ambientColor = new SoMFColor();
        public readonly SoMFColor diffuseColor = new SoMFColor();
        public readonly SoMField<float> transparency = new SoMField<float>();
    }

    public class SoFont : SoNode
    {
        public enum RenderStyles { POLYGON, TEXTURE, LINES }

        public readonly SoSField<string> name = new SoSField<string>();
        public readonly SoSField<float> size = new SoSField<float>();
        public readonly SoSField<RenderStyles> renderStyle = new SoSField<RenderStyles>();
    }

    public class SoText2 : SoNode
    {
        public enum Justifications { LEFT, RIGHT, CENTER }

        public readonly SoMField<string> stringField = new SoMField<string>();
        public readonly SoSField<Justifications> justification = new SoSField<Justifications>();
    }

    public class SoText3 : SoNode
    {
        public enum Justifications { LEFT, RIGHT, CENTER }

        public readonly SoMField<string> stringField = new SoMField<string>();
        public readonly SoSField<Justifications> justification = new SoSField<Justifications>();
    }

    public class SoTextProperty : SoNode
    {
        public enum AlignmentVs { TOP, HALF, BASELINE, BOTTOM }

        public readonly SoSField<AlignmentVs> alignmentV = new SoSField<AlignmentVs>();
    }

    public class SoVertexProperty : SoNode
    {
        public enum Bindings { OVERALL, PER_PART, PER_FACE, PER_VERTEX }

        public readonly SoMFVec3f vertex = new SoMFVec3f();
        public readonly SoSField<Bindings> materialBinding = new SoSField<Bindings>();
        public readonly SoMField<uint> orderedRGBA = new SoMField<uint>();
    }

    public class SoNonIndexedShape : SoNode
    {
        public readonly SoSField<SoNode> vertexProperty = new SoSField<SoNode>();
    }

    public class SoFaceSet : SoNonIndexedShape
    {
        public readonly SoMField<int> numVertices = new SoMField<int>();
    }

    public class SoLineSet : SoNonIndexedShape
    {
        public readonly SoMField<int> numVertices = new SoMField<int>();
    }

    public class SoTriangleStripSet : SoNonIndexedShape
    {
        public readonly SoMField<int> numVertices = new SoMField<int>();
    }

    public class SoTriangleSet : SoNonIndexedShape
    {
        public readonly SoSField<int> numTriangles = new SoSField<int>();
    }

    public class SoPointSet : SoNonIndexedShape
    {
        public readonly SoSField<int> numPoints = new SoSField<int>();
    }

    public class SoTextureCoordinateBinding : SoNode
    {
        public enum Bindings { PER_VERTEX, PER_VERTEX_INDEXED }

        public readonly SoSField<Bindings> value = new SoSField<Bindings>();
    }

    public class SoTextureCoordinate2 : SoNode
    {
        public readonly SoMFVec2f point = new SoMFVec2f();
    }

    public class SoTexture : SoNode
    {
        public enum InternalFormats { AUTO_INTERNAL_FORMAT, RGBA8 }

        public readonly SoSField<InternalFormats> internalFormat = new SoSField<InternalFormats>();
    }

    public class SoTexture2 : SoTexture
    {
        public readonly SoSFImage image = new SoSFImage();
    }

    public class SoShapeHints : SoNode
    {
        public enum VertexOrderings { UNKNOWN_ORDERING, CLOCKWISE, COUNTERCLOCKWISE }

        public enum FaceTypes { UNKNOWN_FACE_TYPE, CONVEX }

        public readonly SoSField<VertexOrderings> vertexOrdering = new SoSField<VertexOrderings>();
        public readonly SoSField<FaceTypes> faceType = new SoSField<FaceTypes>();
    }

    public class SoLightModel : SoNode
    {
        public enum Models { BASE_COLOR, PHONG }

        public readonly SoSField<Models> model = new SoSField<Models>();
    }

    public class SoCamera : SoNode
    {
        public void ScaleHeight(float factor)
        {
            var orthographic = this as SoOrthographicCamera;
            if (orthographic != null)
                orthographic.height.Value *= factor;
        }

        public SbViewVolume GetViewVolume()
        {
            var orthographic = this as SoOrthographicCamera;
            return new SbViewVolume(position.Value, orthographic != null ? orthographic.height.Value : 2, aspectRatio.Value);
        }

        public enum ViewportMappings { CROP_VIEWPORT_FILL_FRAME, ADJUST_CAMERA, LEAVE_ALONE }

        public readonly SoSField<ViewportMappings> viewportMapping = new SoSField<ViewportMappings>();
        public readonly SoSFVec3f position = new SoSFVec3f();
        public readonly SoSField<float> aspectRatio = new SoSField<float>();
    }

    public class SoPerspectiveCamera : SoCamera
    {
    }

    public class SoOrthographicCamera : SoCamera
    {
        public readonly SoSField<float> height = new SoSField<float>();
    }
}
