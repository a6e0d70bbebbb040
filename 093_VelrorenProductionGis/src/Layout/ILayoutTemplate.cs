/*
 * Declares the settings of a layout template: a name, an integer width and height, flags for a
 * Toc, a scale bar, a north arrow and whether all layers appear in the Toc, Toc margins and width
 * percent, and the north arrow and scale bar sizes.
 */
namespace Velroren.Production.Gis.Layout
{
     public interface ILayoutTemplate
    {
	string Name
        {
            get;
            set;
        }

        bool HasToc
        {
            get;
            set;
        }

        bool HasScaleBar
        {
            get;
            set;
        }

        bool HasAllTocLayers
        {
            get;
            set;
        }

        int Width
        {
            set;
            get;
        }

        int Height
        {
            set;
            get;
        }
        int TocLeftMargin
        {
            set;
            get;
        }

        int TocRightMargin
        {
            set;
            get;
        }

        int TocTopMargin
        {
            set;
            get;
        }

        int TocBottomMargin
        {
            set;
            get;
        }

        /// <summary>
        /// An int, so the Toc's width share is set in whole percents.
        /// </summary>
        int TocWidthPercent
        {
            set;
            get;
        }

        int NorthArrowSize
        {
            set;
            get;
        }

        bool HasNorthArrow
        {
            set;
            get;
        }

        int ScaleBarSize
        {
            set;
            get;
        }
    }
}
