/*
 * Builds a textured rectangle for a raster image under a new child of a given view object. Create
 * makes the child; if the child exposes an Open Inventor separator, CreateOIV fills it with
 * material, texture, texture coordinates, corner coordinates, binding and a four-vertex face set,
 * in that order. Every rectangle is placed at the depth passed to the constructor.
 */
using System;
using OIV.Inventor.Nodes;
using Velroren.Production.Common.Visualization.Drawing.Impl.Automation;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    public sealed class ImageViewObjectFactory : IImageViewObjectFactory
    {
        private readonly float _renderingZ;

        public ImageViewObjectFactory(float z)
        {
            _renderingZ = z;
        }

        public IViewObject Create(IViewObject root, IImageWrapper image, Bounds<Coordinates2D<OivCT>> bounds)
        {
            IViewObject imageRoot = root.Create();
            // When the child has no separator, it is still returned, but it holds no geometry.
            object separator = imageRoot.GetSoSeparator();

            if (separator != null)
                CreateOIV(separator, image, bounds);

            return imageRoot;
        }

        private void CreateOIV(object theSeparator, IImageWrapper imageWrapper, Bounds<Coordinates2D<OivCT>> bounds)
        {
            SoSeparator separator = theSeparator as SoSeparator;
            Coordinates2D<OivCT> offsetMin = bounds.Min;
            // The second corner is passed on as a size (Max − Min), not as the far corner.
            Coordinates2D<OivCT> offsetSize = (bounds.Max - bounds.Min);

            // create image node
            byte[] rgba = imageWrapper.Image;
            SoTexture2 imageTexture2 = new SoTexture2();
            // The 4 is the number of components per pixel, so Image is read as RGBA bytes for
            // Width × Height pixels.
            imageTexture2.image.SetValue(new OIV.Inventor.SbVec2i32(imageWrapper.Width, imageWrapper.Height), 4, rgba);

            // create texture node
            SoTextureCoordinate2 textureCoordinate2 = new SoTextureCoordinate2();
            // A half-texel inset makes the corners sample the centres of the outermost texels
            // rather than their edges; for example, a width of 200 gives offsetX 0.0025.
            float offsetX = 0.5f / Convert.ToSingle(imageWrapper.Width);
            float offsetY = 0.5f / Convert.ToSingle(imageWrapper.Height);
            // The points run top-left, top-right, bottom-right, bottom-left in texture space (t =
            // 1 is the top row), and PER_VERTEX binding pairs them by index with the four corner
            // coordinates.
            textureCoordinate2.point.Set1Value(0, offsetX, 1.0f - offsetY);
            textureCoordinate2.point.Set1Value(1, 1.0f - offsetX, 1.0f - offsetY);
            textureCoordinate2.point.Set1Value(2, 1.0f - offsetX, offsetY);
            textureCoordinate2.point.Set1Value(3, offsetX, offsetY);

            // bounds node
            OivElementFactory factory = new OivElementFactory();
            SoCoordinate3 coordinate3 = factory.CreateSoCoordinate3(new Coordinates3D<OivCT>(offsetMin, _renderingZ), new Coordinates3D<OivCT>(offsetSize, _renderingZ));

            // set type of topology
            SoFaceSet faceSet = new SoFaceSet();
            faceSet.numVertices.SetValue(4);

            // set texture coordinates binding type
            SoTextureCoordinateBinding textureCoordinateBindingNode = new SoTextureCoordinateBinding();
            textureCoordinateBindingNode.value.Value = SoTextureCoordinateBinding.Bindings.PER_VERTEX;

			// set up material
            var materialNode = new SoMaterial();
            materialNode.ambientColor.SetValue(0.7f, 0.7f, 0.7f);
            materialNode.diffuseColor.SetValue(1f, 1f, 1f);

            // assemble separator
            separator.AddChild(materialNode);
            separator.AddChild(imageTexture2);
            separator.AddChild(textureCoordinate2);
            separator.AddChild(coordinate3);
            separator.AddChild(textureCoordinateBindingNode);
            separator.AddChild(faceSet);

            UserDataUtility.SetUserData(separator, "TileViewObject", "", "");
        }
    }
}
