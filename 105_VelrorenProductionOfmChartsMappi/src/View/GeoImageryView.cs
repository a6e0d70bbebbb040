/*
 * Describes a choice of map background imagery. Each subclass fixes its ImagerySource in its
 * constructor and exposes an ImageryName, which ToString also returns, so anything showing the
 * objects as text shows that name. The two styled views add a settable style, which has a default
 * and is part of the name, and the second of them also keeps ImageryParameter as that style's
 * number in text form. GeoImageryViews is a plain list type for holding any mix of these views.
 */
using System;
using System.Collections.Generic;
using Infragistics.Controls.Maps;

namespace Velroren.Production.Ofm.Charts.Mapping.View
{
  public abstract class GeoImageryView
  {
    /// <summary>
    /// The setter is protected, so only subclasses choose the source, and each one here sets it
    /// once in its constructor.
    /// </summary>
    public GeoImagerySource ImagerySource { get; protected set; }
  }


  public class GeoImageryViews : List<GeoImageryView>
  {
  }


  public class NoMapImageryView : GeoImageryView
  {
    public NoMapImageryView()
    {      
      ImagerySource = GeoImagerySource.NoMapImagery;
    }

    public string ImageryName
    {
      get
      {
       // This is fixed text rather than the enum name that the other views use.
       return "No Background";
      }
    }

    public override string ToString()
    {
      return ImageryName;
    }
  }


  public class OpenStreetMapImageryView : GeoImageryView
  {
    public OpenStreetMapImageryView()
    {
      ImagerySource = GeoImagerySource.OpenStreetMapImagery;
    }

    public string ImageryName
    {
      get
      {
        return ImagerySource.ToString();
      }
    }

    public override string ToString()
    {
      return ImageryName;
    }
  }


  public class BingMapsImageryView : GeoImageryView
  {
    public BingMapsImageryView()
    {
      ImagerySource = GeoImagerySource.BingMapsImagery;
      // Road is the default until a caller sets ImageryStyle.
      ImageryStyle = BingMapsImageryStyle.Road;
    }

    public BingMapsImageryStyle ImageryStyle { get; set; }

    public string ImageryName
    {
      get
      {
        // With the default style this yields "BingMapsImagery (Road)", because each enum formats
        // as its member name.
        return string.Format("{0} ({1})", ImagerySource, ImageryStyle);
      }
    }

    public override string ToString()
    {
      return ImageryName;
    }
  }


  public class CloudMadeImageryView : GeoImageryView
  {
    #region Private

    /// <summary>
    /// This is a backing field, so the ImageryStyle setter can update ImageryParameter at the same
    /// time.
    /// </summary>
    CloudMadeImageryStyle _imageryStyle;
    #endregion

    public CloudMadeImageryView()
    {
      ImagerySource = GeoImagerySource.CloudMadeImagery;
      // This goes through the property setter, so ImageryParameter is already filled once
      // construction ends.
      ImageryStyle = CloudMadeImageryStyle.DarkGray;
    }

    public CloudMadeImageryStyle ImageryStyle
    {
      get { return _imageryStyle; }

      set
      {
        _imageryStyle = value;
        // This stores the style's underlying enum value as decimal text. It stays in step only
        // while changes go through ImageryStyle, because ImageryParameter has its own public
        // setter.
        ImageryParameter = ((Int32)value).ToString();
      }
    }

    public string ImageryName
    {
      get
      {
        return string.Format("{0} ({1})", ImagerySource, ImageryStyle);
      }
    }

    public string ImageryParameter { get; set; }

    public override string ToString()
    {
      return ImageryName;
    }
  }
}
