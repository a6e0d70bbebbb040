namespace Velroren.Production.Engineering.UI.Infrastructure
{
    using System.Reflection;
    using System.Windows.Media;
    using Common;
    using Model.StandardDomain.Properties;

    /// <summary> Represents a dummy view model. </summary>
    /// <remarks> This class is used as fallback view model when the view model is not available. </remarks>
    [Obfuscation(ApplyToMembers = false, Exclude = true, Feature = "renaming", StripAfterObfuscation = true)]
    internal class DummyViewModel : ViewModel
    {

        private readonly string _title;

        private readonly ImageSource _image;

        /// <summary>
        /// A null, empty or whitespace title becomes CoreStrings.Pipesim. A null image becomes the
        /// Pipesim image at Image16 size. Callers may therefore pass either argument as null.
        /// </summary>
        public DummyViewModel(string title, ImageSource imageSource)
        {
            _title = string.IsNullOrWhiteSpace(title) ? CoreStrings.Pipesim : title;
            _image = imageSource ?? ImageKey.Pipesim.ToImageSource(ImageSizes.Image16);
        }

        /// <inheritdoc />
        public override string Title
        {
            get { return _title; }
        }

        /// <inheritdoc />
        public override ImageSource Image
        {
            get { return _image; }
        }
    }
}
