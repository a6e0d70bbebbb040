namespace Velroren.Production.Engineering.UI
{
    #region Using Directives

    using System;
    using System.Windows;
    using System.Windows.Media;

    #endregion

    /// <summary>
    ///   BrushKey type.
    /// </summary>
    public class BrushKey
    {
        #region Static Fields

        /// <summary>
        ///   The brush style URI.
        /// </summary>
        private static readonly Uri BrushStyleUri = new Uri(
            $"pack://application:,,,/{typeof(BrushKey).Namespace};component/Styles/BrushStyle.xaml",
            UriKind.RelativeOrAbsolute);

        /// <summary>
        ///   The resource dictionary lock.
        /// </summary>
        private static readonly object ResourceDictionaryLock = new object();
        #endregion

        #region Static Fields

        /// <summary>
        ///   The resource dictionary.
        /// </summary>
        private static ResourceDictionary _resourceDictionary;

        #endregion

        #region Constrtucors

        /// <summary>Initializes a new instance of the <see cref="BrushKey"/> class.</summary>
        /// <param name="key">The key.</param>
        internal BrushKey(string key)
        {
            Key = key;
        }

        #endregion

        #region Static properties

        /// <summary>
        ///   Gets the background medium.
        /// </summary>
        public static BrushKey BackgroundMedium
        {
            get
            {
                // Each access returns a new instance, so compare Key rather than references.
                return new BrushKey("BackgroundMediumBrush");
            }
        }

        /// <summary>
        ///   Gets the background selected.
        /// </summary>
        public static BrushKey BackgroundSelected
        {
            get
            {
                return new BrushKey("BackgroundSelectedBrush");
            }
        }

        #endregion

        #region Public properties

        /// <summary>Gets the key.</summary>
        public string Key { get; private set; }

        #endregion

        #region Public methods

        /// <summary>
        ///   Converts to drawingcolor.
        /// </summary>
        /// <returns>Drawing color instance.</returns>
        public System.Drawing.Color ToDrawingColor()
        {
            var mediaColor = ToSolidColor();
            // Alpha is carried over, so a missing brush stays transparent in System.Drawing.
            return System.Drawing.Color.FromArgb((byte)mediaColor.A, mediaColor.R, mediaColor.G, mediaColor.B);
        }

        /// <summary>Converts to <see cref="Color"/>.</summary>
        /// <returns>Media color instance from brush resources, transparent color if not found.</returns>
        public Color ToSolidColor()
        {
            // Only the first call picks the source, under the lock so it loads once. An
            // Application created later is not picked up, because the cached dictionary is kept
            // for the process.
            lock (ResourceDictionaryLock)
            {
                if (_resourceDictionary == null)
                {
                    _resourceDictionary = LoadResourceDictionary();
                }
            }

            var item = _resourceDictionary[Key];

            if (item == null || ReferenceEquals(item, DependencyProperty.UnsetValue))
            {
                // Transparent color since we wont know what default color to use.
                return Colors.Transparent;
            }

            if (item is SolidColorBrush)
            {
                return ((SolidColorBrush)item).Color;
            }

            if (item is GradientBrush)
            {
                // Only the first stop is used, so a gradient collapses to a single colour.
                return ((GradientBrush)item).GradientStops[0].Color;
            }

            // Other brush kinds, such as image or visual brushes, give transparent.
            return Colors.Transparent;
        }

        #endregion
        #region Non-Public methods

        /// <summary>Loads the resource dictionary.</summary>
        /// <returns>Resource dictionary instance.</returns>
        private static ResourceDictionary LoadResourceDictionary()
        {
            // Without a WPF Application, the bundled style file is loaded instead. The pack URI
            // uses the namespace as the assembly name, so both must stay equal.
            return Application.Current == null
                       ?
                           new ResourceDictionary { Source = BrushStyleUri }
                       : Application.Current.Resources;
        }

        #endregion
    }
}
