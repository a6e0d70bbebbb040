// Written for this build: the first commit's map-server layer lists the legend images of its WMS
// layers with this legend entry but no part holds it.
using System;

namespace Velroren.Production.Ofm.Charts.Mapping.ViewModel
{
    /// <summary>A legend entry shown as the image at a URL (a WMS layer's legend graphic).</summary>
    public class ImageUrlViewModel
    {
        public ImageUrlViewModel(Uri imageUrl)
        {
            ImageUrl = imageUrl;
        }

        public Uri ImageUrl { get; }
    }
}
