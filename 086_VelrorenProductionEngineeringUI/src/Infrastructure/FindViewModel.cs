namespace Velroren.Production.Engineering.UI.Infrastructure
{
    using System;
    using Common;
    using Model.StandardDomain.Properties;
    using System.Reflection;
    using System.Windows.Media;
    using Common.Services;

    /// <summary> Represents the view model interacting with <see cref="IFindService"/> object. </summary>
    [Obfuscation(ApplyToMembers = false, Exclude = true, Feature = "renaming", StripAfterObfuscation = true)]
    public class FindViewModel : ViewModel
    {

        /// <summary> The find service. </summary>
        private readonly IFindService _findService;

        /// <summary>
        /// True will start the search from the start of the document, otherwise will start searching from the current selection.
        /// </summary>
        private bool _restart;

        /// <summary> The search text. </summary>
        private string _text;

        /// <summary> True if the search is case sensitive, otherwise false. </summary>
        private bool _isMatchCase;

        /// <summary> True if whole words should be searched, otherwise false. </summary>
        private bool _isMatchWord;

        /// <summary> True if the search should be performed from the end of a document up towards the position of caret, otherwise false. </summary>
        private bool _isSearchUp;

        /// <summary>
        /// Initializes a new instance of the <see cref="FindViewModel" /> class.
        /// </summary>
        /// <param name="findService">The find service.</param>
        /// <exception cref="ArgumentNullException">Thrown when one or more required arguments are null.</exception>
        public FindViewModel(IFindService findService)
        {
            // A find service is required, since every search and the options flag go through it.
            if (findService == null)
            {
                throw new ArgumentNullException("findService");
            }

            _findService = findService;
            _restart = true;
        }

        /// <inheritdoc />
        public override string Title
        {
            get { return CoreStrings.Find; }
        }

        /// <summary> Gets or sets the searched text. </summary>
        /// <value> The text to search for. </value>
        public string Text
        {
            get { return _text; }
            set
            {
                // Change notification fires only when the value really changes. The option setters
                // below follow the same rule.
                if (_text != value)
                {
                    _text = value;
                    OnPropertyChanged("Text");
                }
            }
        }

        /// <summary> True if the find options are supported by the search mechanism, otherwise false. </summary>
        /// <value> True if the find options are supported by the search mechanism, otherwise false. </value>
        public bool IsOptionsSupported
        {
            // This is read live from the service, and no change notification is ever raised for
            // it.
            get { return _findService.UseOptions; }
        }

        /// <summary> True if the search is case sensitive, otherwise false. </summary>
        /// <value> True if match case, false if not. </value>
        public bool IsMatchCase
        {
            get { return _isMatchCase; }
            set
            {
                if (_isMatchCase != value)
                {
                    _isMatchCase = value;
                    OnPropertyChanged("IsMatchCase");
                }
            }
        }

        /// <summary> True if whole words should be searched, otherwise false. </summary>
        /// <value> True if find complete word, false if not. </value>
        public bool IsMatchWord
        {
            get { return _isMatchWord; }
            set
            {
                if (_isMatchWord != value)
                {
                    _isMatchWord = value;
                    OnPropertyChanged("IsMatchWord");
                }
            }
        }

        /// <summary> True if the search should be performed from the end of a document up towards the position of caret, otherwise false. </summary>
        /// <value> True if search up, false if not. </value>
        public bool IsSearchUp
        {
            get { return _isSearchUp; }
            set
            {
                if (_isSearchUp != value)
                {
                    _isSearchUp = value;
                    OnPropertyChanged("IsSearchUp");
                }
            }
        }

        /// <inheritdoc />
        public override ImageSource Image
        {
            // The image is requested from ImageKey.Search on every read.
            get { return ImageKey.Search.ToImageSource(ImageSizes.Image16); }
        }

        /// <inheritdoc />
        protected override bool OnValidate()
        {
            // Empty or whitespace-only text is not valid.
            return !string.IsNullOrWhiteSpace(Text);
        }

        /// <inheritdoc />
        protected override bool OnCommit()
        {
            // _findService is readonly and checked in the constructor, so this condition always
            // holds.
            if (_findService != null)
            {
                // The restart flag is cleared before the options are built, so the options passed
                // here carry false for it.
                _restart = false;
                var options = new FindServiceOptions(_restart, IsMatchCase, IsMatchWord, IsSearchUp);
                // Each commit searches for the next match with the current option values. The base
                // commit result is returned afterwards.
                _findService.FindNext(Text, options);
            }

            return base.OnCommit();
        }

    }
}
