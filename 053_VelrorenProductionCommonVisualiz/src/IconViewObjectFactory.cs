/*
 * Builds a flat textured quad showing an image at its pixel size, centered on the origin, inside a
 * new view object's separator. If the view object has no separator, it is returned without
 * geometry.
 */
using OIV.Inventor.Nodes;
using Velroren.Production.Common.Visualization.Primitives;
using OIV.Inventor;
using System;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    public class IconViewObjectFactory : IIconViewObjectFactory
    {
        public IViewObject Create(IViewObject root, IImageWrapper image)
        {
            var viewObject = root.Create();

            object theSeparator = viewObject.GetSoSeparator();
            if (theSeparator != null)
            {
                CreateOIV(theSeparator, image);
            }

            return viewObject;
        }

        private void CreateOIV(object theSeparator, IImageWrapper image)
        {
            SoSeparator sep = theSeparator as SoSeparator;

            SoTexture2 tex = new SoTexture2();
            // Four components per pixel, so the image data is read as RGBA.
            tex.image.SetValue(new SbVec2i32(image.Width, image.Height), 4, image.Image);

            SoTextureCoordinate2 texCrds = new SoTextureCoordinate2();
            // Texture coordinates are inset by half a texel so that the corners sample texel
            // centers; a 64-pixel width gives dX = 0.0078125. The t axis runs opposite to y, so
            // vertex 0 at (-w, -h) gets t near 1.
            var dX = (0.5f / Convert.ToSingle(image.Width));
            var dY = (0.5f / Convert.ToSingle(image.Height));
            texCrds.point.Set1Value(0, dX, 1f - dY);
            texCrds.point.Set1Value(1, 1f - dX, 1f - dY);
            texCrds.point.Set1Value(2, 1f - dX, dY);
            texCrds.point.Set1Value(3, dX, dY);

            // Half-extents centre the quad: a 64 by 32 image spans x from -32 to 32 and y from -16
            // to 16.
            var w = (image.Width / 2f);
            var h = (image.Height / 2f);

            SoCoordinate3 coord = new SoCoordinate3();
            coord.point[0] = new SbVec3f(-w, -h, 0);
            coord.point[1] = new SbVec3f(w, -h, 0);
            coord.point[2] = new SbVec3f(w, h, 0);
            coord.point[3] = new SbVec3f(-w, h, 0);

            var faceSet = new SoFaceSet();
            faceSet.numVertices.SetValue(4);

            var texBind = new SoTextureCoordinateBinding();
            texBind.value.Value = SoTextureCoordinateBinding.Bindings.PER_VERTEX;

            var material = new SoMaterial();
            material.ambientColor.SetValue(.7f, .7f, .7f);
            material.diffuseColor.SetValue(1f, 1f, 1f);

            sep.AddChild(material);
            sep.AddChild(tex);
            sep.AddChild(texCrds);
            sep.AddChild(coord);
            sep.AddChild(texBind);
            sep.AddChild(faceSet);
        }
    }
}
