/*
 * Extension helpers that classify variables and entities against the workspace from
 * OfmServices.WorkspaceFacade. The default date variable and the none variable are fetched lazily
 * and kept in statics until ClearStaticVariables empties them, so the next lookup fetches them
 * again. With no workspace service, the variable checks return false and the name lookups fall
 * back to "Date".
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.Common.Helpers
{
  public static class VariableHelper
  {
    private const string DefaultDateName = "Date";
    private static Variable globalDateVariable;
    private static Variable noneVariable;

    private static IWorkspaceFacade WorkspaceService
    {
      get
      {
        return OfmServices.WorkspaceFacade;
      }
    }

    /// <summary>
    /// Fetches the default date variable on every call instead of using the cached one, and matches
    /// by Name only.
    /// </summary>
    public static bool IsDateVariable(this Variable variable)
    {
      if (WorkspaceService == null)
      {
        return false;
      }

      var v = WorkspaceService.GetDefaultDateVariable();
      return variable.Name == v.Name;
    }

    public static bool IsVariableTypeDate(this Variable variable)
    {
      if (WorkspaceService == null)
      {
        return false;
      }

      if (globalDateVariable == null)
      {
        globalDateVariable = WorkspaceService.GetDefaultDateVariable();
      }

      // A variable counts as date-typed if it has the date variable's Path, or shares its Unit
      // when that unit exists and is not displayed as "None".
      return variable != null && globalDateVariable != null && (variable.Path == globalDateVariable.Path || (globalDateVariable.Unit != null && globalDateVariable.Unit.DisplayName != @"None" && variable.Unit == globalDateVariable.Unit));
    }

    public static string GetDefaultDateName()
    {
      if (WorkspaceService != null)
      {
        if (globalDateVariable == null)
        {
          globalDateVariable = WorkspaceService.GetDefaultDateVariable();
        }

        return globalDateVariable.Name ?? DefaultDateName;
      }

      return DefaultDateName;
    }

    public static string GetDefaultDateDisplayName()
    {
      if (WorkspaceService != null)
      {
        if (globalDateVariable == null)
        {
          globalDateVariable = WorkspaceService.GetDefaultDateVariable();
        }

        return globalDateVariable.DisplayName ?? DefaultDateName;
      }

      return DefaultDateName;
    }

    public static bool IsValid(this Variable variable)
    {
      if (variable == null || WorkspaceService == null)
      {
        return false;
      }

      if (noneVariable == null)
      { 
        noneVariable = WorkspaceService.GetNoneVariable();
      }

      // Any variable other than the workspace's none variable is valid, compared by Path.
      return variable.Path != noneVariable.Path;
    }

    public static bool IsNone(this string name)
    {
      return name == null || name == "None" || name == "_None" || name == " None";
    }

    /// <summary>
    /// For two patterns from the same pattern set, only the identical entity object matches. A
    /// current entity named as a pattern matches listed member names, and any other entity needs at
    /// least one completion Path in common.
    /// </summary>
    public static bool IsEntityPartOfCurrentEntity(this Entity entity, Entity currentEntity)
    {
      var partOfEntity = false;
      if (currentEntity == null || entity == null)
      {
        return false;
      }

      //Same pattern may be assigned to several entities - we need to filter on the right one
      if (entity.Target is Pattern && currentEntity.Target is Pattern && ((Pattern)entity.Target).PatternSet.Name == ((Pattern)currentEntity.Target).PatternSet.Name)
      {
        if (entity == currentEntity)
        {
          partOfEntity = true;
        }

        return partOfEntity;
      }

      //Check if the Entity is a pattern
      if (currentEntity.Name.StartsWith("Pattern:"))
      {
        // "Pattern: W1, W2 Set: S1" splits into tokens; index 0 is the prefix and trailing commas
        // are trimmed, so W1 and W2 match, and the scan stops at the first "Set:" token.
        var entityNames = currentEntity.Name.Split(' ');
        for (var i = 1; i < entityNames.Length; i++)
        {
          //Note we do not include "sets" (which are groups of wells)
          if (entityNames[i].StartsWith("Set:"))
          {
            break;
          }

          if (entityNames[i].TrimEnd(',') == entity.Name)
          {
            partOfEntity = true;
            break;
          }
        }
      }
      else
      {
        // One shared completion Path is enough, and both loops stop at the first match.
        foreach (var completion in currentEntity.Completions)
        {
          foreach (var completion2 in entity.Completions)
          {
            if (completion2.Path == completion.Path)
            {
              partOfEntity = true;
              break;
            }
          }

          if (partOfEntity)
          {
            break;
          }
        }
      }

      return entity != null && partOfEntity;
    }

    public static void ClearStaticVariables()
    {
      globalDateVariable = null;
      noneVariable = null;
    }

    /// <summary>
    /// A null source yields an empty collection rather than null.
    /// </summary>
    public static ObservableCollection<ISelectableItem> ToObservableCollection(this IEnumerable<ISelectableItem> list)
    {
      ObservableCollection<ISelectableItem> newList = new ObservableCollection<ISelectableItem>();
      
      if (list != null)
      {
        foreach (ISelectableItem item in list)
        {
          newList.Add(item);
        }
      }

      return newList;
    }
  }
}
