/*
 * Exposes a Comment's background colour and font settings for editing and writes each edit back
 * into the model inside a transaction. The constructor fills an embedded FontViewModel from the
 * model and then subscribes to its property changes. From then on, edits made in the font editor
 * pass through Font_PropertyChanged to the matching Update method, which writes the model and
 * raises a notification. The colour and name updates skip the write when the stored value already
 * matches. The background colour goes through its own property setter in the same way.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Media;

using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Chart;

namespace Velroren.Production.Engineering.Views
{
    public class CommentViewModel : DomainObjectPropertyBagViewModel<Comment>
    {
        public CommentViewModel(Comment domainObject)
            : base(domainObject)
        {
            // The font is filled before the subscription is registered, so these first assignments
            // are not handled by Font_PropertyChanged and written back as transactions.
            this.Font = this.RegisterContent(new FontViewModel());
            this.UpdateFontFromModel();

            this.RegisterSubscription(new NotifyPropertyChangedSubscription(this.Font, Font_PropertyChanged));

            this.IsOptionalHelpEnabled = false;
        }

        public System.Windows.Media.Color BackgroundMediaColor 
        {
            get
            {
                // The model stores the colour as an integer, and Yellow is passed as the fallback
                // colour for the conversion.
                return ColorUtility.IntToColor(this.DataSource.BackgroundColor, System.Windows.Media.Colors.Yellow);
            }

            set
            {
                // Comparing in the integer form the model stores avoids a transaction and a
                // notification when the picked colour equals the current one.
                var iColor = ColorUtility.ColorToInt(value);
                if (iColor == this.DataSource.BackgroundColor)
                {
                    return;
                }

                TransactionHelper.InsideTransaction(
                  this.DataSource,
                  t => { this.DataSource.BackgroundColor = iColor; });

                // The notification names BackgroundColor, not this property's own name.
                this.OnPropertyChanged("BackgroundColor");
            }
        }

        public FontViewModel Font { get; private set; }

        private void UpdateFontFromModel()
        {
            // Only name, size and colour are read from the model, so the bold, italic and
            // underline options are hidden.
            this.Font.IsBoldVisible = false;
            this.Font.IsItalicVisible = false;
            this.Font.IsUnderlinedVisible = false;
            this.Font.FontFamily = new System.Drawing.FontFamily(this.DataSource.FontName);
            this.Font.FontSize = this.DataSource.FontSize;
            // Red is the fallback colour passed for the font colour conversion.
            this.Font.FontColor = ColorUtility.IntToColor(this.DataSource.FontColor, System.Windows.Media.Colors.Red);
        }

        /// <summary>
        /// Each handled font property name maps to one model write. "Font" is raised for every
        /// change, including names not handled here.
        /// </summary>
        void Font_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "FontColor")
            {
                this.UpdateFontColor(this.Font.FontColor);
            }
            else if (e.PropertyName == "FontSize")
            {
                this.UpdateFontSize(this.Font.FontSize);
            }
            else if (e.PropertyName == "FontFamily")
            {
                this.UpdateFontName(this.Font.FontFamily);
            }
            this.OnPropertyChanged("Font");
        }

        private void UpdateFontName(System.Drawing.FontFamily fontFontFamily)
        {
            if (this.DataSource.FontName == fontFontFamily.Name)
            {
                return;
            }
            TransactionHelper.InsideTransaction(
                 this.DataSource,
                 t => { this.DataSource.FontName = fontFontFamily.Name; });

            this.OnPropertyChanged("FontName");
        }

        /// <summary>
        /// Unlike the colour and name updates, this writes and notifies even when the size is
        /// unchanged.
        /// </summary>
        private void UpdateFontSize(double size)
        {
            TransactionHelper.InsideTransaction(
                 this.DataSource,
                 t => { this.DataSource.FontSize = size; });

            this.OnPropertyChanged("FontSize");
        }

        private void UpdateFontColor(System.Windows.Media.Color color)
        {
            var iColor = ColorUtility.ColorToInt(color);
            if (iColor == this.DataSource.FontColor)
            {
                return;
            }

            TransactionHelper.InsideTransaction(
                  this.DataSource,
                  t => { this.DataSource.FontColor = iColor; });

            this.OnPropertyChanged("FontColor");
        }
    }
}
