/*
 * Holds the three cursor position strings the status bar shows: model, geographic and screen
 * coordinates. The title is empty. Each setter stores the text and raises a change notification on
 * every assignment, even when the value is unchanged, so bindings refresh on each cursor update.
 */
namespace Velroren.Production.Engineering.GISNetwork.ViewModels
{
    using System.Diagnostics.CodeAnalysis;

    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure;

    public class StatusBarViewModel : ViewModel
    {
        private string cursorModelCoordinatesString;
        private string cursorGeographicCoordinatesString;
        private string cursorScreenCoordinatesString;

        public string CursorGeographicCoordinatesString
        {
            get
            {
                return this.cursorGeographicCoordinatesString;
            }
            set
            {
                // Unlike the setters in ResultVariableDefinition, no equality check guards the
                // notification.
                this.cursorGeographicCoordinatesString = value;
                this.OnPropertyChanged(() => this.CursorGeographicCoordinatesString);
            }
        }

        public string CursorModelCoordinatesString
        {
            get
            {
                return this.cursorModelCoordinatesString;
            }
            set
            {
                this.cursorModelCoordinatesString = value;
                this.OnPropertyChanged(() => this.CursorModelCoordinatesString);
            }
        }

        public string CursorScreenCoordinatesString 
        {
            get
            {
                return this.cursorScreenCoordinatesString;
            }
            set
            {
                this.cursorScreenCoordinatesString = value;
                this.OnPropertyChanged(() => this.CursorScreenCoordinatesString);
            }
        }

        public override string Title
        {
            get { return string.Empty; }
        }
    }
}
