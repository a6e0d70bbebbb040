/*
 * Keeps one default CurveViewModel per EntityIdentifier and uses those defaults to carry curve
 * styling across refreshes of the curve list. GetRefreshedCurves first copies the properties of
 * the curves it held before into their matching defaults. It then swaps in the new list and copies
 * the defaults onto its curves, so the stored list is the state the two private passes share.
 * Curves created with the current entity look up the entry under a default-constructed
 * EntityIdentifier. Other curves look up their own entity's identifier, and the
 * default-constructed key is also a fallback for new curves. Neither pass adds entries, so
 * defaults must first be registered through AddDefaultCurveForEntity.
 */
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Models;
using System.Collections.Generic;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
  public class CurvePropertiesManager
  {
    /// <summary>
    /// The save pass changes these stored objects in place rather than replacing them.
    /// </summary>
    private readonly Dictionary<EntityIdentifier, CurveViewModel> entityIdentifierToDefaultCurveVmDictionary = new Dictionary<EntityIdentifier, CurveViewModel>();
    
    /// <summary>
    /// Holds the curves from the last refresh and stays null until the first GetRefreshedCurves
    /// call, so that first save pass does nothing.
    /// </summary>
    private IEnumerable<CurveViewModel> _curveList;

    public bool IsDefaultCurveAvailableForEntity(EntityIdentifier identifier)
    {
      return entityIdentifierToDefaultCurveVmDictionary.ContainsKey(identifier);
    }

    public void RemoveDefaultCurveForEntity(EntityIdentifier identifier)
    {
      entityIdentifierToDefaultCurveVmDictionary.Remove(identifier);
    }

    /// <summary>
    /// Replaces an existing entry only, so an identifier not yet added is ignored;
    /// AddDefaultCurveForEntity only inserts and never overwrites.
    /// </summary>
    public void UpdateDefaultCurveForEntity(EntityIdentifier identifier, CurveViewModel defaultCurveViewModel)
    {
      if (entityIdentifierToDefaultCurveVmDictionary.ContainsKey(identifier))
      {
        entityIdentifierToDefaultCurveVmDictionary[identifier] = defaultCurveViewModel;
      }
    }

    public void AddDefaultCurveForEntity(EntityIdentifier identifier, CurveViewModel defaultCurveViewModel)
    {
      if (!entityIdentifierToDefaultCurveVmDictionary.ContainsKey(identifier))
      {
        entityIdentifierToDefaultCurveVmDictionary[identifier] = defaultCurveViewModel;
      }
    }

    /// <summary>
    /// Returns null when no default is registered for the identifier.
    /// </summary>
    public CurveViewModel GetDefaultCurveForEntity(EntityIdentifier identifier)
    {
      CurveViewModel result = null;
      entityIdentifierToDefaultCurveVmDictionary.TryGetValue(identifier, out result);
      return result;
    }

    /// <summary>
    /// Saving must run before the list is replaced, or edits made on the outgoing curves would be
    /// lost. The returned sequence is the one passed in, with its curves modified.
    /// </summary>
    public IEnumerable<CurveViewModel> GetRefreshedCurves(IEnumerable<CurveViewModel> curves)
    {
      SaveCurveProperties();
      _curveList = curves;
      SetPropertiesOnNewCurves();
      return _curveList;
    }

    /// <summary>
    /// Id is copied along with the styling, so a default saved from a curve takes that curve's Id,
    /// and a refreshed curve takes the default's Id.
    /// </summary>
    public void CopyCurveProperties(CurveViewModel copyToCurve, CurveViewModel copyFromCurve)
    {
      copyToCurve.LockDefaultColor = copyFromCurve.LockDefaultColor; 
      copyToCurve.LockDefaultSize = copyFromCurve.LockDefaultSize; 
      copyToCurve.IsCustomInitialized = copyFromCurve.IsCustomInitialized;

      copyToCurve.CustomMarkerColor = copyFromCurve.CustomMarkerColor;
      copyToCurve.IsDefaultColorOnlyNoEvent = copyFromCurve.IsDefaultColor;

      copyToCurve.IsDefaultMarkerColor = copyFromCurve.IsDefaultMarkerColor;
      copyToCurve.CustomColor = copyFromCurve.CustomColor;
      copyToCurve.PointType = copyFromCurve.PointType;
      copyToCurve.CustomPointType = copyFromCurve.CustomPointType;
      copyToCurve.LineType = copyFromCurve.LineType;
      copyToCurve.CustomLineType = copyFromCurve.CustomLineType;
      copyToCurve.Thickness = copyFromCurve.Thickness;
      copyToCurve.CustomThickness = copyFromCurve.CustomThickness;
      copyToCurve.ShowMarker = copyFromCurve.ShowMarker;
      copyToCurve.MarkerSize = copyFromCurve.MarkerSize;
      copyToCurve.CustomMarkerSize = copyFromCurve.CustomMarkerSize;
      copyToCurve.IsVisible = copyFromCurve.IsVisible;
      copyToCurve.Id = copyFromCurve.Id;
      copyToCurve.IsDefaultThickness = copyFromCurve.IsDefaultThickness;
      copyToCurve.IsDefaultLineType = copyFromCurve.IsDefaultLineType;
      copyToCurve.IsDefaultPointType = copyFromCurve.IsDefaultPointType;
      copyToCurve.IsDefaultMarkerSize = copyFromCurve.IsDefaultMarkerSize;
      copyToCurve.IsDefaultColor = copyFromCurve.IsDefaultColor;
      copyToCurve.SeriesType = copyFromCurve.SeriesType;
      copyToCurve.IsAreaChart = copyFromCurve.IsAreaChart;
      copyToCurve.BarCount = copyFromCurve.BarCount;
      copyToCurve.IsExpanded = copyFromCurve.IsExpanded;
      copyToCurve.MarkerDefaultOverride = copyFromCurve.MarkerDefaultOverride;
      copyToCurve.ColorTransparency = copyFromCurve.ColorTransparency;
    }

    private void SaveCurveProperties()
    {
      if (_curveList == null)
      {
        return;
      }

      // When several curves map to the same identifier, each copy overwrites the one before, so
      // the last such curve in the list decides the saved default.
      foreach (var curveVm in _curveList)
      {
        CurveViewModel defaultCurve;
        if (curveVm.IsCreatedWithCurrentEntity)
        {
          if (entityIdentifierToDefaultCurveVmDictionary.TryGetValue(new EntityIdentifier(), out defaultCurve))
          {
            CopyCurveProperties(defaultCurve, curveVm);
          }
        }
        else if (curveVm.Entity != null)
        {
          if (entityIdentifierToDefaultCurveVmDictionary.TryGetValue(curveVm.Entity.ToEntityIdentifier(), out defaultCurve))
          {
            CopyCurveProperties(defaultCurve, curveVm);
          }
        }
      }
    }

    private void SetPropertiesOnNewCurves()
    {
      if (_curveList == null)
      {
        return;
      }

      foreach (var curveVm in _curveList)
      {
        CurveViewModel defaultCurve;
        // A current-entity curve falls through to the entity branch below if it is colored, is
        // colored by range, or has no default under the default-constructed key.
        if (curveVm.IsCreatedWithCurrentEntity && !curveVm.IsColored && !curveVm.IsColoredByRange
            && entityIdentifierToDefaultCurveVmDictionary.TryGetValue(new EntityIdentifier(), out defaultCurve))
        {
          CopyCurveProperties(curveVm, defaultCurve);
        }
        else if (curveVm.Entity != null)
        {
          if (entityIdentifierToDefaultCurveVmDictionary.TryGetValue(curveVm.Entity.ToEntityIdentifier(), out defaultCurve))
          {
            CopyCurveProperties(curveVm, defaultCurve);
          }
          else
          {
            // With no default for this entity, the default-constructed key is tried; if neither
            // key has an entry, the curve keeps its own properties.
            var emptyId = new EntityIdentifier();
            if (entityIdentifierToDefaultCurveVmDictionary.TryGetValue(emptyId, out defaultCurve))
            {
              CopyCurveProperties(curveVm, defaultCurve);
            }
          }
        }
      }
    }
  }
}
