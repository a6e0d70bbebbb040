namespace Velroren.Production.Engineering.UI
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Input;
    using System.Windows.Media;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.System;

    /// <summary>
    /// Represents an image key for an image within a resource dictionary.
    /// </summary>
    public partial class ImageKey
    {
        #region Fields
        /// <summary>
        /// The empty key.
        /// </summary>
        private static ImageKey _emptyKey;
        #endregion

        #region Ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="ImageKey"/> class.
        /// </summary>
        /// <param name="key">
        /// The key.
        /// </param>
        /// <param name="oneSize">
        /// Source size of this image
        /// </param>
        /// <param name="toplefthotspot"> True - 'top-left' hot spot, False - 'center' hot spot. Used when converting image to a cursor.</param>
        internal ImageKey(string key, int oneSize = int.MinValue, bool toplefthotspot = false)
        {
            // Keys are stored exactly as given. The constructor is internal, so code outside this
            // assembly can only use the keys this class exposes.
            Key = key;
            // int.MinValue means "no fixed source size". In that case ToImageSource asks the
            // resource service for the size the caller passed. Any other value replaces the
            // caller's size in ToImageSource.
            OneSize = oneSize;
            // Only ToCursor reads this flag. Bitmaps and image sources come out the same whatever
            // its value.
            IsHotSpotTopLeft = toplefthotspot;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the key.
        /// </summary>
        /// <value>The key.</value>
        public string Key { get; private set; }

        /// <summary>
        /// Gets OneSize - size of base bitmap in ResourceDictionary
        /// </summary>
        /// <value>
        /// The size.
        /// </value>
        public int OneSize { get; private set; }

        /// <summary>
        /// Gets True - 'top-left' hot spot, False - 'center' hot spot. Used when converting image to a cursor.
        /// </summary>
        /// <value>True - 'top-left' hot spot, False - 'center' hot spot. Used when converting image to a cursor.</value>
        public bool IsHotSpotTopLeft { get; private set; }

        /// <summary>
        /// Gets the empty key.
        /// </summary>
        /// <value>The empty key.</value>
        public static ImageKey Empty
        {
            get
            {
                // Built on first read and then reused, so every read of Empty returns the same
                // instance. The conversion methods rely on that when they test `this != Empty`.
                // ImageKey does not override the equality operators, so that test compares
                // references. A separately constructed key with an empty name is not the same
                // reference and would not be caught by it.
                if (_emptyKey == null)
                {
                    _emptyKey = new ImageKey(string.Empty);
                }

                return _emptyKey;
            }
        }
        #endregion

        #region Keys
        #region Common

        /// <summary>
        /// Gets the add image key.
        /// </summary>
        /// <value>The add image key.</value>
        public static ImageKey Add
        {
            get
            {
                // Unlike Empty, every key property builds a new instance on each read. Two reads
                // of the same property are never the same reference, so compare keys by their Key
                // string. The 16 fixes the source size. ToImageSource always requests 16 for this
                // key, whatever size the caller asks for.
                return new ImageKey("add", 16);
            }
        }

        /// <summary>
        /// Gets the new image key.
        /// </summary>
        /// <value>The new image key.</value>
        public static ImageKey New
        {
            get
            {
                // No size is given, so OneSize stays int.MinValue and ToImageSource uses the
                // caller's size.
                return new ImageKey("new");
            }
        }

        /// <summary>
        /// Gets the delete image key.
        /// </summary>
        /// <value>The delete image key.</value>
        public static ImageKey Delete
        {
            get
            {
                return new ImageKey("delete");
            }
        }

        /// <summary>
        /// Gets the cancel image key.
        /// </summary>
        /// <value>The cancel image key.</value>
        public static ImageKey Cancel
        {
            get
            {
                return new ImageKey("cancel");
            }
        }

        /// <summary>
        /// Gets the rename image key.
        /// </summary>
        /// <value>The rename image key.</value>
        public static ImageKey Rename
        {
            get
            {
                // Key strings are passed to the resource service unchanged, including their case
                // ("Rename" here, "delete" above). Keep each string's spelling and case, because
                // the service looks it up by that exact string.
                return new ImageKey("Rename");
            }
        }

        /// <summary>
        /// Gets the cut image key.
        /// </summary>
        /// <value>The cut image key.</value>
        public static ImageKey Cut
        {
            get
            {
                return new ImageKey("Cut");
            }
        }

        /// <summary>
        /// Gets the copy image key.
        /// </summary>
        /// <value>The copy image key.</value>
        public static ImageKey Copy
        {
            get
            {
                return new ImageKey("Copy");
            }
        }

        /// <summary>
        /// Gets the paste image key.
        /// </summary>
        /// <value>The paste image key.</value>
        public static ImageKey Paste
        {
            get
            {
                return new ImageKey("Paste");
            }
        }

        /// <summary>
        /// Gets the clone image key.
        /// </summary>
        /// <value>The clone image key.</value>
        public static ImageKey Clone
        {
            get
            {
                return new ImageKey("clone");
            }
        }

        /// <summary>
        /// Gets the select all image key.
        /// </summary>
        /// <value>The select all image key.</value>
        public static ImageKey SelectAll
        {
            get
            {
                // SelectAll looks up the "Select" entry.
                return new ImageKey("Select");
            }
        }

        /// <summary>
        /// Gets the context image key.
        /// </summary>
        /// <value>The context image key.</value>
        public static ImageKey Context
        {
            get
            {
                return new ImageKey("context");
            }
        }

        /// <summary>
        /// Gets the case studies image key.
        /// </summary>
        /// <value>The case studies image key.</value>
        public static ImageKey CaseStudies
        {
            get
            {
                // Fixed at 64, so ToImageSource always requests 64 for this key.
                return new ImageKey("casestudies", 64);
            }
        }

        /// <summary>
        /// Gets the send image key.
        /// </summary>
        /// <value>The send image key.</value>
        public static ImageKey Send
        {
            get
            {
                return new ImageKey("send", 64);
            }
        }

        /// <summary>
        /// Gets the Contact Us image key.
        /// </summary>
        /// <value>The Contact Us image key.</value>
        public static ImageKey ContactUs
        {
            get
            {
                // ContactUs looks up the "users" entry.
                return new ImageKey("users", 64);
            }
        }

        /// <summary>
        /// Gets the confirm image key.
        /// </summary>
        /// <value>The confirm image key.</value>
        public static ImageKey Confirm
        {
            get
            {
                return new ImageKey("confirm");
            }
        }

        /// <summary>
        /// Gets the no image key.
        /// </summary>
        /// <value>The no image key.</value>
        public static ImageKey No
        {
            get
            {
                return new ImageKey("no");
            }
        }

        /// <summary>
        /// Gets the ok image key.
        /// </summary>
        /// <value>The ok image key.</value>
        public static ImageKey Ok
        {
            get
            {
                return new ImageKey("ok");
            }
        }

        /// <summary>
        /// Gets the grid columns image key.
        /// </summary>
        /// <value>The grid columns image key.</value>
        public static ImageKey GridColumns
        {
            get
            {
                return new ImageKey("gridcolumns");
            }
        }

        /// <summary>
        /// Gets the save as template well image key.
        /// </summary>
        /// <value>The save as template well image key.</value>
        public static ImageKey SaveAsTemplateWell
        {
            get
            {
                return new ImageKey("saveastemplate");
            }
        }

        /// <summary>
        /// Gets the activate image key.
        /// </summary>
        /// <value>The activate image key.</value>
        public static ImageKey Activate
        {
            get
            {
                return new ImageKey("activate");
            }
        }

        /// <summary>
        /// Gets the deactivate image key.
        /// </summary>
        /// <value>The deactivate image key.</value>
        public static ImageKey Deactivate
        {
            get
            {
                return new ImageKey("deactivate");
            }
        }

        /// <summary>
        /// Gets the deactive indicator image key.
        /// </summary>
        /// <value>The deactive indicator image key.</value>
        public static ImageKey DeactiveIndicator
        {
            get
            {
                return new ImageKey("deactiveindicator");
            }
        }

        /// <summary>
        /// Gets the licence available image key.
        /// </summary>
        /// <value>The licence available image key.</value>
        public static ImageKey LicenseAvailable
        {
            get
            {
                return new ImageKey("licenseavailable");
            }
        }

        /// <summary>
        /// Gets the licence are not available image key.
        /// </summary>
        /// <value>The licence are not available image key.</value>
        public static ImageKey LicenseNotAvailable
        {
            get
            {
                return new ImageKey("licensenotavailable");
            }
        }

        /// <summary>
        /// Gets the licence unknown image key.
        /// </summary>
        /// <value>The licence unknown image key.</value>
        public static ImageKey LicenseUnknown
        {
            get
            {
                return new ImageKey("licenseunknown");
            }
        }

        /// <summary>
        /// Gets the print image key.
        /// </summary>
        /// <value>The print image key.</value>
        public static ImageKey Print
        {
            get
            {
                return new ImageKey("print");
            }
        }

        /// <summary>
        /// Gets the clear image key.
        /// </summary>
        /// <value>The clear image key.</value>
        public static ImageKey Clear
        {
            get
            {
                return new ImageKey("clear");
            }
        }

        /// <summary>
        /// Gets the simulation settings image key.
        /// </summary>
        /// <value>The simulation settings image key.</value>
        public static ImageKey SimulationSettings
        {
            get
            {
                return new ImageKey("sim_settings");
            }
        }

        /// <summary>
        /// Gets the perspective image key.
        /// </summary>
        /// <value>The perspective image key.</value>
        public static ImageKey Perspective
        {
            get
            {
                return new ImageKey("perspective");
            }
        }

        /// <summary>
        /// Gets the checked image key.
        /// </summary>
        /// <value>The checked image key.</value>
        public static ImageKey Checked
        {
            get
            {
                return new ImageKey("checked", 16);
            }
        }

        /// <summary>
        /// Gets the book mark image key.
        /// </summary>
        /// <value>The book mark image key.</value>
        public static ImageKey Bookmark
        {
            get
            {
                return new ImageKey("bookmark");
            }
        }

        /// <summary>
        /// Gets the search image key.
        /// </summary>
        /// <value>The search image key.</value>
        public static ImageKey Search
        {
            get
            {
                return new ImageKey("search");
            }
        }

        /// <summary>
        /// Gets the input image key.
        /// </summary>
        /// <value>The input image key.</value>
        public static ImageKey Inputs
        {
            get
            {
                return new ImageKey("inputs");
            }
        }

        /// <summary>
        /// Gets the messages image key.
        /// </summary>
        /// <value>The messages image key.</value>
        public static ImageKey Messages
        {
            get
            {
                return new ImageKey("messages");
            }
        }

        /// <summary>
        /// Gets measured data logs image key.
        /// </summary>
        /// <value>The measured data logs image key.</value>
        public static ImageKey MeasuredDataLogs
        {
          get
          {
            return new ImageKey("data-measured");
          }
        }

        /// <summary>
        /// Gets the validation image key.
        /// </summary>
        /// <value>The validation image key.</value>
        public static ImageKey Validation
        {
          get
          {
            return new ImageKey("validation");
          }
        }

        /// <summary>
        /// Gets the validation warning image key.
        /// </summary>
        /// <value>The validation warning image key.</value>
        public static ImageKey ValidationWarning
        {
          get
          {
            return new ImageKey("validation_warning");
          }
        }

        /// <summary>
        /// Gets the import image key.
        /// </summary>
        /// <value>The import image key.</value>
        public static ImageKey Import
        {
            get
            {
                return new ImageKey("import");
            }
        }

        /// <summary>
        /// Gets the import network image key.
        /// </summary>
        /// <value>The import network image key.</value>
        public static ImageKey ImportNetwork
        {
            get
            {
                return new ImageKey("importnetwork");
            }
        }

        /// <summary>
        /// Gets the export image key.
        /// </summary>
        /// <value>The export image key.</value>
        public static ImageKey Export
        {
            get
            {
                return new ImageKey("export", 16);
            }
        }

        /// <summary>
        /// Gets the export excel image key.
        /// </summary>
        /// <value>The export excel image key.</value>
        public static ImageKey ExportToExcel
        {
            get
            {
                return new ImageKey("excel", 16);
            }
        }

        /// <summary>
        /// Gets the export well image key.
        /// </summary>
        /// <value>The export well image key.</value>
        public static ImageKey ExportWell
        {
            get
            {
                return new ImageKey("exportWell", 16);
            }
        }

        /// <summary>
        /// Gets the import well image key.
        /// </summary>
        /// <value>The import well image key.</value>
        public static ImageKey ImportWell
        {
            get
            {
                return new ImageKey("importWell", 16);
            }
        }

        /// <summary>
        /// Gets the data image key.
        /// </summary>
        /// <value>The data image key.</value>
        public static ImageKey Data
        {
            get
            {
                return new ImageKey("data");
            }
        }

        /// <summary>
        /// Gets the edit image key.
        /// </summary>
        /// <value>The edit image key.</value>
        public static ImageKey Edit
        {
          get
          {
            // Edit and EditOptions both look up "editoptions". Changing that resource changes
            // both.
            return new ImageKey("editoptions");
          }
        }

        /// <summary>
        /// Gets the pipesim image key.
        /// </summary>
        /// <value>The pipesim image key.</value>
        public static ImageKey Pipesim
        {
          get
          {
            return new ImageKey("pipesim");
          }
        }

        /// <summary>
        /// Gets the Earth location image key.
        /// </summary>
        /// <value>The Earth location.</value>
        public static ImageKey EarthLocation
        {
            get
            {
                return new ImageKey("earth_location");
            }
        }

        /// <summary>
        /// Gets the flip geometries image key.
        /// </summary>
        /// <value>The flip geometries image key.</value>
        public static ImageKey FlipGeometry
        {
            get
            {
                return new ImageKey("flipgeometry");
            }
        }

        /// <summary>
        /// Gets the geometries image key.
        /// </summary>
        /// <value>The geometries image key.</value>
        public static ImageKey Geometries
        {
            get
            {
                return new ImageKey("geometries");
            }
        }

        /// <summary>
        /// Gets the network image key.
        /// </summary>
        /// <value>The network image key.</value>
        public static ImageKey Network
        {
            get
            {
                return new ImageKey("network");
            }
        }

        /// <summary>
        /// Gets the map network image key.
        /// </summary>
        /// <value>The map network image key.</value>
        public static ImageKey MapNetwork
        {
            get
            {
                return new ImageKey("mapnetwork");
            }
        }

        /// <summary>
        /// Gets the study image key.
        /// </summary>
        /// <value>The study image key.</value>
        public static ImageKey Study
        {
            get
            {
                return new ImageKey("study");
            }
        }

        /// <summary>
        /// Gets the views image key.
        /// </summary>
        /// <value>The views image key.</value>
        public static ImageKey Views
        {
            get
            {
                return new ImageKey("views");
            }
        }

        /// <summary>
        /// Gets the tasks image key.
        /// </summary>
        /// <value>The tasks image key.</value>
        public static ImageKey Tasks
        {
            get
            {
                return new ImageKey("tasks");
            }
        }

        /// <summary>
        /// Gets the measure area image key.
        /// </summary>
        /// <value>The measure area image key.</value>
        public static ImageKey MeasureArea
        {
            get
            {
                return new ImageKey("measure_area");
            }
        }

        /// <summary>
        /// Gets the measure line image key.
        /// </summary>
        /// <value>The measure line image key.</value>
        public static ImageKey MeasureLine
        {
            get
            {
                return new ImageKey("measure_line");
            }
        }

        /// <summary>
        /// Gets the return to default image key.
        /// </summary>
        /// <value>The return to default image key.</value>
        public static ImageKey ReturnToDefault
        {
            get
            {
                return new ImageKey("default");
            }
        }

        /// <summary>
        /// Gets the layout image key.
        /// </summary>
        /// <value>The layout image key.</value>
        public static ImageKey Layout
        {
            get
            {
                return new ImageKey("layout");
            }
        }

        /// <summary>
        /// Gets the chart image key.
        /// </summary>
        /// <value>The chart image key.</value>
        public static ImageKey Chart
        {
            get
            {
                return new ImageKey("chart");
            }
        }

        /// <summary>
        /// Gets the spreadsheet image key.
        /// </summary>
        /// <value>The spreadsheet image key.</value>
        public static ImageKey Spreadsheet
        {
            get
            {
                return new ImageKey("spreadsheet");
            }
        }

        /// <summary>
        /// Gets the pan image key.
        /// </summary>
        /// <value>The pan image key.</value>
        public static ImageKey Pan
        {
            get
            {
                return new ImageKey("pan");
            }
        }

        /// <summary>
        /// Gets the filter off image key.
        /// </summary>
        /// <value>The filter off image key.</value>
        public static ImageKey FilterOff
        {
            get
            {
                return new ImageKey("filteroff");
            }
        }

        /// <summary>
        /// Gets the filter blank image key.
        /// </summary>
        /// <value>The filter blank image key.</value>
        public static ImageKey FilterBlank
        {
            get
            {
                return new ImageKey("filteron_blank");
            }
        }

        /// <summary>
        /// Gets the filter contains image key.
        /// </summary>
        /// <value>The filter contains image key.</value>
        public static ImageKey FilterContains
        {
            get
            {
                return new ImageKey("filteron_contains");
            }
        }

        /// <summary>
        /// Gets the filter equals image key.
        /// </summary>
        /// <value>The filter equals image key.</value>
        public static ImageKey FilterEquals
        {
            get
            {
                return new ImageKey("filteron_equals");
            }
        }

        /// <summary>
        /// Gets the filter greater than image key.
        /// </summary>
        /// <value>The filter greater than image key.</value>
        public static ImageKey FilterGreaterThan
        {
            get
            {
                return new ImageKey("filteron_greaterthan");
            }
        }

        /// <summary>
        /// Gets the filter less than image key.
        /// </summary>
        /// <value>The filter less than image key.</value>
        public static ImageKey FilterLessThan
        {
            get
            {
                return new ImageKey("filteron_lessthan");
            }
        }

        /// <summary>
        /// Gets the filter starts with image key.
        /// </summary>
        /// <value>The filter starts with image key.</value>
        public static ImageKey FilterStartsWith
        {
            get
            {
                return new ImageKey("filteron_startswith");
            }
        }

        /// <summary>
        /// Gets the zoom image key.
        /// </summary>
        /// <value>The zoom image key.</value>
        public static ImageKey Zoom
        {
            get
            {
                return new ImageKey("zoom");
            }
        }

        /// <summary>
        /// Gets the zoom in image key.
        /// </summary>
        /// <value>The zoom in image key.</value>
        public static ImageKey ZoomIn
        {
            get
            {
                return new ImageKey("zoomin");
            }
        }

        /// <summary>
        /// Gets the zoom out image key.
        /// </summary>
        /// <value>The zoom out image key.</value>
        public static ImageKey ZoomOut
        {
            get
            {
                return new ImageKey("zoomout");
            }
        }

        /// <summary>
        /// Gets the zoom area image key.
        /// </summary>
        /// <value>The zoom area image key.</value>
        public static ImageKey ZoomArea
        {
            get
            {
                return new ImageKey("zoomarea");
            }
        }

        /// <summary>
        /// Gets zoom to fit image key.
        /// </summary>
        /// <value>The zoom to fit image key.</value>
        public static ImageKey ZoomToFit
        {
            get
            {
                return new ImageKey("zoomtofit");
            }
        }

        /// <summary>
        /// Gets the zoom previous image key.
        /// </summary>
        /// <value>The zoom previous image key.</value>
        public static ImageKey ZoomPrevious
        {
            get
            {
                return new ImageKey("zoomback");
            }
        }

        /// <summary>
        /// Gets the zoom next image key.
        /// </summary>
        /// <value>The zoom next image key.</value>
        public static ImageKey ZoomNext
        {
            get
            {
                return new ImageKey("zoomforward");
            }
        }

        /// <summary>
        /// Gets the zoom full extent image key.
        /// </summary>
        /// <value>The zoom full extent image key.</value>
        public static ImageKey ZoomFullExtent
        {
            get
            {
                return new ImageKey("zoomfull");
            }
        }

        /// <summary>
        /// Gets zoom to location image key.
        /// </summary>
        /// <value>The zoom to location image key.</value>
        public static ImageKey ZoomToLocation
        {
            get
            {
                // ZoomToLocation and GoToLocation share "goto_location".
                return new ImageKey("goto_location");
            }
        }

        /// <summary>
        /// Gets zoom to selected image key.
        /// </summary>
        /// <value>The zoom to selected image key.</value>
        public static ImageKey ZoomToSelected
        {
            get
            {
                return new ImageKey("zoomtoselected");
            }
        }

        /// <summary>
        /// Gets cross section image key.
        /// </summary>
        /// <value>The cross section image key.</value>
        public static ImageKey CrossSection
        {
          get
          {
            return new ImageKey("crosssection");
          }
        }

        /// <summary>
        /// Gets dimension one image key.
        /// </summary>
        /// <value>The dimension one image key.</value>
        public static ImageKey DimensionOne
        {
            get
            {
                return new ImageKey("dimensionone");
            }
        }

        /// <summary>
        /// Gets dimension two image key.
        /// </summary>
        /// <value>The dimension two image key.</value>
        public static ImageKey DimensionTwo
        {
            get
            {
                return new ImageKey("dimensiontwo");
            }
        }

        /// <summary>
        /// Gets Relocate Network image key.
        /// </summary>
        /// <value>The Relocate Network image key.</value>
        public static ImageKey RelocateNetwork
        {
            get
            {
                return new ImageKey("relocatenetwork");
            }
        }

        /// <summary>
        /// Gets Capture Elevation image key.
        /// </summary>
        /// <value>The Capture Elevation image key.</value>
        public static ImageKey CaptureElevation
        {
            get
            {
                return new ImageKey("captureelevation");
            }
        }

        public static ImageKey ResultsGradient
        {
            get { return new ImageKey("resultsgradient"); }
        }

        /// <summary>
        /// Gets link invalid image key.
        /// </summary>
        /// <value>The link invalid image key.</value>
        public static ImageKey LinkInvalid
        {
            get
            {
                // A named argument keeps OneSize at int.MinValue while putting the cursor hot spot
                // at the top-left corner rather than the centre.
                return new ImageKey("linkinvalid", toplefthotspot: true);
            }
        }

        /// <summary>
        /// Gets link valid image key.
        /// </summary>
        /// <value>The link valid image key.</value>
        public static ImageKey LinkValid
        {
            get
            {
                return new ImageKey("linkvalid", toplefthotspot: true);
            }
        }

        /// <summary>
        /// Gets the gis server image key.
        /// </summary>
        /// <value>The gis server image key.</value>
        public static ImageKey GISServer
        {
            get
            {
                return new ImageKey("gis_server");
            }
        }

        /// <summary>
        /// Gets the map image key.
        /// </summary>
        /// <value>The map image key.</value>
        public static ImageKey Map
        {
            get
            {
                return new ImageKey("map");
            }
        }


        /// <summary>
        /// Gets the basemap image key.
        /// </summary>
        /// <value>The basemap image key.</value>
        public static ImageKey Basemap
        {
          get
          {
            return new ImageKey("basemap");
          }
        }

        /// <summary>
        /// Gets the layers image key.
        /// </summary>
        /// <value>The layers image key.</value>
        public static ImageKey Layers
        {
            get
            {
                return new ImageKey("layer");
            }
        }

        /// <summary>
        /// Gets the size image key.
        /// </summary>
        /// <value>The size image key.</value>
        public static ImageKey Size
        {
            get
            {
                return new ImageKey("size");
            }
        }

        /// <summary>
        /// Gets the size increase image key.
        /// </summary>
        /// <value>The size increase image key.</value>
        public static ImageKey SizeIncrease
        {
            get
            {
                return new ImageKey("sizeincrease");
            }
        }

        /// <summary>
        /// Gets the size decrease image key.
        /// </summary>
        /// <value>The size decrease image key.</value>
        public static ImageKey SizeDecrease
        {
            get
            {
                return new ImageKey("sizedecrease");
            }
        }

        /// <summary>
        /// Gets the size reset image key.
        /// </summary>
        /// <value>The size reset image key.</value>
        public static ImageKey SizeReset
        {
            get
            {
                return new ImageKey("sizereset");
            }
        }

        /// <summary>
        /// Gets the style image key.
        /// </summary>
        /// <value>The style image key.</value>
        public static ImageKey Style
        {
            get
            {
                return new ImageKey("style");
            }
        }

        /// <summary>
        /// Gets the show hide image key.
        /// </summary>
        /// <value>The show hide image key.</value>
        public static ImageKey ShowHide
        {
            get
            {
                return new ImageKey("showhide");
            }
        }

        /// <summary>
        /// Gets the utilities image key.
        /// </summary>
        /// <value>The utilities image key.</value>
        public static ImageKey Utilities
        {
            get
            {
                return new ImageKey("utilities");
            }
        }

        /// <summary>
        /// Gets the units image key.
        /// </summary>
        /// <value>The units image key.</value>
        public static ImageKey Units
        {
            get
            {
                return new ImageKey("units");
            }
        }

        /// <summary>
        /// Gets the catalogs image key.
        /// </summary>
        /// <value>The catalogs image key.</value>
        public static ImageKey Catalogs
        {
            get
            {
                return new ImageKey("toolcatalog");
            }
        }

        /// <summary>
        /// Gets the well template catalog image key.
        /// </summary>
        /// <value>The well template catalog image key.</value>
        public static ImageKey WellTemplateCatalog
        {
            get
            {
                return new ImageKey("welltemplates");
            }
        }

        /// <summary>
        /// Gets the fluid template catalog image key.
        /// </summary>
        /// <value>The fluid template catalog image key.</value>
        public static ImageKey FluidTemplateCatalog
        {
            get
            {
                return new ImageKey("fluidtemplates");
            }
        }

        /// <summary>
        /// Gets the zone catalog image key.
        /// </summary>
        /// <value>The zone catalog image key.</value>
        public static ImageKey ZoneCatalog
        {
            get
            {
                // ZoneCatalog and Zone both look up "zone".
                return new ImageKey("zone");
            }
        }

        /// <summary>
        /// Gets the flowline manager image key.
        /// </summary>
        /// <value>The flowline manager image key.</value>
        public static ImageKey FlowlineManager
        {
            get
            {
                return new ImageKey("flowlineMgr");
            }
        }

        /// <summary>
        /// Gets the tubulars image key.
        /// </summary>
        /// <value>The tubulars image key.</value>
        public static ImageKey Tubulars
        {
            get
            {
                // Tubulars and Tubing share "tubing".
                return new ImageKey("tubing");
            }
        }

        /// <summary>
        /// Gets the downhole equipment image key.
        /// </summary>
        /// <value>The downhole equipment image key.</value>
        public static ImageKey DownholeEquipment
        {
            get
            {
                // DownholeEquipment reuses the "internal_nodes" entry, the same one InternalNodes
                // uses.
                return new ImageKey("internal_nodes");
            }
        }
        #region LineNodes
        /// <summary>
        /// Gets the boundary nodes image key.
        /// </summary>
        /// <value>The boundary nodes image key.</value>
        public static ImageKey BoundaryNodes
        {
            get
            {
                return new ImageKey("boundary_nodes");
            }
        }

        /// <summary>
        /// Gets the internal nodes image key.
        /// </summary>
        /// <value>The internal nodes image key.</value>
        public static ImageKey InternalNodes
        {
            get
            {
                return new ImageKey("internal_nodes");
            }
        }

        /// <summary>
        /// Gets the line node add image key.
        /// </summary>
        /// <value>The line node add image key.</value>
        public static ImageKey LineNodeAdd
        {
            get
            {
                // Fixed at 16 with a top-left hot spot. LineSplit uses the same combination.
                return new ImageKey("linepointadd",16,toplefthotspot:true);
            }
        }

        /// <summary>
        /// Gets the line node delete image key.
        /// </summary>
        /// <value>The line node delete image key.</value>
        public static ImageKey LineNodeDelete
        {
            get
            {
                // Fixed at 16 but without toplefthotspot, so as a cursor this one is centred,
                // unlike LineNodeAdd and LineSplit.
                return new ImageKey("linepointdelete",16);
            }
        }

        /// <summary>
        /// Gets the line split image key.
        /// </summary>
        public static ImageKey LineSplit
        {
            get
            {
                return new ImageKey("linesplit",16,toplefthotspot:true);
            }
        }

        /// <summary>
        /// Gets the GIS comment image key.
        /// </summary>
        /// <value>The GIS comment image key.</value>
        public static ImageKey GISComment
        {
            get
            {
                // The top-left hot spot applies to this key's cursor form. The "comment" entry has
                // no fixed size.
                return new ImageKey("comment", toplefthotspot: true);
            }
        }

        /// <summary>
        /// Gets the line node add valid image key.
        /// </summary>
        /// <value>The line node add valid image key.</value>
        public static ImageKey LineNodeAddValid
        {
            get
            {
                return new ImageKey("linepointaddvalid", toplefthotspot: true);
            }
        }

        /// <summary>
        /// Gets the line node add invalid image key.
        /// </summary>
        /// <value>The line node add invalid image key.</value>
        public static ImageKey LineNodeAddInvalid
        {
            get
            {
                return new ImageKey("linepointaddinvalid", toplefthotspot: true);
            }
        }

        /// <summary>
        /// Gets the line node delete valid image key.
        /// </summary>
        /// <value>The line node delete valid image key.</value>
        public static ImageKey LineNodeDeleteValid
        {
            get
            {
                return new ImageKey("linepointdeletevalid", toplefthotspot: true);
            }
        }

        /// <summary>
        /// Gets the line node delete invalid image key.
        /// </summary>
        /// <value>The line node delete invalid image key.</value>
        public static ImageKey LineNodeDeleteInvalid
        {
            get
            {
                return new ImageKey("linepointdeleteinvalid", toplefthotspot: true);
            }
        }
        #endregion LineNodes

        /// <summary>
        /// Gets the connections image key.
        /// </summary>
        /// <value>The connections image key.</value>
        public static ImageKey Connections
        {
            get
            {
                return new ImageKey("connections");
            }
        }

        /// <summary>
        /// Gets the others image key.
        /// </summary>
        /// <value>The others image key.</value>
        public static ImageKey Others
        {
            get
            {
                return new ImageKey("others");
            }
        }

        /// <summary>
        /// Gets the source image key.
        /// </summary>
        /// <value>The source image key.</value>
        public static ImageKey Source
        {
            get
            {
                return new ImageKey("source");
            }
        }

        /// <summary>
        /// Gets the source group image key.
        /// </summary>
        /// <value>The source group image key.</value>
        public static ImageKey SourceGroup
        {
            get
            {
                return new ImageKey("sources");
            }
        }

        /// <summary>
        /// Gets the sink image key.
        /// </summary>
        /// <value>The sink image key.</value>
        public static ImageKey Sink
        {
            get
            {
                return new ImageKey("sink");
            }
        }

        /// <summary>
        /// Gets the sink group image key.
        /// </summary>
        /// <value>The sink group image key.</value>
        public static ImageKey SinkGroup
        {
            get
            {
                return new ImageKey("sinks");
            }
        }

        /// <summary>
        /// Gets the well image key.
        /// </summary>
        /// <value>The well image key.</value>
        public static ImageKey Well
        {
            get
            {
                return new ImageKey("well");
            }
        }

        /// <summary>
        /// Gets the multi-layer well image key.
        /// </summary>
        /// <value>The multi-layer well image key.</value>
        public static ImageKey WellMultiLayer
        {
            get
            {
                return new ImageKey("wellmultilayer");
            }
        }

        /// <summary>
        /// Gets the well group image key.
        /// </summary>
        /// <value>The well group image key.</value>
        public static ImageKey WellGroup
        {
            get
            {
                return new ImageKey("wells");
            }
        }

        /// <summary>
        /// Gets the well template system image key.
        /// </summary>
        /// <value>The well template system image key.</value>
        public static ImageKey WellTemplateSystem
        {
            get
            {
                return new ImageKey("welltemplatesystem");
            }
        }

        /// <summary>
        /// Gets the well template user image key.
        /// </summary>
        /// <value>The well template user image key.</value>
        public static ImageKey WellTemplateUser
        {
            get
            {
                return new ImageKey("welltemplateuser");
            }
        }

        /// <summary>
        /// Gets the injection well image key.
        /// </summary>
        /// <value>The injection well image key.</value>
        public static ImageKey InjectionWell
        {
            get
            {
                return new ImageKey("well_inj");
            }
        }

        /// <summary>
        /// Gets the advanced well image key.
        /// </summary>
        /// <value>The advanced well image key.</value>
        public static ImageKey AdvancedWell
        {
            get
            {
                return new ImageKey("well_adv");
            }
        }

        /// <summary>
        /// Gets the multi-layer injection well image key.
        /// </summary>
        /// <value>The multi-layer injection well image key.</value>
        public static ImageKey InjectionWellMultiLayer
        {
            get
            {
                return new ImageKey("well_injmultilayer");
            }
        }

        /// <summary>
        /// Gets the junction image key.
        /// </summary>
        /// <value>The junction image key.</value>
        public static ImageKey Junction
        {
            get
            {
                return new ImageKey("junction");
            }
        }

        /// <summary>
        /// Gets the junction group image key.
        /// </summary>
        /// <value>The junction group image key.</value>
        public static ImageKey JunctionGroup
        {
            get
            {
                return new ImageKey("junctions");
            }
        }

        /// <summary>
        /// Gets the choke image key.
        /// </summary>
        /// <value>The choke image key.</value>
        public static ImageKey Choke
        {
            get
            {
                return new ImageKey("choke");
            }
        }

        /// <summary>
        /// Gets the artificial lift image key.
        /// </summary>
        /// <value>The artificial lift image key.</value>
        public static ImageKey ArtificialLift
        {
            get
            {
                return new ImageKey("artificiallift");
            }
        }

        /// <summary>
        /// Gets the gas lift injection image key.
        /// </summary>
        /// <value>The gas lift injection image key.</value>
        public static ImageKey GasLiftInjection
        {
            get
            {
                // GasLiftInjection and InjectionGasLift both look up "gasliftinjection".
                return new ImageKey("gasliftinjection");
            }
        }

        /// <summary>
        /// Gets the electrical submersible pump image key.
        /// </summary>
        /// <value>The electrical submersible pump image key.</value>
        public static ImageKey ESP
        {
            get
            {
                return new ImageKey("esp");
            }
        }

        /// <summary>
        /// Gets the electrical submersible pump motor image key.
        /// </summary>
        /// <value>The electrical submersible pump motor image key.</value>
        public static ImageKey Motor
        {
            get
            {
                return new ImageKey("motor");
            }
        }

        /// <summary>
        /// Gets the cable image key.
        /// </summary>
        /// <value>The cable image key.</value>
        public static ImageKey Cable
        {
            get
            {
                return new ImageKey("cable");
            }
        }

        /// <summary>
        /// Gets the survey data image key.
        /// </summary>
        /// <value>The survey data image key.</value>
        public static ImageKey SurveyData
        {
            get
            {
                return new ImageKey("surveydata");
            }
        }

        /// <summary>
        /// Gets the progressive cavity pump image key.
        /// </summary>
        /// <value>The progressive cavity pump image key.</value>
        public static ImageKey PCP
        {
            get
            {
                return new ImageKey("pcp");
            }
        }

        /// <summary>
        /// Gets the rod pump image key.
        /// </summary>
        /// <value>The rod pump image key.</value>
        public static ImageKey RodPump
        {
            get
            {
                return new ImageKey("rodpump");
            }
        }

        /// <summary>
        /// Gets the two phase separator image key.
        /// </summary>
        /// <value>The two phase separator image key.</value>
        public static ImageKey TwoPhaseSeparator
        {
            get
            {
                return new ImageKey("twophaseseparator");
            }
        }

        /// <summary>
        /// Gets the three phase separator image key.
        /// </summary>
        /// <value>The three phase separator image key.</value>
        public static ImageKey ThreePhaseSeparator
        {
            get
            {
                return new ImageKey("threephaseseparator");
            }
        }

        /// <summary>
        /// Gets the pump image key.
        /// </summary>
        /// <value>The pump image key.</value>
        public static ImageKey Pump
        {
            get
            {
                return new ImageKey("genericpump");
            }
        }

        /// <summary>
        /// Gets the check valve image key.
        /// </summary>
        /// <value>The check valve image key.</value>
        public static ImageKey CheckValve
        {
            get
            {
                return new ImageKey("checkvalve");
            }
        }

        /// <summary>
        /// Gets the check valve forward image key.
        /// </summary>
        /// <value>The check valve forward image key.</value>
        public static ImageKey CheckValveForward
        {
            get
            {
                return new ImageKey("checkvalveForward");
            }
        }

        /// <summary>
        /// Gets the check valve reverse image key.
        /// </summary>
        /// <value>The check valve reverse image key.</value>
        public static ImageKey CheckValveReverse
        {
            get
            {
                return new ImageKey("checkvalveReverse");
            }
        }

        /// <summary>
        /// Gets the check valve none image key.
        /// </summary>
        /// <value>The check valve none image key.</value>
        public static ImageKey CheckValveNone
        {
            get
            {
                return new ImageKey("checkvalveNone");
            }
        }

        /// <summary>
        /// Gets the check valve off image key.
        /// </summary>
        /// <value>The check valve off image key.</value>
        public static ImageKey CheckValveOff
        {
            get
            {
                return new ImageKey("checkvalveOff");
            }
        }

        /// <summary>
        /// Gets the multiphase booster image key.
        /// </summary>
        /// <value>The multiphase booster image key.</value>
        public static ImageKey MultiphaseBooster
        {
            get
            {
                return new ImageKey("multiphasebooster");
            }
        }

        /// <summary>
        /// Gets the heat exchanger image key.
        /// </summary>
        /// <value>The heat exchanger image key.</value>
        public static ImageKey HeatExchanger
        {
            get
            {
                return new ImageKey("heatexchanger");
            }
        }

        /// <summary>
        /// Gets the compressor image key.
        /// </summary>
        /// <value>The compressor image key.</value>
        public static ImageKey Compressor
        {
            get
            {
                return new ImageKey("compressor");
            }
        }

        /// <summary>
        /// Gets the gaslift valve image key.
        /// </summary>
        /// <value>The gaslift valve image key.</value>
        public static ImageKey GasliftValve
        {
            get
            {
                return new ImageKey("gasliftValve");
            }
        }

        /// <summary>
        /// Gets the VPC gas lift valve image key.
        /// </summary>
        /// <value>The VPC gas lift valve image key.</value>
        public static ImageKey VPCGasliftValve
        {
            get
            {
                return new ImageKey("vpcgasliftValve");
            }
        }

        /// <summary>
        /// Gets the reciprocating compressor image key.
        /// </summary>
        /// <value>The reciprocating compressor image key.</value>
        public static ImageKey ReciprocatingCompressor
        {
            get
            {
                return new ImageKey("reciprocatingcompressor");
            }
        }

        /// <summary>
        /// Gets the engine keywords surface image key.
        /// </summary>
        /// <value>The engine keywords surface image key.</value>
        public static ImageKey EngineKeywordsSurface
        {
            get
            {
                return new ImageKey("sengkw");
            }
        }

        /// <summary>
        /// Gets the engine keywords downhole image key.
        /// </summary>
        /// <value>The engine keywords downhole image key.</value>
        public static ImageKey EngineKeywordsDownhole
        {
            get
            {
                return new ImageKey("dhengkw");
            }
        }

        /// <summary>
        /// Gets the expander image key.
        /// </summary>
        /// <value>The expander image key.</value>
        public static ImageKey Expander
        {
            get
            {
                return new ImageKey("expander");
            }
        }

        /// <summary>
        /// Gets the equipment image key.
        /// </summary>
        /// <value>The equipment image key.</value>
        public static ImageKey Equipment
        {
            get
            {
                return new ImageKey("genericequipment");
            }
        }

        /// <summary>
        /// Gets the equipment group image key.
        /// </summary>
        /// <value>The equipment group image key.</value>
        public static ImageKey EquipmentGroup
        {
            get
            {
                return new ImageKey("equipment");
            }
        }

        /// <summary>
        /// Gets the multiplier adder image key.
        /// </summary>
        /// <value>The multiplier adder image key.</value>
        public static ImageKey MultiplierAdder
        {
            get
            {
                return new ImageKey("multiplieradder");
            }
        }

        /// <summary>
        /// Gets the injector image key.
        /// </summary>
        /// <value>The injector image key.</value>
        public static ImageKey Injector
        {
            get
            {
                return new ImageKey("injector");
            }
        }

        /// <summary>
        /// Gets the connections image key.
        /// </summary>
        /// <value>The connections image key.</value>
        public static ImageKey ConnectionsGroup
        {
            get
            {
                // ConnectionsGroup and Connections share "connections".
                return new ImageKey("connections");
            }
        }

        /// <summary>
        /// Gets the connector image key.
        /// </summary>
        /// <value>The connector image key.</value>
        public static ImageKey Connector
        {
            get
            {
                return new ImageKey("connector");
            }
        }

        /// <summary>
        /// Gets the flowline image key.
        /// </summary>
        /// <value>The flowline image key.</value>
        public static ImageKey Flowline
        {
            get
            {
                return new ImageKey("flowline");
            }
        }

        /// <summary>
        /// Gets the subsea flowline image key.
        /// </summary>
        /// <value>The subsea flowline image key.</value>
        public static ImageKey SubseaFlowline
        {
            get
            {
                return new ImageKey("flowlineSubsea");
            }
        }

        /// <summary>
        /// Gets the riser image key.
        /// </summary>
        /// <value>The riser image key.</value>
        public static ImageKey Riser
        {
            get
            {
                return new ImageKey("riser");
            }
        }

        /// <summary>
        /// Gets the nodal analysis point image key.
        /// </summary>
        /// <value>The nodal analysis point image key.</value>
        public static ImageKey NodalAnalysisPoint
        {
            get
            {
                return new ImageKey("nodalpoint");
            }
        }

        /// <summary>
        /// Gets the user artificial lift equipment image key.
        /// </summary>
        /// <value>The user artificial lift equipment image key.</value>
        public static ImageKey UserArtificialLiftEquipment
        {
            get
            {
                return new ImageKey("userartificialliftequipment");
            }
        }

        /// <summary>
        /// Gets the user downhole equipment image key.
        /// </summary>
        /// <value>The user downhole equipment image key.</value>
        public static ImageKey UserDownholeEquipment
        {
            get
            {
                return new ImageKey("userdownholeequipment");
            }
        }

        /// <summary>
        /// Gets the user surface equipment image key.
        /// </summary>
        /// <value>The user surface equipment image key.</value>
        public static ImageKey UserSurfaceEquipment
        {
            get
            {
                return new ImageKey("usersurfaceequipment");
            }
        }

        /// <summary>
        /// Gets the fluid black oil image key.
        /// </summary>
        /// <value>The fluid black oil image key.</value>
        public static ImageKey FluidBlackOil
        {
            get
            {
                return new ImageKey("fluidblackoil");
            }
        }

        /// <summary>
        /// Gets the fluid compositional image key.
        /// </summary>
        /// <value>The fluid compositional image key.</value>
        public static ImageKey FluidCompositional
        {
            get
            {
                return new ImageKey("fluidcompositional");
            }
        }

        /// <summary>
        /// Gets the fluid file image key.
        /// </summary>
        /// <value>The fluid file image key.</value>
        public static ImageKey FluidFile
        {
            get
            {
                return new ImageKey("fluidfile");
            }
        }

        /// <summary>
        /// Gets the fluid MFL image key.
        /// </summary>
        /// <value>The fluid MFL image key.</value>
        public static ImageKey FluidMFL
        {
            get
            {
                return new ImageKey("fluidmfl");
            }
        }

        /// <summary>
        /// Gets the phase diagram image key.
        /// </summary>
        /// <value>The phase diagram image key.</value>
        public static ImageKey PhaseDiagram
        {
            get
            {
                return new ImageKey("phasediagram");
            }
        }

        /// <summary>
        /// Gets the fluid template user image key.
        /// </summary>
        /// <value>The fluid template user image key.</value>
        public static ImageKey FluidTemplateUser
        {
            get
            {
                return new ImageKey("fluidtemplateuser");
            }
        }

        /// <summary>
        /// Gets the fluid template system image key.
        /// </summary>
        /// <value>The fluid template system image key.</value>
        public static ImageKey FluidTemplateSystem
        {
            get
            {
                return new ImageKey("fluidtemplatesystem");
            }
        }

        /// <summary>
        /// Gets the zone image key.
        /// </summary>
        /// <value>The zone image key.</value>
        public static ImageKey Zone
        {
            get
            {
                return new ImageKey("zone");
            }
        }

        /// <summary>
        /// Gets the injection gas lift image key.
        /// </summary>
        /// <value>The injection gas lift image key.</value>
        public static ImageKey InjectionGasLift
        {
            get
            {
                return new ImageKey("gasliftinjection");
            }
        }

        /// <summary> Gets the Casing image key.</summary>
        public static ImageKey Casing
        {
            get
            {
                return new ImageKey("casing");
            }
        }

        /// <summary> Gets the Tubing image key.</summary>
        public static ImageKey Tubing
        {
            get
            {
                return new ImageKey("tubing");
            }
        }

        /// <summary> Gets the Dual String image key.</summary>
        public static ImageKey DualString
        {
            get
            {
                return new ImageKey("dual_string");
            }
        }

        /// <summary> Gets the Concentric Tubing image key.</summary>
        public static ImageKey ConcentricTubing
        {
            get
            {
                return new ImageKey("concentric_tubing");
            }
        }

        /// <summary> Gets the Tail Pipe image key.</summary>
        public static ImageKey TailPipe
        {
            get
            {
                return new ImageKey("tail_pipe");
            }
        }

        /// <summary> Gets the Packer image key.</summary>
        public static ImageKey Packer
        {
            get
            {
                return new ImageKey("packer");
            }
        }

        /// <summary> Gets the SSSV image key.</summary>
        public static ImageKey SSSV
        {
            get
            {
                return new ImageKey("sssv");
            }
        }

        /// <summary> Gets the Flow Control Valve image key.</summary>
        public static ImageKey FCV
        {
            get
            {
                return new ImageKey("FCV");
            }
        }

        /// <summary> Gets the Tubing Plug image key.</summary>
        public static ImageKey TubingPlug
        {
            get
            {
                return new ImageKey("tubingplug");
            }
        }

        /// <summary> Gets the Separator image key.</summary>
        public static ImageKey Separator
        {
            get
            {
                return new ImageKey("separator");
            }
        }

        /// <summary> Gets the Completion image key.</summary>
        public static ImageKey Completion
        {
            get
            {
                return new ImageKey("completion");
            }
        }

        /// <summary> Gets the Sliding Sleeve image key.</summary>
        public static ImageKey SlidingSleeve
        {
            get
            {
                return new ImageKey("sleeve");
            }
        }

        /// <summary> Gets the map cache download image key.</summary>
        public static ImageKey MapCacheDownload
        {
            get
            {
                // Key names mix hyphens and underscores ("globe-download" here, "globe_upload"
                // below). Each string must match its resource entry as written.
                return new ImageKey("globe-download");
            }
        }

        /// <summary>
        /// Gets the map cache upload image key.
        /// </summary>
        /// <value>The map cache upload image key.</value>
        public static ImageKey MapCacheUpload
        {
            get
            {
                return new ImageKey("globe_upload");
            }
        }

        /// <summary>
        /// Gets the map dashed red square image key.
        /// </summary>
        /// <value>The map dashed red square image key.</value>
        public static ImageKey MapDashedRedSquare
        {
            get
            {
                return new ImageKey("mapdashedredsquare");
            }
        }

        /// <summary>
        /// Gets the selected indicator image key.
        /// </summary>
        /// <value>The selected indicator image key.</value>
        public static ImageKey SelectedIndicator
        {
            get
            {
                return new ImageKey("selectedindicator");
            }
        }

        /// <summary>
        /// Gets the results image key.
        /// </summary>
        /// <value>The results image key.</value>
        public static ImageKey Results
        {
            get
            {
                return new ImageKey("results");
            }
        }

        /// <summary>
        /// Gets the save for blue bg image key.
        /// </summary>
        /// <value>The save for blue bg image key.</value>
        public static ImageKey SaveForBlueBg
        {
            get
            {
                return new ImageKey("save_for_blue_bg");
            }
        }

        /// <summary>
        /// Gets the save as for blue bg image key.
        /// </summary>
        /// <value>The save as for blue bg image key.</value>
        public static ImageKey SaveAsForBlueBg
        {
            get
            {
                return new ImageKey("saveAs_for_blue_bg");
            }
        }

        /// <summary>
        /// Gets the save image key.
        /// </summary>
        /// <value>The save image key.</value>
        public static ImageKey SaveForLightBg
        {
            get
            {
                return new ImageKey("save_for_light_bg");
            }
        }

        /// <summary>
        /// Gets the save as for light bg image key.
        /// </summary>
        /// <value>The save as for light bg image key.</value>
        public static ImageKey SaveAsForLightBg
        {
            get
            {
                return new ImageKey("saveAs_for_light_bg");
            }
        }

        /// <summary>
        /// Gets the open workspace image key.
        /// </summary>
        /// <value>The open workspace image key.</value>
        public static ImageKey OpenWorkspace
        {
            get
            {
                return new ImageKey("open");
            }
        }

        /// <summary>
        /// Gets the close workspace image key.
        /// </summary>
        /// <value>The close workspace image key.</value>
        public static ImageKey CloseWorkspace
        {
            get
            {
                return new ImageKey("close");
            }
        }

        /// <summary>
        /// Gets the workspace network image key.
        /// </summary>
        /// <value>The workspace network image key.</value>
        public static ImageKey WorkspaceNetwork
        {
            get
            {
                return new ImageKey("workspacenetworkexisting");
            }
        }

        /// <summary>
        /// Gets the workspace network layout image key.
        /// </summary>
        /// <value>The workspace network layout image key.</value>
        public static ImageKey WorkspaceNetworkLayout
        {
            get
            {
                return new ImageKey("workspacenetworklayout");
            }
        }

        /// <summary>
        /// Gets the workspace well image key.
        /// </summary>
        /// <value>The workspace well image key.</value>
        public static ImageKey WorkspaceWell
        {
            get
            {
                return new ImageKey("workspacewellexisting");
            }
        }

        /// <summary>
        /// Gets the workspace well layout image key.
        /// </summary>
        /// <value>The workspace well layout image key.</value>
        public static ImageKey WorkspaceWellLayout
        {
            get
            {
                return new ImageKey("workspacewelllayout");
            }
        }

        /// <summary>
        /// Gets the task network simulation image key.
        /// </summary>
        /// <value>The task network simulation image key.</value>
        public static ImageKey TaskNetworkSimulation
        {
            get
            {
                return new ImageKey("tasknetsim");
            }
        }

        /// <summary>
        /// Gets the task nodal analysis image key.
        /// </summary>
        /// <value>The task nodal analysis image key.</value>
        public static ImageKey TaskNodalAnalysis
        {
            get
            {
                return new ImageKey("tasknodalanalysis");
            }
        }

        /// <summary>
        /// Gets the task VFP tables image key.
        /// </summary>
        /// <value>The task VFP tables image key.</value>
        public static ImageKey TaskVFPTables
        {
            get
            {
                return new ImageKey("taskvfp");
            }
        }

        /// <summary>
        /// Gets the task PTProfile image key.
        /// </summary>
        /// <value>The task PTProfile image key.</value>
        public static ImageKey TaskPTProfile
        {
          get
          {
            return new ImageKey("taskptprofile");
          }
        }

        /// <summary>
        /// Gets the task launch image key.
        /// </summary>
        /// <value>The task launch image key.</value>
        public static ImageKey TaskLaunch
        {
            get
            {
                return new ImageKey("tasklaunch");
            }
        }

        /// <summary>
        /// Gets the task system analysis image key.
        /// </summary>
        /// <value>The task system analysis image key.</value>
        public static ImageKey TaskSystemAnalysis
        {
            get
            {
                return new ImageKey("tasksystemanalysis");
            }
        }

        /// <summary>
        /// Gets the task esp design image key.
        /// </summary>
        /// <value>The task esp design image key.</value>
        public static ImageKey TaskESPDesign
        {
            get
            {
                return new ImageKey("taskesp");
            }
        }

        /// <summary>
        /// Gets the task data comparison image key.
        /// </summary>
        /// <value>The task data comparison image key.</value>
        public static ImageKey TaskDataComparison
        {
            get
            {
                return new ImageKey("TaskDataComparison");
            }
        }

        /// <summary>
        /// Gets the task data matching image key.
        /// </summary>
        /// <value>The task data matching image key.</value>
        public static ImageKey TaskDataMatching
        {
            get
            {
                return new ImageKey("TaskDataMatching");
            }
        }

        /// <summary>
        /// Gets the task well calibration image key.
        /// </summary>
        /// <value>The task well calibration image key.</value>
        public static ImageKey TaskWellCalibration
        {
            get
            {
                return new ImageKey("TaskWellCalibration");
            }
        }

        /// <summary>
        /// Gets the task gas lift design image key.
        /// </summary>
        /// <value>The task gas lift design image key.</value>
        public static ImageKey TaskGasliftDesign
        {
            get
            {
                return new ImageKey("GasliftDesign");
            }
        }

        /// <summary>
        /// Gets the task gas lift Diagnostics image key.
        /// </summary>
        /// <value>The task gas lift Diagnostics image key.</value>
        public static ImageKey TaskGasliftDiagnostics
        {
            get
            {
                return new ImageKey("GasliftDiagnostics");
            }
        }

        /// <summary>
        /// Gets the task gas lift DIP image key.
        /// </summary>
        /// <value>The task gas lift DIP image key.</value>
        public static ImageKey TaskGasliftDip
        {
            get
            {
                return new ImageKey("GasliftDip");
            }
        }

        /// <summary>
        /// Gets the task gas lift response image key.
        /// </summary>
        /// <value>The task gas lift response image key.</value>
        public static ImageKey TaskGasliftResponse
        {
            get
            {
                return new ImageKey("GasliftResponse_curves");
            }
        }

        /// <summary>
        /// Gets the task performance analysis image key.
        /// </summary>
        /// <value>The task performance analysis image key.</value>
        public static ImageKey TaskPerfAnalysis
        {
            get
            {
                return new ImageKey("PerfDesign");
            }
        }

        /// <summary>
        /// Gets the task well optimiser image key.
        /// </summary>
        /// <value>The task well optimiser image key.</value>
        public static ImageKey TaskWellOptimizer
        {
            get
            {
                return new ImageKey("optimizer");
            }
        }

        /// <summary>
        /// Gets the task system performance image key.
        /// </summary>
        /// <value>The task system performance image key.</value>
        public static ImageKey TaskSystemPerformance
        {
          get
          {
            return new ImageKey("system_performance");
          }
        }

        /// <summary>
        /// Gets the edit image key.
        /// </summary>
        /// <value>The edit image key.</value>
        public static ImageKey EditOptions
        {
            get
            {
                return new ImageKey("editoptions");
            }
        }

        /// <summary>
        /// Gets the application options image key.
        /// </summary>
        /// <value>The application options image key.</value>
        public static ImageKey ApplicationOptions
        {
            get
            {
                return new ImageKey("applicationoptions");
            }
        }

        /// <summary>
        /// Gets the exit application image key.
        /// </summary>
        /// <value>The exit application image key.</value>
        public static ImageKey ExitApplication
        {
            get
            {
                return new ImageKey("exit");
            }
        }

        /// <summary>
        /// Gets the error image key.
        /// </summary>
        /// <value>The error image key.</value>
        public static ImageKey Error
        {
            get
            {
                return new ImageKey("Error");
            }
        }

        /// <summary>
        /// Gets the information image key.
        /// </summary>
        /// <value>The information image key.</value>
        public static ImageKey Info
        {
            get
            {
                return new ImageKey("Info");
            }
        }

        /// <summary>
        /// Gets the warning image key.
        /// </summary>
        /// <value>The warning image key.</value>
        public static ImageKey Warning
        {
            get
            {
                return new ImageKey("warning");
            }
        }

        /// <summary>
        /// Gets the aqueous image key.
        /// </summary>
        /// <value>The aqueous image key.</value>
        public static ImageKey Aqueous
        {
          get
          {
            return new ImageKey("aqueous");
          }
        }

        /// <summary>
        /// Gets the hydrocarbon image key.
        /// </summary>
        /// <value>The hydrocarbon image key.</value>
        public static ImageKey Hydrocarbon
        {
          get
          {
            return new ImageKey("hydrocarbon");
          }
        }

        /// <summary>
        /// Gets the user component image key.
        /// </summary>
        /// <value>The user component image key.</value>
        public static ImageKey UserComponent
        {
          get
          {
            return new ImageKey("usercomponent");
          }
        }

        /// <summary>
        /// Gets the junctionsource image key.
        /// </summary>
        /// <value>The junctionsource  image key.</value>
        public static ImageKey TreatAsSource
        {
          get
          {
            return new ImageKey("junctionsource");
          }
        }

        /// <summary>
        /// Gets the junction image key.
        /// </summary>
        /// <value>The junction image key.</value>
        public static ImageKey TreatAsJunction
        {
          get
          {
            // TreatAsJunction looks up the same "junction" entry as Junction.
            return new ImageKey("junction");
          }
        }

        /// <summary>
        /// Gets the help image key.
        /// </summary>
        /// <value>The help image key.</value>
        public static ImageKey Help
        {
            get
            {
                return new ImageKey("help");
            }
        }

        /// <summary>
        /// Gets the web help image key.
        /// </summary>
        /// <value>The web help image key.</value>
        public static ImageKey HelpWeb
        {
            get
            {
                return new ImageKey("web_help", 64);
            }
        }

        /// <summary>
        /// Gets the flow direction image key.
        /// </summary>
        /// <value>The flow direction image key.</value>
        public static ImageKey FlowDirection
        {
            get
            {
                return new ImageKey("flowdirection");
            }
        }

        /// <summary>
        /// Gets the go to location image key.
        /// </summary>
        /// <value>The go to location image key.</value>
        public static ImageKey GoToLocation
        {
            get
            {
                // Same entry as ZoomToLocation.
                return new ImageKey("goto_location");
            }
        }

        /// <summary>
        /// Gets the well stream outlet image key.
        /// </summary>
        /// <value>The well stream outlet image key.</value>
        public static ImageKey WellStreamOutlet
        {
          get
          {
            return new ImageKey("outlet");
          }
        }

        /// <summary>
        /// Gets the flowline arrow image key.
        /// </summary>
        /// <value>The flowline arrow image key.</value>
        public static ImageKey FlowlineArrow
        {
            get
            {
                return new ImageKey("flowline_arrow");
            }
        }

        /// <summary>
        /// Gets the port image key.
        /// </summary>
        /// <value>The port image key.</value>
        public static ImageKey PortIndicatorRed
        {
            get
            {
                // The PortIndicator keys are fixed at 64. The PortFullIndicator keys further down
                // have no fixed size and follow the caller's size.
                return new ImageKey("portindicatorred", 64);
            }
        }

        /// <summary>
        /// Gets the port image key.
        /// </summary>
        /// <value>The port image key.</value>
        public static ImageKey PortIndicatorTurquoise
        {
            get
            {
                return new ImageKey("portindicatorturquoise", 64);
            }
        }

        /// <summary>
        /// Gets the port image key.
        /// </summary>
        /// <value>The port image key.</value>
        public static ImageKey PortIndicatorBlue
        {
            get
            {
                return new ImageKey("portindicatorblue", 64);
            }
        }

        /// <summary>
        /// Gets the port image key.
        /// </summary>
        /// <value>The port image key.</value>
        public static ImageKey PortIndicatorOrange
        {
            get
            {
                return new ImageKey("portindicatororange", 64);
            }
        }

        /// <summary>
        /// Gets the port image key.
        /// </summary>
        /// <value>The port image key.</value>
        public static ImageKey PortIndicatorGreen
        {
            get
            {
                return new ImageKey("portindicatorgreen", 64);
            }
        }

        /// <summary>
        /// Gets the port image key.
        /// </summary>
        /// <value>The port image key.</value>
        public static ImageKey PortIndicatorBlack
        {
            get
            {
                return new ImageKey("portindicatorblack", 64);
            }
        }

        /// <summary>
        /// Gets the port indicator red image key.
        /// </summary>
        /// <value>The port indicator red image key.</value>
        public static ImageKey PortFullIndicatorRed
        {
            get
            {
                return new ImageKey("portfullindicatorred");
            }
        }

        /// <summary>
        /// Gets the port indicator turquoise image key.
        /// </summary>
        /// <value>The port indicator turquoise image key.</value>
        public static ImageKey PortFullIndicatorTurquoise
        {
            get
            {
                return new ImageKey("portfullindicatorturquoise");
            }
        }

        /// <summary>
        /// Gets the port indicator blue image key.
        /// </summary>
        /// <value>The port indicator blue image key.</value>
        public static ImageKey PortFullIndicatorBlue
        {
            get
            {
                return new ImageKey("portfullindicatorblue");
            }
        }

        /// <summary>
        /// Gets the port indicator orange image key.
        /// </summary>
        /// <value>The port indicator orange image key.</value>
        public static ImageKey PortFullIndicatorOrange
        {
            get
            {
                return new ImageKey("portfullindicatororange");
            }
        }

        /// <summary>
        /// Gets the port indicator green image key.
        /// </summary>
        /// <value>The port indicator green image key.</value>
        public static ImageKey PortFullIndicatorGreen
        {
            get
            {
                return new ImageKey("portfullindicatorgreen");
            }
        }

        /// <summary>
        /// Gets the port indicator black image key.
        /// </summary>
        /// <value>The port indicator black image key.</value>
        public static ImageKey PortFullIndicatorBlack
        {
            get
            {
                return new ImageKey("portfullindicatorblack");
            }
        }

        /// <summary>
        /// Gets the issues indicator image key.
        /// </summary>
        public static ImageKey IssuesIndicator
        {
            get
            {
                return new ImageKey("issuesindicator");
            }
        }

        /// <summary>
        /// Gets the wso image key.
        /// </summary>
        /// <value>The wso image key.</value>
        public static ImageKey Wso
        {
            get
            {
                // Fixed at 16. The keys down to VariableSystem also use 16.
                return new ImageKey("wso", 16);
            }
        }

        /// <summary>
        /// Gets the selected image key.
        /// </summary>
        /// <value>The selected image key.</value>
        public static ImageKey Selected
        {
            get
            {
                return new ImageKey("selected", 16);
            }
        }

        /// <summary>
        /// Gets the profile variable image key.
        /// </summary>
        /// <value>The profile variable image key.</value>
        public static ImageKey VariableProfile
        {
            get
            {
                return new ImageKey("variableprofile", 16);
            }
        }

        /// <summary>
        /// Gets the system variable image key.
        /// </summary>
        /// <value>The system variable image key.</value>
        public static ImageKey VariableSystem
        {
            get
            {
                return new ImageKey("variablesystem", 16);
            }
        }

        /// <summary>
        /// Gets the gun system image key.
        /// </summary>
        /// <value>The gun system image key.</value>
        public static ImageKey GunSystem
        {
          get
          {
            // Fixed at 32, as is SpotReport.
            return new ImageKey("gunsystem", 32);
          }
        }

        /// <summary>
        /// Gets the spot report image key.
        /// </summary>
        /// <value>The spot report image key.</value>
        public static ImageKey SpotReport
        {
          get
          {
            return new ImageKey("spot", 32);
          }
        }

        /// <summary>
        /// Gets the well performance image key.
        /// </summary>
        /// <value>The well performance image key.</value>
        public static ImageKey WellCurves
        {
            get
            {
                return new ImageKey("well_performance");
            }
        }
        #region WellStreamKeys

        /// <summary>
        /// Gets the well inj inj inj no image key.
        /// </summary>
        /// <value>The well inj inj inj no image key.</value>
        public static ImageKey WellInjInjInjNo
        {
            get
            {
                // Well stream keys are built as "well_" followed by three segments, each "inj",
                // "prod" or "no", and then "yes" or "no". The property name spells the same four
                // segments in Pascal case, so WellInjInjInjNo maps to "well_inj_inj_inj_no". Each
                // region groups the keys that share the first two segments.
                return new ImageKey("well_inj_inj_inj_no");
            }
        }

        /// <summary>
        /// Gets the well inj inj inj yes image key.
        /// </summary>
        /// <value>The well inj inj inj yes image key.</value>
        public static ImageKey WellInjInjInjYes
        {
            get
            {
                return new ImageKey("well_inj_inj_inj_yes");
            }
        }

        /// <summary>
        /// Gets the well inj inj no no image key.
        /// </summary>
        /// <value>The well inj inj no no image key.</value>
        public static ImageKey WellInjInjNoNo
        {
            get
            {
                return new ImageKey("well_inj_inj_no_no");
            }
        }

        /// <summary>
        /// Gets the well inj inj no yes image key.
        /// </summary>
        /// <value>The well inj inj no yes image key.</value>
        public static ImageKey WellInjInjNoYes
        {
            get
            {
                return new ImageKey("well_inj_inj_no_yes");
            }
        }

        /// <summary>
        /// Gets the well inj inj prod no image key.
        /// </summary>
        /// <value>The well inj inj prod no image key.</value>
        public static ImageKey WellInjInjProdNo
        {
            get
            {
                return new ImageKey("well_inj_inj_prod_no");
            }
        }

        /// <summary>
        /// Gets the well inj inj prod yes image key.
        /// </summary>
        /// <value>The well inj inj prod yes image key.</value>
        public static ImageKey WellInjInjProdYes
        {
            get
            {
                return new ImageKey("well_inj_inj_prod_yes");
            }
        }
        #endregion WellStreamKeys

        #region WellStreamKeys

        /// <summary>
        /// Gets the well inj prod inj no image key.
        /// </summary>
        /// <value>The well inj prod inj no image key.</value>
        public static ImageKey WellInjProdInjNo
        {
            get
            {
                return new ImageKey("well_inj_prod_inj_no");
            }
        }

        /// <summary>
        /// Gets the well inj prod inj yes image key.
        /// </summary>
        /// <value>The well inj prod inj yes image key.</value>
        public static ImageKey WellInjProdInjYes
        {
            get
            {
                return new ImageKey("well_inj_prod_inj_yes");
            }
        }

        /// <summary>
        /// Gets the well inj prod no no image key.
        /// </summary>
        /// <value>The well inj prod no no image key.</value>
        public static ImageKey WellInjProdNoNo
        {
            get
            {
                return new ImageKey("well_inj_prod_no_no");
            }
        }

        /// <summary>
        /// Gets the well inj prod no yes image key.
        /// </summary>
        /// <value>The well inj prod no yes image key.</value>
        public static ImageKey WellInjProdNoYes
        {
            get
            {
                return new ImageKey("well_inj_prod_no_yes");
            }
        }

        /// <summary>
        /// Gets the well inj prod prod no image key.
        /// </summary>
        /// <value>The well inj prod prod no image key.</value>
        public static ImageKey WellInjProdProdNo
        {
            get
            {
                return new ImageKey("well_inj_prod_prod_no");
            }
        }

        /// <summary>
        /// Gets the well inj prod prod yes image key.
        /// </summary>
        /// <value>The well inj prod prod yes image key.</value>
        public static ImageKey WellInjProdProdYes
        {
            get
            {
                return new ImageKey("well_inj_prod_prod_yes");
            }
        }
        #endregion WellStreamKeys

        #region WellStreamKeys

        /// <summary>
        /// Gets the well inj no inj no image key.
        /// </summary>
        /// <value>The well inj no inj no image key.</value>
        public static ImageKey WellInjNoInjNo
        {
            get
            {
                return new ImageKey("well_inj_no_inj_no");
            }
        }

        /// <summary>
        /// Gets the well inj no inj yes image key.
        /// </summary>
        /// <value>The well inj no inj yes image key.</value>
        public static ImageKey WellInjNoInjYes
        {
            get
            {
                return new ImageKey("well_inj_no_inj_yes");
            }
        }

        /// <summary>
        /// Gets the well inj no no no image key.
        /// </summary>
        /// <value>The well inj no no no image key.</value>
        public static ImageKey WellInjNoNoNo
        {
            get
            {
                return new ImageKey("well_inj_no_no_no");
            }
        }

        /// <summary>
        /// Gets the well inj no no yes image key.
        /// </summary>
        /// <value>The well inj no no yes image key.</value>
        public static ImageKey WellInjNoNoYes
        {
            get
            {
                return new ImageKey("well_inj_no_no_yes");
            }
        }

        /// <summary>
        /// Gets the well inj no prod no image key.
        /// </summary>
        /// <value>The well inj no prod no image key.</value>
        public static ImageKey WellInjNoProdNo
        {
            get
            {
                return new ImageKey("well_inj_no_prod_no");
            }
        }

        /// <summary>
        /// Gets the well inj no prod yes image key.
        /// </summary>
        /// <value>The well inj no prod yes image key.</value>
        public static ImageKey WellInjNoProdYes
        {
            get
            {
                return new ImageKey("well_inj_no_prod_yes");
            }
        }
        #endregion WellStreamKeys

        #region WellStreamKeys

        /// <summary>
        /// Gets the well no no inj no image key.
        /// </summary>
        /// <value>The well no no inj no image key.</value>
        public static ImageKey WellNoNoInjNo
        {
            get
            {
                return new ImageKey("well_no_no_inj_no");
            }
        }

        /// <summary>
        /// Gets the well no no inj yes image key.
        /// </summary>
        /// <value>The well no no inj yes image key.</value>
        public static ImageKey WellNoNoInjYes
        {
            get
            {
                return new ImageKey("well_no_no_inj_yes");
            }
        }

        /// <summary>
        /// Gets the well no no no no image key.
        /// </summary>
        /// <value>The well no no no no image key.</value>
        public static ImageKey WellNoNoNoNo
        {
            get
            {
                return new ImageKey("well_no_no_no_no");
            }
        }

        /// <summary>
        /// Gets the well no no no yes image key.
        /// </summary>
        /// <value>The well no no no yes image key.</value>
        public static ImageKey WellNoNoNoYes
        {
            get
            {
                return new ImageKey("well_no_no_no_yes");
            }
        }

        /// <summary>
        /// Gets the well no no prod no image key.
        /// </summary>
        /// <value>The well no no prod no image key.</value>
        public static ImageKey WellNoNoProdNo
        {
            get
            {
                return new ImageKey("well_no_no_prod_no");
            }
        }

        /// <summary>
        /// Gets the well no no prod yes image key.
        /// </summary>
        /// <value>The well no no prod yes image key.</value>
        public static ImageKey WellNoNoProdYes
        {
            get
            {
                return new ImageKey("well_no_no_prod_yes");
            }
        }
        #endregion WellStreamKeys

        #region WellStreamKeys

        /// <summary>
        /// Gets the well prod inj inj no image key.
        /// </summary>
        /// <value>The well prod inj inj no image key.</value>
        public static ImageKey WellProdInjInjNo
        {
            get
            {
                return new ImageKey("well_prod_inj_inj_no");
            }
        }

        /// <summary>
        /// Gets the well prod inj inj yes image key.
        /// </summary>
        /// <value>The well prod inj inj yes image key.</value>
        public static ImageKey WellProdInjInjYes
        {
            get
            {
                return new ImageKey("well_prod_inj_inj_yes");
            }
        }

        /// <summary>
        /// Gets the well prod inj no no image key.
        /// </summary>
        /// <value>The well prod inj no no image key.</value>
        public static ImageKey WellProdInjNoNo
        {
            get
            {
                return new ImageKey("well_prod_inj_no_no");
            }
        }

        /// <summary>
        /// Gets the well prod inj no yes image key.
        /// </summary>
        /// <value>The well prod inj no yes image key.</value>
        public static ImageKey WellProdInjNoYes
        {
            get
            {
                return new ImageKey("well_prod_inj_no_yes");
            }
        }

        /// <summary>
        /// Gets the well prod inj prod no image key.
        /// </summary>
        /// <value>The well prod inj prod no image key.</value>
        public static ImageKey WellProdInjProdNo
        {
            get
            {
                return new ImageKey("well_prod_inj_prod_no");
            }
        }

        /// <summary>
        /// Gets the well prod inj prod yes image key.
        /// </summary>
        /// <value>The well prod inj prod yes image key.</value>
        public static ImageKey WellProdInjProdYes
        {
            get
            {
                return new ImageKey("well_prod_inj_prod_yes");
            }
        }
        #endregion WellStreamKeys

        #region WellStreamKeys

        /// <summary>
        /// Gets the well prod no inj no image key.
        /// </summary>
        /// <value>The well prod no inj no image key.</value>
        public static ImageKey WellProdNoInjNo
        {
            get
            {
                return new ImageKey("well_prod_no_inj_no");
            }
        }

        /// <summary>
        /// Gets the well prod no inj yes image key.
        /// </summary>
        /// <value>The well prod no inj yes image key.</value>
        public static ImageKey WellProdNoInjYes
        {
            get
            {
                return new ImageKey("well_prod_no_inj_yes");
            }
        }

        /// <summary>
        /// Gets the well prod no no no image key.
        /// </summary>
        /// <value>The well prod no no no image key.</value>
        public static ImageKey WellProdNoNoNo
        {
            get
            {
                return new ImageKey("well_prod_no_no_no");
            }
        }

        /// <summary>
        /// Gets the well prod no no yes image key.
        /// </summary>
        /// <value>The well prod no no yes image key.</value>
        public static ImageKey WellProdNoNoYes
        {
            get
            {
                return new ImageKey("well_prod_no_no_yes");
            }
        }

        /// <summary>
        /// Gets the well prod no prod no image key.
        /// </summary>
        /// <value>The well prod no prod no image key.</value>
        public static ImageKey WellProdNoProdNo
        {
            get
            {
                return new ImageKey("well_prod_no_prod_no");
            }
        }

        /// <summary>
        /// Gets the well prod no prod yes image key.
        /// </summary>
        /// <value>The well prod no prod yes image key.</value>
        public static ImageKey WellProdNoProdYes
        {
            get
            {
                return new ImageKey("well_prod_no_prod_yes");
            }
        }
        #endregion WellStreamKeys

        #region WellStreamKeys

        /// <summary>
        /// Gets the well prod prod inj no image key.
        /// </summary>
        /// <value>The well prod prod inj no image key.</value>
        public static ImageKey WellProdProdInjNo
        {
            get
            {
                return new ImageKey("well_prod_prod_inj_no");
            }
        }

        /// <summary>
        /// Gets the well prod prod inj yes image key.
        /// </summary>
        /// <value>The well prod prod inj yes image key.</value>
        public static ImageKey WellProdProdInjYes
        {
            get
            {
                return new ImageKey("well_prod_prod_inj_yes");
            }
        }

        /// <summary>
        /// Gets the well prod prod no yes image key.
        /// </summary>
        /// <value>The well prod prod no yes image key.</value>
        public static ImageKey WellProdProdNoYes
        {
            get
            {
                return new ImageKey("well_prod_prod_no_yes");
            }
        }

        /// <summary>
        /// Gets the well prod prod prod no image key.
        /// </summary>
        /// <value>The well prod prod prod no image key.</value>
        public static ImageKey WellProdProdProdNo
        {
            get
            {
                return new ImageKey("well_prod_prod_prod_no");
            }
        }

        /// <summary>
        /// Gets the well prod prod prod yes image key.
        /// </summary>
        /// <value>The well prod prod prod yes image key.</value>
        public static ImageKey WellProdProdProdYes
        {
            get
            {
                return new ImageKey("well_prod_prod_prod_yes");
            }
        }
        #endregion WellStreamKeys

        #region DualWellStreamKeys

        /// <summary>
        /// Gets the dual inj inj inj no image key.
        /// </summary>
        /// <value>The dual inj inj inj no image key.</value>
        public static ImageKey DualInjInjInjNo
        {
            get
            {
                // The "dual_" keys follow the same four-segment pattern as the "well_" keys, with
                // properties named Dual plus the segments.
                return new ImageKey("dual_inj_inj_inj_no");
            }
        }

        /// <summary>
        /// Gets the dual inj inj inj yes image key.
        /// </summary>
        /// <value>The dual inj inj inj yes image key.</value>
        public static ImageKey DualInjInjInjYes
        {
            get
            {
                return new ImageKey("dual_inj_inj_inj_yes");
            }
        }

        /// <summary>
        /// Gets the dual inj inj no no image key.
        /// </summary>
        /// <value>The dual inj inj no no image key.</value>
        public static ImageKey DualInjInjNoNo
        {
            get
            {
                return new ImageKey("dual_inj_inj_no_no");
            }
        }

        /// <summary>
        /// Gets the dual inj inj no yes image key.
        /// </summary>
        /// <value>The dual inj inj no yes image key.</value>
        public static ImageKey DualInjInjNoYes
        {
            get
            {
                return new ImageKey("dual_inj_inj_no_yes");
            }
        }

        /// <summary>
        /// Gets the dual inj inj prod no image key.
        /// </summary>
        /// <value>The dual inj inj prod no image key.</value>
        public static ImageKey DualInjInjProdNo
        {
            get
            {
                return new ImageKey("dual_inj_inj_prod_no");
            }
        }

        /// <summary>
        /// Gets the dual inj inj prod yes image key.
        /// </summary>
        /// <value>The dual inj inj prod yes image key.</value>
        public static ImageKey DualInjInjProdYes
        {
            get
            {
                return new ImageKey("dual_inj_inj_prod_yes");
            }
        }
        #endregion DualWellStreamKeys

        #region DualWellStreamKeys

        /// <summary>
        /// Gets the dual inj prod inj no image key.
        /// </summary>
        /// <value>The dual inj prod inj no image key.</value>
        public static ImageKey DualInjProdInjNo
        {
            get
            {
                return new ImageKey("dual_inj_prod_inj_no");
            }
        }

        /// <summary>
        /// Gets the dual inj prod inj yes image key.
        /// </summary>
        /// <value>The dual inj prod inj yes image key.</value>
        public static ImageKey DualInjProdInjYes
        {
            get
            {
                return new ImageKey("dual_inj_prod_inj_yes");
            }
        }

        /// <summary>
        /// Gets the dual inj prod no no image key.
        /// </summary>
        /// <value>The dual inj prod no no image key.</value>
        public static ImageKey DualInjProdNoNo
        {
            get
            {
                return new ImageKey("dual_inj_prod_no_no");
            }
        }

        /// <summary>
        /// Gets the dual inj prod no yes image key.
        /// </summary>
        /// <value>The dual inj prod no yes image key.</value>
        public static ImageKey DualInjProdNoYes
        {
            get
            {
                return new ImageKey("dual_inj_prod_no_yes");
            }
        }

        /// <summary>
        /// Gets the dual inj prod prod no image key.
        /// </summary>
        /// <value>The dual inj prod prod no image key.</value>
        public static ImageKey DualInjProdProdNo
        {
            get
            {
                return new ImageKey("dual_inj_prod_prod_no");
            }
        }

        /// <summary>
        /// Gets the dual inj prod prod yes image key.
        /// </summary>
        /// <value>The dual inj prod prod yes image key.</value>
        public static ImageKey DualInjProdProdYes
        {
            get
            {
                return new ImageKey("dual_inj_prod_prod_yes");
            }
        }
        #endregion DualWellStreamKeys

        #region DualWellStreamKeys

        /// <summary>
        /// Gets the dual inj no inj no image key.
        /// </summary>
        /// <value>The dual inj no inj no image key.</value>
        public static ImageKey DualInjNoInjNo
        {
            get
            {
                return new ImageKey("dual_inj_no_inj_no");
            }
        }

        /// <summary>
        /// Gets the dual inj no inj yes image key.
        /// </summary>
        /// <value>The dual inj no inj yes image key.</value>
        public static ImageKey DualInjNoInjYes
        {
            get
            {
                return new ImageKey("dual_inj_no_inj_yes");
            }
        }

        /// <summary>
        /// Gets the dual inj no no no image key.
        /// </summary>
        /// <value>The dual inj no no no image key.</value>
        public static ImageKey DualInjNoNoNo
        {
            get
            {
                return new ImageKey("dual_inj_no_no_no");
            }
        }

        /// <summary>
        /// Gets the dual inj no no yes image key.
        /// </summary>
        /// <value>The dual inj no no yes image key.</value>
        public static ImageKey DualInjNoNoYes
        {
            get
            {
                return new ImageKey("dual_inj_no_no_yes");
            }
        }

        /// <summary>
        /// Gets the dual inj no prod no image key.
        /// </summary>
        /// <value>The dual inj no prod no image key.</value>
        public static ImageKey DualInjNoProdNo
        {
            get
            {
                return new ImageKey("dual_inj_no_prod_no");
            }
        }

        /// <summary>
        /// Gets the dual inj no prod yes image key.
        /// </summary>
        /// <value>The dual inj no prod yes image key.</value>
        public static ImageKey DualInjNoProdYes
        {
            get
            {
                return new ImageKey("dual_inj_no_prod_yes");
            }
        }
        #endregion DualWellStreamKeys

        #region DualWellStreamKeys

        /// <summary>
        /// Gets the dual no no inj no image key.
        /// </summary>
        /// <value>The dual no no inj no image key.</value>
        public static ImageKey DualNoNoInjNo
        {
            get
            {
                return new ImageKey("dual_no_no_inj_no");
            }
        }

        /// <summary>
        /// Gets the dual no no inj yes image key.
        /// </summary>
        /// <value>The dual no no inj yes image key.</value>
        public static ImageKey DualNoNoInjYes
        {
            get
            {
                return new ImageKey("dual_no_no_inj_yes");
            }
        }

        /// <summary>
        /// Gets the dual no no no no image key.
        /// </summary>
        /// <value>The dual no no no no image key.</value>
        public static ImageKey DualNoNoNoNo
        {
            get
            {
                return new ImageKey("dual_no_no_no_no");
            }
        }

        /// <summary>
        /// Gets the dual no no no yes image key.
        /// </summary>
        /// <value>The dual no no no yes image key.</value>
        public static ImageKey DualNoNoNoYes
        {
            get
            {
                return new ImageKey("dual_no_no_no_yes");
            }
        }

        /// <summary>
        /// Gets the dual no no prod no image key.
        /// </summary>
        /// <value>The dual no no prod no image key.</value>
        public static ImageKey DualNoNoProdNo
        {
            get
            {
                return new ImageKey("dual_no_no_prod_no");
            }
        }

        /// <summary>
        /// Gets the dual no no prod yes image key.
        /// </summary>
        /// <value>The dual no no prod yes image key.</value>
        public static ImageKey DualNoNoProdYes
        {
            get
            {
                return new ImageKey("dual_no_no_prod_yes");
            }
        }
        #endregion DualWellStreamKeys

        #region DualWellStreamKeys

        /// <summary>
        /// Gets the dual no prod inj no image key.
        /// </summary>
        /// <value>The dual no prod inj no image key.</value>
        public static ImageKey DualNoProdInjNo
        {
            get
            {
                return new ImageKey("dual_no_prod_inj_no");
            }
        }

        /// <summary>
        /// Gets the dual no prod inj yes image key.
        /// </summary>
        /// <value>The dual no prod inj yes image key.</value>
        public static ImageKey DualNoProdInjYes
        {
            get
            {
                return new ImageKey("dual_no_prod_inj_yes");
            }
        }

        /// <summary>
        /// Gets the dual no prod no no image key.
        /// </summary>
        /// <value>The dual no prod no no image key.</value>
        public static ImageKey DualNoProdNoNo
        {
            get
            {
                return new ImageKey("dual_no_prod_no_no");
            }
        }

        /// <summary>
        /// Gets the dual no prod no yes image key.
        /// </summary>
        /// <value>The dual no prod no yes image key.</value>
        public static ImageKey DualNoProdNoYes
        {
            get
            {
                return new ImageKey("dual_no_prod_no_yes");
            }
        }

        /// <summary>
        /// Gets the dual no prod prod no image key.
        /// </summary>
        /// <value>The dual no prod prod no image key.</value>
        public static ImageKey DualNoProdProdNo
        {
            get
            {
                return new ImageKey("dual_no_prod_prod_no");
            }
        }

        /// <summary>
        /// Gets the dual no prod prod yes image key.
        /// </summary>
        /// <value>The dual no prod prod yes image key.</value>
        public static ImageKey DualNoProdProdYes
        {
            get
            {
                return new ImageKey("dual_no_prod_prod_yes");
            }
        }
        #endregion DualWellStreamKeys

        #region DualWellStreamKeys

        /// <summary>
        /// Gets the dual no inj inj no image key.
        /// </summary>
        /// <value>The dual no inj inj no image key.</value>
        public static ImageKey DualNoInjInjNo
        {
            get
            {
                return new ImageKey("dual_no_inj_inj_no");
            }
        }

        /// <summary>
        /// Gets the dual no inj inj yes image key.
        /// </summary>
        /// <value>The dual no inj inj yes image key.</value>
        public static ImageKey DualNoInjInjYes
        {
            get
            {
                return new ImageKey("dual_no_inj_inj_yes");
            }
        }

        /// <summary>
        /// Gets the dual no inj no no image key.
        /// </summary>
        /// <value>The dual no inj no no image key.</value>
        public static ImageKey DualNoInjNoNo
        {
            get
            {
                return new ImageKey("dual_no_inj_no_no");
            }
        }

        /// <summary>
        /// Gets the dual no inj no yes image key.
        /// </summary>
        /// <value>The dual no inj no yes image key.</value>
        public static ImageKey DualNoInjNoYes
        {
            get
            {
                return new ImageKey("dual_no_inj_no_yes");
            }
        }

        /// <summary>
        /// Gets the dual no inj prod no image key.
        /// </summary>
        /// <value>The dual no inj prod no image key.</value>
        public static ImageKey DualNoInjProdNo
        {
            get
            {
                return new ImageKey("dual_no_inj_prod_no");
            }
        }

        /// <summary>
        /// Gets the dual no inj prod yes image key.
        /// </summary>
        /// <value>The dual no inj prod yes image key.</value>
        public static ImageKey DualNoInjProdYes
        {
            get
            {
                return new ImageKey("dual_no_inj_prod_yes");
            }
        }
        #endregion DualWellStreamKeys

        #region DualWellStreamKeys

        /// <summary>
        /// Gets the dual prod prod prod no image key.
        /// </summary>
        /// <value>The dual prod prod prod no image key.</value>
        public static ImageKey DualProdProdProdNo
        {
            get
            {
                return new ImageKey("dual_prod_prod_prod_no");
            }
        }

        /// <summary>
        /// Gets the dual prod prod prod yes image key.
        /// </summary>
        /// <value>The dual prod prod prod yes image key.</value>
        public static ImageKey DualProdProdProdYes
        {
            get
            {
                return new ImageKey("dual_prod_prod_prod_yes");
            }
        }

        /// <summary>
        /// Gets the dual prod inj inj no image key.
        /// </summary>
        /// <value>The dual prod inj inj no image key.</value>
        public static ImageKey DualProdInjInjNo
        {
            get
            {
                return new ImageKey("dual_prod_inj_inj_no");
            }
        }

        /// <summary>
        /// Gets the dual prod inj inj yes image key.
        /// </summary>
        /// <value>The dual prod inj inj yes image key.</value>
        public static ImageKey DualProdInjInjYes
        {
            get
            {
                return new ImageKey("dual_prod_inj_inj_yes");
            }
        }

        /// <summary>
        /// Gets the dual prod inj no no image key.
        /// </summary>
        /// <value>The dual prod inj no no image key.</value>
        public static ImageKey DualProdInjNoNo
        {
            get
            {
                return new ImageKey("dual_prod_inj_no_no");
            }
        }

        /// <summary>
        /// Gets the dual prod inj no yes image key.
        /// </summary>
        /// <value>The dual prod inj no yes image key.</value>
        public static ImageKey DualProdInjNoYes
        {
            get
            {
                return new ImageKey("dual_prod_inj_no_yes");
            }
        }

        /// <summary>
        /// Gets the dual prod inj prod no image key.
        /// </summary>
        /// <value>The dual prod inj prod no image key.</value>
        public static ImageKey DualProdInjProdNo
        {
            get
            {
                return new ImageKey("dual_prod_inj_prod_no");
            }
        }

        /// <summary>
        /// Gets the dual prod inj prod yes image key.
        /// </summary>
        /// <value>The dual prod inj prod yes image key.</value>
        public static ImageKey DualProdInjProdYes
        {
            get
            {
                return new ImageKey("dual_prod_inj_prod_yes");
            }
        }
        #endregion DualWellStreamKeys

        #region DualWellStreamKeys

        /// <summary>
        /// Gets the dual prod no inj no image key.
        /// </summary>
        /// <value>The dual prod no inj no image key.</value>
        public static ImageKey DualProdNoInjNo
        {
            get
            {
                return new ImageKey("dual_prod_no_inj_no");
            }
        }

        /// <summary>
        /// Gets the dual prod no inj yes image key.
        /// </summary>
        /// <value>The dual prod no inj yes image key.</value>
        public static ImageKey DualProdNoInjYes
        {
            get
            {
                return new ImageKey("dual_prod_no_inj_yes");
            }
        }

        /// <summary>
        /// Gets the dual prod no no no image key.
        /// </summary>
        /// <value>The dual prod no no no image key.</value>
        public static ImageKey DualProdNoNoNo
        {
            get
            {
                return new ImageKey("dual_prod_no_no_no");
            }
        }

        /// <summary>
        /// Gets the dual prod no no yes image key.
        /// </summary>
        /// <value>The dual prod no no yes image key.</value>
        public static ImageKey DualProdNoNoYes
        {
            get
            {
                return new ImageKey("dual_prod_no_no_yes");
            }
        }

        /// <summary>
        /// Gets the dual prod no prod no image key.
        /// </summary>
        /// <value>The dual prod no prod no image key.</value>
        public static ImageKey DualProdNoProdNo
        {
            get
            {
                return new ImageKey("dual_prod_no_prod_no");
            }
        }

        /// <summary>
        /// Gets the dual prod no prod yes image key.
        /// </summary>
        /// <value>The dual prod no prod yes image key.</value>
        public static ImageKey DualProdNoProdYes
        {
            get
            {
                return new ImageKey("dual_prod_no_prod_yes");
            }
        }
        #endregion DualWellStreamKeys

        #region DualWellStreamKeys

        /// <summary>
        /// Gets the dual prod prod inj no image key.
        /// </summary>
        /// <value>The dual prod prod inj no image key.</value>
        public static ImageKey DualProdProdInjNo
        {
            get
            {
                return new ImageKey("dual_prod_prod_inj_no");
            }
        }

        /// <summary>
        /// Gets the dual prod prod inj yes image key.
        /// </summary>
        /// <value>The dual prod prod inj yes image key.</value>
        public static ImageKey DualProdProdInjYes
        {
            get
            {
                return new ImageKey("dual_prod_prod_inj_yes");
            }
        }

        /// <summary>
        /// Gets the dual prod prod no yes image key.
        /// </summary>
        /// <value>The dual prod prod no yes image key.</value>
        public static ImageKey DualProdProdNoYes
        {
            get
            {
                return new ImageKey("dual_prod_prod_no_yes");
            }
        }

        /// <summary>
        /// Gets the dual prod prod no no image key.
        /// </summary>
        /// <value>The dual prod prod no no image key.</value>
        public static ImageKey DualProdProdNoNo
        {
            get
            {
                return new ImageKey("dual_prod_prod_no_no");
            }
        }
        #endregion DualWellStreamKeys

        #region Conc

        /// <summary>
        /// Gets the conc inj inj inj no image key.
        /// </summary>
        /// <value>The conc inj inj inj no image key.</value>
        public static ImageKey ConcInjInjInjNo
        {
            get
            {
                // The "conc_" keys use the same four-segment pattern, with properties named Conc
                // plus the segments.
                return new ImageKey("conc_inj_inj_inj_no");
            }
        }

        /// <summary>
        /// Gets the conc inj inj inj yes image key.
        /// </summary>
        /// <value>The conc inj inj inj yes image key.</value>
        public static ImageKey ConcInjInjInjYes
        {
            get
            {
                return new ImageKey("conc_inj_inj_inj_yes");
            }
        }

        /// <summary>
        /// Gets the conc inj inj no no image key.
        /// </summary>
        /// <value>The conc inj inj no no image key.</value>
        public static ImageKey ConcInjInjNoNo
        {
            get
            {
                return new ImageKey("conc_inj_inj_no_no");
            }
        }

        /// <summary>
        /// Gets the conc inj inj no yes image key.
        /// </summary>
        /// <value>The conc inj inj no yes image key.</value>
        public static ImageKey ConcInjInjNoYes
        {
            get
            {
                return new ImageKey("conc_inj_inj_no_yes");
            }
        }

        /// <summary>
        /// Gets the conc inj inj prod no image key.
        /// </summary>
        /// <value>The conc inj inj prod no image key.</value>
        public static ImageKey ConcInjInjProdNo
        {
            get
            {
                return new ImageKey("conc_inj_inj_prod_no");
            }
        }

        /// <summary>
        /// Gets the conc inj inj prod yes image key.
        /// </summary>
        /// <value>The conc inj inj prod yes image key.</value>
        public static ImageKey ConcInjInjProdYes
        {
            get
            {
                return new ImageKey("conc_inj_inj_prod_yes");
            }
        }
        #endregion ConcWellStreamKeys

        #region ConcWellStreamKeys

        /// <summary>
        /// Gets the conc inj prod inj no image key.
        /// </summary>
        /// <value>The conc inj prod inj no image key.</value>
        public static ImageKey ConcInjProdInjNo
        {
            get
            {
                return new ImageKey("conc_inj_prod_inj_no");
            }
        }

        /// <summary>
        /// Gets the conc inj prod inj yes image key.
        /// </summary>
        /// <value>The conc inj prod inj yes image key.</value>
        public static ImageKey ConcInjProdInjYes
        {
            get
            {
                return new ImageKey("conc_inj_prod_inj_yes");
            }
        }

        /// <summary>
        /// Gets the conc inj prod no no image key.
        /// </summary>
        /// <value>The conc inj prod no no image key.</value>
        public static ImageKey ConcInjProdNoNo
        {
            get
            {
                return new ImageKey("conc_inj_prod_no_no");
            }
        }

        /// <summary>
        /// Gets the conc inj prod no yes image key.
        /// </summary>
        /// <value>The conc inj prod no yes image key.</value>
        public static ImageKey ConcInjProdNoYes
        {
            get
            {
                return new ImageKey("conc_inj_prod_no_yes");
            }
        }

        /// <summary>
        /// Gets the conc inj prod prod no image key.
        /// </summary>
        /// <value>The conc inj prod prod no image key.</value>
        public static ImageKey ConcInjProdProdNo
        {
            get
            {
                return new ImageKey("conc_inj_prod_prod_no");
            }
        }

        /// <summary>
        /// Gets the conc inj prod prod yes image key.
        /// </summary>
        /// <value>The conc inj prod prod yes image key.</value>
        public static ImageKey ConcInjProdProdYes
        {
            get
            {
                return new ImageKey("conc_inj_prod_prod_yes");
            }
        }
        #endregion ConcWellStreamKeys

        #region ConcWellStreamKeys

        /// <summary>
        /// Gets the conc inj no inj no image key.
        /// </summary>
        /// <value>The conc inj no inj no image key.</value>
        public static ImageKey ConcInjNoInjNo
        {
            get
            {
                return new ImageKey("conc_inj_no_inj_no");
            }
        }

        /// <summary>
        /// Gets the conc inj no inj yes image key.
        /// </summary>
        /// <value>The conc inj no inj yes image key.</value>
        public static ImageKey ConcInjNoInjYes
        {
            get
            {
                return new ImageKey("conc_inj_no_inj_yes");
            }
        }

        /// <summary>
        /// Gets the conc inj no no no image key.
        /// </summary>
        /// <value>The conc inj no no no image key.</value>
        public static ImageKey ConcInjNoNoNo
        {
            get
            {
                return new ImageKey("conc_inj_no_no_no");
            }
        }

        /// <summary>
        /// Gets the conc inj no no yes image key.
        /// </summary>
        /// <value>The conc inj no no yes image key.</value>
        public static ImageKey ConcInjNoNoYes
        {
            get
            {
                return new ImageKey("conc_inj_no_no_yes");
            }
        }

        /// <summary>
        /// Gets the conc inj no prod no image key.
        /// </summary>
        /// <value>The conc inj no prod no image key.</value>
        public static ImageKey ConcInjNoProdNo
        {
            get
            {
                return new ImageKey("conc_inj_no_prod_no");
            }
        }

        /// <summary>
        /// Gets the conc inj no prod yes image key.
        /// </summary>
        /// <value>The conc inj no prod yes image key.</value>
        public static ImageKey ConcInjNoProdYes
        {
            get
            {
                return new ImageKey("conc_inj_no_prod_yes");
            }
        }
        #endregion ConcWellStreamKeys

        #region ConcWellStreamKeys

        /// <summary>
        /// Gets the conc no no inj no image key.
        /// </summary>
        /// <value>The conc no no inj no image key.</value>
        public static ImageKey ConcNoNoInjNo
        {
            get
            {
                return new ImageKey("conc_no_no_inj_no");
            }
        }

        /// <summary>
        /// Gets the conc no no inj yes image key.
        /// </summary>
        /// <value>The conc no no inj yes image key.</value>
        public static ImageKey ConcNoNoInjYes
        {
            get
            {
                return new ImageKey("conc_no_no_inj_yes");
            }
        }

        /// <summary>
        /// Gets the conc no no no no image key.
        /// </summary>
        /// <value>The conc no no no no image key.</value>
        public static ImageKey ConcNoNoNoNo
        {
            get
            {
                return new ImageKey("conc_no_no_no_no");
            }
        }

        /// <summary>
        /// Gets the conc no no no yes image key.
        /// </summary>
        /// <value>The conc no no no yes image key.</value>
        public static ImageKey ConcNoNoNoYes
        {
            get
            {
                return new ImageKey("conc_no_no_no_yes");
            }
        }

        /// <summary>
        /// Gets the conc no no prod no image key.
        /// </summary>
        /// <value>The conc no no prod no image key.</value>
        public static ImageKey ConcNoNoProdNo
        {
            get
            {
                return new ImageKey("conc_no_no_prod_no");
            }
        }

        /// <summary>
        /// Gets the conc no no prod yes image key.
        /// </summary>
        /// <value>The conc no no prod yes image key.</value>
        public static ImageKey ConcNoNoProdYes
        {
            get
            {
                return new ImageKey("conc_no_no_prod_yes");
            }
        }
        #endregion ConcWellStreamKeys

        #region ConcWellStreamKeys

        /// <summary>
        /// Gets the conc no prod inj no image key.
        /// </summary>
        /// <value>The conc no prod inj no image key.</value>
        public static ImageKey ConcNoProdInjNo
        {
            get
            {
                return new ImageKey("conc_no_prod_inj_no");
            }
        }

        /// <summary>
        /// Gets the conc no prod inj yes image key.
        /// </summary>
        /// <value>The conc no prod inj yes image key.</value>
        public static ImageKey ConcNoProdInjYes
        {
            get
            {
                return new ImageKey("conc_no_prod_inj_yes");
            }
        }

        /// <summary>
        /// Gets the conc no prod no no image key.
        /// </summary>
        /// <value>The conc no prod no no image key.</value>
        public static ImageKey ConcNoProdNoNo
        {
            get
            {
                return new ImageKey("conc_no_prod_no_no");
            }
        }

        /// <summary>
        /// Gets the conc no prod no yes image key.
        /// </summary>
        /// <value>The conc no prod no yes image key.</value>
        public static ImageKey ConcNoProdNoYes
        {
            get
            {
                return new ImageKey("conc_no_prod_no_yes");
            }
        }

        /// <summary>
        /// Gets the conc no prod prod no image key.
        /// </summary>
        /// <value>The conc no prod prod no image key.</value>
        public static ImageKey ConcNoProdProdNo
        {
            get
            {
                return new ImageKey("conc_no_prod_prod_no");
            }
        }

        /// <summary>
        /// Gets the conc no prod prod yes image key.
        /// </summary>
        /// <value>The conc no prod prod yes image key.</value>
        public static ImageKey ConcNoProdProdYes
        {
            get
            {
                return new ImageKey("conc_no_prod_prod_yes");
            }
        }
        #endregion ConcWellStreamKeys

        #region ConcWellStreamKeys

        /// <summary>
        /// Gets the conc no inj inj no image key.
        /// </summary>
        /// <value>The conc no inj inj no image key.</value>
        public static ImageKey ConcNoInjInjNo
        {
            get
            {
                return new ImageKey("conc_no_inj_inj_no");
            }
        }

        /// <summary>
        /// Gets the conc no inj inj yes image key.
        /// </summary>
        /// <value>The conc no inj inj yes image key.</value>
        public static ImageKey ConcNoInjInjYes
        {
            get
            {
                return new ImageKey("conc_no_inj_inj_yes");
            }
        }

        /// <summary>
        /// Gets the conc no inj no no image key.
        /// </summary>
        /// <value>The conc no inj no no image key.</value>
        public static ImageKey ConcNoInjNoNo
        {
            get
            {
                return new ImageKey("conc_no_inj_no_no");
            }
        }

        /// <summary>
        /// Gets the conc no inj no yes image key.
        /// </summary>
        /// <value>The conc no inj no yes image key.</value>
        public static ImageKey ConcNoInjNoYes
        {
            get
            {
                return new ImageKey("conc_no_inj_no_yes");
            }
        }

        /// <summary>
        /// Gets the conc no inj prod no image key.
        /// </summary>
        /// <value>The conc no inj prod no image key.</value>
        public static ImageKey ConcNoInjProdNo
        {
            get
            {
                return new ImageKey("conc_no_inj_prod_no");
            }
        }

        /// <summary>
        /// Gets the conc no inj prod yes image key.
        /// </summary>
        /// <value>The conc no inj prod yes image key.</value>
        public static ImageKey ConcNoInjProdYes
        {
            get
            {
                return new ImageKey("conc_no_inj_prod_yes");
            }
        }
        #endregion ConcWellStreamKeys

        #region ConcWellStreamKeys

        /// <summary>
        /// Gets the conc prod prod prod no image key.
        /// </summary>
        /// <value>The conc prod prod prod no image key.</value>
        public static ImageKey ConcProdProdProdNo
        {
            get
            {
                return new ImageKey("conc_prod_prod_prod_no");
            }
        }

        /// <summary>
        /// Gets the conc prod prod prod yes image key.
        /// </summary>
        /// <value>The conc prod prod prod yes image key.</value>
        public static ImageKey ConcProdProdProdYes
        {
            get
            {
                return new ImageKey("conc_prod_prod_prod_yes");
            }
        }

        /// <summary>
        /// Gets the conc prod inj inj no image key.
        /// </summary>
        /// <value>The conc prod inj inj no image key.</value>
        public static ImageKey ConcProdInjInjNo
        {
            get
            {
                return new ImageKey("conc_prod_inj_inj_no");
            }
        }

        /// <summary>
        /// Gets the conc prod inj inj yes image key.
        /// </summary>
        /// <value>The conc prod inj inj yes image key.</value>
        public static ImageKey ConcProdInjInjYes
        {
            get
            {
                return new ImageKey("conc_prod_inj_inj_yes");
            }
        }

        /// <summary>
        /// Gets the conc prod inj no no image key.
        /// </summary>
        /// <value>The conc prod inj no no image key.</value>
        public static ImageKey ConcProdInjNoNo
        {
            get
            {
                return new ImageKey("conc_prod_inj_no_no");
            }
        }

        /// <summary>
        /// Gets the conc prod inj no yes image key.
        /// </summary>
        /// <value>The conc prod inj no yes image key.</value>
        public static ImageKey ConcProdInjNoYes
        {
            get
            {
                return new ImageKey("conc_prod_inj_no_yes");
            }
        }

        /// <summary>
        /// Gets the conc prod inj prod no image key.
        /// </summary>
        /// <value>The conc prod inj prod no image key.</value>
        public static ImageKey ConcProdInjProdNo
        {
            get
            {
                return new ImageKey("conc_prod_inj_prod_no");
            }
        }

        /// <summary>
        /// Gets the conc prod inj prod yes image key.
        /// </summary>
        /// <value>The conc prod inj prod yes image key.</value>
        public static ImageKey ConcProdInjProdYes
        {
            get
            {
                return new ImageKey("conc_prod_inj_prod_yes");
            }
        }
        #endregion ConcWellStreamKeys

        #region ConcWellStreamKeys

        /// <summary>
        /// Gets the conc prod no inj no image key.
        /// </summary>
        /// <value>The conc prod no inj no image key.</value>
        public static ImageKey ConcProdNoInjNo
        {
            get
            {
                return new ImageKey("conc_prod_no_inj_no");
            }
        }

        /// <summary>
        /// Gets the conc prod no inj yes image key.
        /// </summary>
        /// <value>The conc prod no inj yes image key.</value>
        public static ImageKey ConcProdNoInjYes
        {
            get
            {
                return new ImageKey("conc_prod_no_inj_yes");
            }
        }

        /// <summary>
        /// Gets the conc prod no no no image key.
        /// </summary>
        /// <value>The conc prod no no no image key.</value>
        public static ImageKey ConcProdNoNoNo
        {
            get
            {
                return new ImageKey("conc_prod_no_no_no");
            }
        }

        /// <summary>
        /// Gets the conc prod no no yes image key.
        /// </summary>
        /// <value>The conc prod no no yes image key.</value>
        public static ImageKey ConcProdNoNoYes
        {
            get
            {
                return new ImageKey("conc_prod_no_no_yes");
            }
        }

        /// <summary>
        /// Gets the conc prod no prod no image key.
        /// </summary>
        /// <value>The conc prod no prod no image key.</value>
        public static ImageKey ConcProdNoProdNo
        {
            get
            {
                return new ImageKey("conc_prod_no_prod_no");
            }
        }

        /// <summary>
        /// Gets the conc prod no prod yes image key.
        /// </summary>
        /// <value>The conc prod no prod yes image key.</value>
        public static ImageKey ConcProdNoProdYes
        {
            get
            {
                return new ImageKey("conc_prod_no_prod_yes");
            }
        }
        #endregion ConcWellStreamKeys

        #region ConcWellStreamKeys

        /// <summary>
        /// Gets the conc prod prod inj no image key.
        /// </summary>
        /// <value>The conc prod prod inj no image key.</value>
        public static ImageKey ConcProdProdInjNo
        {
            get
            {
                return new ImageKey("conc_prod_prod_inj_no");
            }
        }

        /// <summary>
        /// Gets the conc prod prod inj yes image key.
        /// </summary>
        /// <value>The conc prod prod inj yes image key.</value>
        public static ImageKey ConcProdProdInjYes
        {
            get
            {
                return new ImageKey("conc_prod_prod_inj_yes");
            }
        }

        /// <summary>
        /// Gets the conc prod prod no yes image key.
        /// </summary>
        /// <value>The conc prod prod no yes image key.</value>
        public static ImageKey ConcProdProdNoYes
        {
            get
            {
                return new ImageKey("conc_prod_prod_no_yes");
            }
        }

        /// <summary>
        /// Gets the conc prod prod no no image key.
        /// </summary>
        /// <value>The conc prod prod no no image key.</value>
        public static ImageKey ConcProdProdNoNo
        {
            get
            {
                return new ImageKey("conc_prod_prod_no_no");
            }
        }
        #endregion ConcWellStreamKeys

        /// <summary>
        /// Gets the login image key.
        /// </summary>
        /// <value>The login image key.</value>
        public static ImageKey Login
        {
            get
            {
                return new ImageKey("login");
            }
        }

        /// <summary>
        /// Gets the logout image key.
        /// </summary>
        /// <value>The logout image key.</value>
        public static ImageKey Logout
        {
            get
            {
                return new ImageKey("logout");
            }
        }

        /// <summary>
        /// Gets the OpenFromCloud blue bg image key.
        /// </summary>
        /// <value>The OpenFromCloud blue bg image key.</value>
        public static ImageKey OpenFromCloudForBlueBg
        {
            get
            {
                return new ImageKey("openFromCloud_for_blue_bg");
            }
        }

        /// <summary>
        /// Gets the OpenFromCloud light image key.
        /// </summary>
        /// <value>The OpenFromCloud light image key.</value>
        public static ImageKey OpenFromCloudForLightBg
        {
            get
            {
                return new ImageKey("openFromCloud_for_light_bg");
            }
        }

        /// <summary>
        /// Gets the Publish blue bg image key.
        /// </summary>
        /// <value>The Publish blue bg  image key.</value>
        public static ImageKey PublishForBlueBg
        {
            get
            {
                return new ImageKey("publish_for_blue_bg");
            }
        }

        /// <summary>
        /// Gets the Publish light image key.
        /// </summary>
        /// <value>The Publish  image key.</value>
        public static ImageKey PublishForLightBg
        {
            get
            {
                return new ImageKey("publish_for_light_bg");
            }
        }

        /// <summary>
        /// Gets the PublishAs blue bg image key.
        /// </summary>
        /// <value>The PublishAs image key.</value>
        public static ImageKey PublishAsForBlueBg
        {
            get
            {
                return new ImageKey("publishAs_for_blue_bg");
            }
        }

        /// <summary>
        /// Gets the PublishAs light image key.
        /// </summary>
        /// <value>The PublishAs light image key.</value>
        public static ImageKey PublishAsForLightBg
        {
            get
            {
                return new ImageKey("publishAs_for_light_bg");
            }
        }
        #endregion
        #endregion

        #region Methods
        /// <summary>
        /// Gets the image key as a cursor.
        /// </summary>
        /// <returns>The cursor.</returns>
        public Cursor ToCursor()
        {
            // Returns null when this is the Empty instance, when NuSystem is not yet in the Loaded
            // state, or when no IResourceService is registered. Callers must cope with a null
            // cursor. The state check comes before the service lookup, so the service directory is
            // not queried while loading is still going on.
            if ((this != Empty) && (NuSystem.State == NuSystemState.Running))
            {
               // The service is looked up on every call rather than kept, so a service registered
               // after an earlier call returned null is still found.
               IResourceService service = ServiceDirectory.GetService<IResourceService>();
                if (service != null)
                {
                    // Only the key and the hot-spot flag are passed. OneSize plays no part in
                    // cursors.
                    return service.CreateCursor(this.Key, this.IsHotSpotTopLeft);
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the image key as a bitmap.
        /// </summary>
        /// <returns>The bitmap.</returns>
        public Bitmap ToBitmap(ImageSizes size)
        {
            // The numeric value of the ImageSizes member is used as the pixel size.
            return ToBitmap((int)size);
        }

        /// <summary>
        /// Gets the image key as a bitmap.
        /// </summary>
        /// <returns>The bitmap.</returns>
        public Bitmap ToBitmap(int size)
        {
            // A null overlay list means the base image alone.
            return ToBitmap(null, size);
        }

        /// <summary>
        /// Gets the image key as a bitmap.
        /// </summary>
        /// <param name="overlayImageKeys">The overlay image keys.</param>
        /// <returns>The bitmap.</returns>
        public Bitmap ToBitmap(List<ImageKey> overlayImageKeys,ImageSizes size)
        {
            return ToBitmap(overlayImageKeys,(int)size);
        }

        /// <summary>
        /// Gets the image key as a bitmap.
        /// </summary>
        /// <param name="overlayImageKeys">The overlay image keys.</param>
        /// <returns>The bitmap.</returns>
        public Bitmap ToBitmap(List<ImageKey> overlayImageKeys, int size)
        {
            // Same guard as ToCursor. The result is null for Empty, before the system has loaded,
            // or without a resource service.
            if ((this != Empty) && (NuSystem.State == NuSystemState.Running))
            {
               IResourceService service = ServiceDirectory.GetService<IResourceService>();
                if (service != null)
                {
                    // Overlay keys are reduced to their Key strings in list order. A null list
                    // passes null rather than an empty array, and a null element in the list
                    // throws when its Key is read. The size is passed as given, because this
                    // method does not apply OneSize. For Add, ToBitmap(32) requests 32, while
                    // ToImageSource(32) requests 16.
                    return service.GetBitmap(this.Key, overlayImageKeys == null ? null : overlayImageKeys.Select(item => item.Key).ToArray(), size);
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the image key as an image source.
        /// </summary>
        /// <returns>The image source.</returns>
        public ImageSource ToImageSource(ImageSizes size = ImageSizes.Small)
        {
          // Converts the enum to its numeric value, as ToBitmap does.
          return this.ToImageSource((int)size);
        }

        /// <summary>
        /// Gets the image key as an image source.
        /// </summary>
        /// <returns>The image source.</returns>
        public ImageSource ToImageSource(int size)
        {
            // A null overlay sequence means no overlays.
            return this.ToImageSource(null, size);
        }

        /// <summary>
        /// Gets the image key as an image source.
        /// </summary>
        /// <param name="overlayImageKeys">The overlay image keys.</param>
        /// <returns>The image source.</returns>
        public ImageSource ToImageSource(IEnumerable<ImageKey> overlayImageKeys, ImageSizes size)
        {
          // Overlays may be any sequence here. The ToBitmap overloads take only a List.
          return this.ToImageSource(overlayImageKeys, (int)size);
        }

        /// <summary>
        /// Gets the image key as an image source.
        /// </summary>
        /// <param name="overlayImageKeys">The overlay image keys.</param>
        /// <returns>The image source.</returns>
        public ImageSource ToImageSource(IEnumerable<ImageKey> overlayImageKeys, int size)
        {
            // Same guard as ToCursor and ToBitmap. The result is null for Empty, before loading,
            // or without a resource service.
            if ((this != Empty) && (NuSystem.State == NuSystemState.Running))
            {
               IResourceService service = ServiceDirectory.GetService<IResourceService>();
                if (service != null)
                {
                    // A fixed OneSize wins over the caller's size. For example, Add (16) with size
                    // 32 requests 16, while New (int.MinValue) with size 32 requests 32. ToArray
                    // reads the overlay sequence once, in order. A null element throws when its
                    // Key is read.
                    return service.GetBitmapSource(this.Key, overlayImageKeys == null ? null : overlayImageKeys.Select(item => item.Key).ToArray(), OneSize!=int.MinValue? OneSize : size);
                }
            }

            return null;
        }
        #endregion
    }
}
