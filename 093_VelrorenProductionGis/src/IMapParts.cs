using Velroren.Production.Gis.Map;
using Velroren.Production.Gis.Toc;
using Velroren.Production.Gis.OverviewMap;
using Velroren.Production.Gis.ToolBar;
using Velroren.Production.Gis.StatusBar;
using Velroren.Production.Gis.Layout;

namespace Velroren.Production.Gis
{
    /// <summary>
    /// Defines action and properties that allow access to the parts of the map control.
    /// 
    /// The object is created at map component creation time and is available as a property of the map component.
    /// </summary>
    public interface IMapParts
    {
        #region Maps

        /// <summary>
        /// Gets or sets the map part.
        /// </summary>
        /// <value>The map part.</value>
        IMapPart MapPart { get; set; }

        /// <summary>
        /// Gets or sets the overview map part.
        /// </summary>
        /// <value>The overview map part.</value>
        IOverviewMapPart OverviewMapPart { get; set; }

        #endregion

        #region Components

        /// <summary>
        /// Gets or sets the toc part.
        /// </summary>
        /// <value>The toc part.</value>
        ITocPart TocPart { get; set; }

        /// <summary>
        /// Gets or sets the tool bar part.
        /// </summary>
        /// <value>The tool bar part.</value>
        IToolBarPart ToolBarPart { get; set; }

        /// <summary>
        /// Gets or sets the status bar part.
        /// </summary>
        /// <value>The status bar part.</value>
        IStatusBarPart StatusBarPart { get; set; }

        /// <summary>
        /// Gets or sets the layout part.
        /// </summary>
        /// <value>The layout part.</value>
        ILayoutPart LayoutPart { get; set; }

        /// <summary>
        /// Gets or sets the experimental codes.
        /// </summary>
        /// <value>The experimental codes.</value>
        #endregion

        object Custom { get; set; }

        /// <summary>
        /// Gets or sets the parent control.
        /// </summary>
        /// <value>The parent control.</value>
        object ParentControl { get; set; }
    }
}
