using System;
using System.Windows;
using Microsoft.Win32;

namespace Velroren.Production.Engineering.Simulation.Olga.UI
{
    /// <summary>
    /// The converter's main window: the model file, the case file, and the messages the
    /// conversion reports.
    /// </summary>
    public partial class Pipesim2OlgaUI : Window
    {
        public Pipesim2OlgaUI()
        {
            this.InitializeComponent();
            Logger.MessageWritten += (message, type) => this.messagesListBox.Items.Add(type + ": " + message);
        }

        private void OnBrowseModel(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFileDialog { Filter = "Models (*.pips)|*.pips" };
            if (dialog.ShowDialog(this) == true)
            {
                this.modelTextBox.Text = dialog.FileName;
            }
        }

        private void OnBrowseCase(object sender, RoutedEventArgs e)
        {
            var dialog = new SaveFileDialog();
            if (dialog.ShowDialog(this) == true)
            {
                this.caseTextBox.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// Convert starts the model services, converts and shuts them down; Write then writes the
        /// case. A failure is shown beside the messages.
        /// </summary>
        private void OnConvert(object sender, RoutedEventArgs e)
        {
            try
            {
                var converter = new Pipesim2Olga();
                converter.Convert(this, this.modelTextBox.Text);
                converter.Write(this.caseTextBox.Text);
            }
            catch (Exception ex)
            {
                this.messagesListBox.Items.Add(MessageType.mtError + ": " + ex.Message);
            }
        }

        private void OnAbout(object sender, RoutedEventArgs e)
        {
            new AboutWindow { Owner = this }.ShowDialog();
        }
    }
}
