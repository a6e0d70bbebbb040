/*
 * Adapts a MessageEntry for display. The constructor stores the entry and wraps its Study in a
 * child StudyViewModel registered through RegisterContent. The title is always empty, and the icon
 * is picked from the entry's severity.
 */
namespace Velroren.Production.Engineering.Desktop
{
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Desktop.Views.Shell;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.UI;
    using Velroren.Production.Engineering.UI.Infrastructure;
    using System.Windows.Media;

    /// <summary>
    /// Message entry view model
    /// </summary>
    public class MessageEntryViewModel : ViewModel
    {
        private readonly StudyViewModel studyViewModel;
        private MessageEntry messageEntry;

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageEntryViewModel"/> class.
        /// </summary>
        /// <param name="messageEntry">The message entry.</param>
        public MessageEntryViewModel(MessageEntry messageEntry)
        {
            // A null entry makes the next line throw when it reads Study.
            this.Entry = messageEntry;
            // The value returned by RegisterContent is kept, so Study exposes the registered
            // child.
            this.studyViewModel = RegisterContent<StudyViewModel>(new StudyViewModel(messageEntry.Study));
        }

        #region Public Properties

        /// <summary>
        /// Gets the entry.
        /// </summary>
        /// <value>The entry.</value>
        public MessageEntry Entry
        {
            get
            {
                return this.messageEntry;
            }

            // Only the constructor sets it, so the entry stays fixed for the life of this view
            // model.
            private set
            {
                this.messageEntry = value;
            }
        }

        public StudyViewModel Study
        {
            get
            {
                return this.studyViewModel;
            }
        }

        public override string Title
        {
            get
            {
                return string.Empty;
            }
        }

        public override ImageSource Image
        {
            get
            {
                // Information maps to the application icon and Notable to the info icon; every
                // icon uses the Size16 variant. For example, Warning gives the warning image.
                switch (this.Entry.SeverityLevel)
                {
                    case JournalEntrySeverity.Information:
                        return ImageKey.Pipesim.ToImageSource(ImageSizes.Size16);
                    case JournalEntrySeverity.Error:
                        return ImageKey.Error.ToImageSource(ImageSizes.Size16);
                    case JournalEntrySeverity.Notable:
                        return ImageKey.Info.ToImageSource(ImageSizes.Size16);
                    case JournalEntrySeverity.Warning:
                        return ImageKey.Warning.ToImageSource(ImageSizes.Size16);
                }
                // Any severity not listed above yields null, meaning no image.
                return null;
            }
        }

        #endregion
    }
}
