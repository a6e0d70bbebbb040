/*
 * Code-behind for the optimizer task view: it loads the XAML and takes the inner text box of
 * read-only labeled unit text controls out of the keyboard tab order.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Primitives;

namespace Velroren.Production.Engineering.Simulation.WellOptimizer
{
    [ExcludeFromCodeCoverage]
    public partial class WellOptimizerTaskView
    {
        public WellOptimizerTaskView()
        {
            // Any exception from InitializeComponent is written to the console and swallowed, so
            // the constructor still returns a view.
            try
            {
                InitializeComponent();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        /// <summary>
        /// Only read-only LabledUnitTextControl senders are changed; other senders, or a control
        /// with no TextBox child found, are left as they are.
        /// </summary>
        private void FrameworkElement_OnLoaded(object sender, RoutedEventArgs e)
        {
            if (sender is LabledUnitTextControl labletTextbox)
            {
                if (labletTextbox.IsReadOnly)
                {
                    TextBox textBoxPart = labletTextbox.FindChild<TextBox>(string.Empty);

                    if (textBoxPart != null)
                    {
                        textBoxPart.IsTabStop = false;
                    }
                }
            }
        }
    }
}
