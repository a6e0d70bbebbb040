using System;
using System.ComponentModel;
using System.Windows.Media;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Skin View Model Interface
    /// </summary>
    public interface ISkinViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Returns nothing, so callers see any change to Image by reading it again or through
        /// PropertyChanged.
        /// </summary>
        void Update();

        /// <summary>
        /// Returns the image to display on the UI.
        /// </summary>
        ImageSource Image { get; }
    }
}
