// Written for this build: the template manager asks for a new template's name with this dialog,
// but no part of the first commit holds it.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Velroren.Production.Ofm.TemplateManager.View
{
    /// <summary>A small window that asks for a name; OK closes it with DialogResult true.</summary>
    public class TitleDialog : Window
    {
        public static readonly DependencyProperty TitleNameProperty = DependencyProperty.Register(
            "TitleName", typeof(string), typeof(TitleDialog), new FrameworkPropertyMetadata(string.Empty));

        public TitleDialog()
        {
            Title = "Template Name";
            SizeToContent = SizeToContent.WidthAndHeight;
            var nameBox = new TextBox { MinWidth = 240, Margin = new Thickness(8) };
            nameBox.SetBinding(TextBox.TextProperty, new Binding(nameof(TitleName)) { Source = this, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            var okButton = new Button { Content = "OK", IsDefault = true, Width = 75, Margin = new Thickness(8) };
            okButton.Click += (sender, e) => DialogResult = true;
            var cancelButton = new Button { Content = "Cancel", IsCancel = true, Width = 75, Margin = new Thickness(8) };
            var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Children = { okButton, cancelButton } };
            Content = new StackPanel { Children = { nameBox, buttons } };
        }

        public string TitleName
        {
            get { return (string)GetValue(TitleNameProperty); }
            set { SetValue(TitleNameProperty, value); }
        }
    }
}
