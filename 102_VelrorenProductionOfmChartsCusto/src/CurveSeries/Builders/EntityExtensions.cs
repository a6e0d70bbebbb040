/*
 * Gives each chart entity a marker shape and a color, and caches both in static dictionaries keyed
 * by a string built from the entity. Shapes are handed out in turn from the OfmPointType values,
 * in the order entities first ask for one. Colors are gray when no color-by category is set.
 * Otherwise the workspace service colors the entity itself, or the first related entity by name in
 * the color-by category. ClearEntityPropertiesCache swaps in empty dictionaries so later calls
 * compute values again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Media;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Series;
using Color = System.Windows.Media.Color;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Builders
{
  public static class EntityExtensions
  {
    #region Static Fields

    /// <summary>
    /// Maps an entity key to the shape it was first given, so repeated calls return the same
    /// marker.
    /// </summary>
    static Dictionary<string, OfmPointType> EntityToPointTypeDict = new Dictionary<string, OfmPointType>();
    static Dictionary<string, Color> EntityToColorDict = new Dictionary<string, Color>();
    /// <summary>
    /// Index into symbolList for the next new entity; clearing the cache does not reset it, so the
    /// shape sequence carries on from where it stopped.
    /// </summary>
    private static int symbolCounter;
    static List<OfmPointType> symbolList;

    #endregion

    #region Properties

    private static IWorkspaceFacade WorkspaceService => OfmServices.WorkspaceFacade;

    #endregion

    #region Public Methods and Operators

    /// <summary>
    /// Gets set the pointtype of the Entity type for the marker
    /// as short as possible to avoid laags when assigning tooltips to poinst and avoid exceptions on null values
    /// </summary>
    /// <param name="entity"></param>
    /// <returns></returns>
    public static OfmPointType ToShape(this Entity entity)
    {
      // The symbol list is built on first use and kept for the life of the process.
      if (symbolList == null)
      {
        symbolList = Enum.GetValues(typeof(OfmPointType)).Cast<OfmPointType>().ToList();
        //remove Auto and None
        symbolList.Remove(OfmPointType.Automatic);
        symbolList.Remove(OfmPointType.None);
      }

      // The key is built without dimensions, so the shape depends only on the entity's path and
      // hash code.
      string key = entity.ToKey();

      OfmPointType result;
      if (!EntityToPointTypeDict.TryGetValue(key, out result))
      {
        // The counter wraps to 0 once it reaches Count - 1, so picks cycle through indexes 0 to
        // Count - 2; with 5 symbols the order is 0, 1, 2, 3, 0.
        if (symbolList.Count - 1 == symbolCounter)
          symbolCounter = 0;
        result = symbolList[symbolCounter];
        EntityToPointTypeDict.Add(key, result);
        symbolCounter++;
      }
      
      return result;
    }

    /// <summary>
    /// Gets the entity color.
    /// </summary>
    /// <param name="entity">The entity.</param>
    /// <param name="dimensions">The dimensions.</param>
    /// <returns>Entity Color</returns>
    public static Color ToDimensionsColor(this Entity entity, DimensionsViewModel dimensions)
    {
      // The key includes the color-by category value name, so one entity keeps a separate cached
      // color for each category selection.
      string key = entity.ToKey(dimensions);

      Color result;
      if (!EntityToColorDict.TryGetValue(key, out result))
      {
        result = GetEntityColor(entity, dimensions);
        EntityToColorDict.Add(key, result);
      }

      return result;
    }

    public static void ClearEntityPropertiesCache()
    {
      EntityToPointTypeDict = new Dictionary<string, OfmPointType>();
      EntityToColorDict = new Dictionary<string, Color>();
    }

    #endregion

    #region Methods

    /// <summary>
    /// Creates a key that represents an entity based on it properties.
    /// </summary>
    /// <param name="entity">The entity.</param>
    /// <param name="dimensions">The dimensions.</param>
    /// <returns></returns>
    private static string ToKey(this Entity entity, DimensionsViewModel dimensions = null)
    {
      StringBuilder key = new StringBuilder();
      key.Append(entity.Path);
      // Appending the hash code gives two entities that share a path different keys when their
      // hash codes differ.
      key.Append(entity.GetHashCode());

      // With null dimensions, no color-by category, or an empty name, the key is just path plus
      // hash; path "A/B", hash 42 and category "Field" give "A/B42|Field".
      if (!string.IsNullOrEmpty(dimensions?.ColorByCategory?.CategoryValueName))
      {
        key.Append("|");
        key.Append(dimensions.ColorByCategory.CategoryValueName);
      }

      return key.ToString();
    }
    
    private static Color GetEntityColor(Entity entity, DimensionsViewModel dimensions)
    {
      if (dimensions.ColorByCategory.IsNone())
      {
        return Colors.Gray;
      }
      Entity selectedEntity = entity;
      // When the entity already belongs to the color-by category it is colored directly; otherwise
      // the related entity that sorts first by Name supplies the color.
      if (entity.ToEntityIdentifier().CategoryValueName != dimensions.ColorByCategory.CategoryValueName)
      {
        selectedEntity = WorkspaceService.GetRelatedEntities(entity, dimensions.ColorByCategory.CategoryType, dimensions.ColorByCategory.CategoryValueName)
          .OrderBy(x => x.Name).FirstOrDefault();
      }
      return WorkspaceService.EntityColor(selectedEntity).ToColor();
    }

    #endregion
  }
}
