using System.Windows.Controls;

namespace Velroren.Production.Engineering.UI.Ribbon
{
    /// <summary>A view that carries its own ribbon; a dialog shows it unscrolled.</summary>
    public class RibbonView : ContentControl
    {
        private IRibbonService _service;

        /// <summary>The service that fills the view's ribbon; setting one shows a ribbon that it fills.</summary>
        public IRibbonService Service
        {
            get { return _service; }
            set
            {
                _service = value;
                if (value == null)
                    return;
                var ribbon = new PipesimRibbon();
                Content = ribbon;
                value.InitRibbon(ribbon);
            }
        }
    }
}
