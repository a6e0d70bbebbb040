// Written for this build: the first commit uses this view model of the chart common library but
// no part holds it. Only the members that its callers use.
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Velroren.Production.Ofm.Charts.Common.Controls;
using Velroren.Production.Ofm.Charts.Common.Models;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// An image placed on a chart over its stored ChartImageBox.
    /// </summary>
    public class ChartImageViewModel : ImagePositionableItem
    {
        public ChartImageViewModel(ChartImageBox model, bool canEdit = true)
        {
            Model = model;
            ImageModel = model;
            CanEdit = canEdit;
            Content = ToImageSource(model.Image?.Image);
        }

        public ChartImageBox ImageModel { get; }

        /// <summary>
        /// The stored picture as a WPF image (null for none).
        /// </summary>
        private static ImageSource ToImageSource(System.Drawing.Image image)
        {
            if (image == null)
            {
                return null;
            }

            var stream = new MemoryStream();
            image.Save(stream, ImageFormat.Png);
            stream.Position = 0;
            var bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.StreamSource = stream;
            bitmap.EndInit();
            bitmap.Freeze();
            return bitmap;
        }
    }
}
