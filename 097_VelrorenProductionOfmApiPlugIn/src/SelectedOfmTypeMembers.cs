/*
 * Tracks which OfmType objects in one analysis tree are selected. Select first clears the whole
 * tree from the root, then marks the chosen object; Add marks without clearing; both recurse into
 * nested AnalysisProperty values when asked. Update raises MembersUpdated, which Select and Clear
 * do by default but Add does not.
 */
using System;

namespace Velroren.Production.Ofm.Api.PlugIn
{
  public class SelectedOfmTypeMembers
  {
    private readonly OfmType _analysis;
    public event EventHandler MembersUpdated;

    internal SelectedOfmTypeMembers(OfmType analysis)
    {
      _analysis = analysis;
    }

    private static void SetSelected(OfmType ofmType, bool bSelect, bool bRecurse)
    {
      if (ofmType == null) throw new ArgumentNullException("ofmType");

      ofmType.Selected = bSelect;

      if (!bRecurse) return;

      foreach (OfmTypeMember member in ofmType.GetOfmType().Members.Values)
      {
        var property = member as OfmTypeProperty;
        if (property != null)
        {
          var analysis = property.GetValueAsObject(ofmType) as AnalysisProperty;
          if (analysis != null)
          {
            SetSelected(analysis, bSelect, true);
          }
          else
          {
            var list = property.GetValueAsObject(ofmType) as OfmList;
            // Items of an OfmList are visited only when deselecting, so a recursive select never
            // marks list items, while a recursive clear does unmark them.
            if (list != null && !bSelect)
            {
              foreach (OfmType item in list)
              {
                SetSelected(item, false, true);
              }
            }
          }
        }
      }
    }

    public void Select(OfmType ofmType, bool bRecurse = true, bool bUpdate = true)
    {
      SetSelected(_analysis, false, true);
      SetSelected(ofmType, true, bRecurse);

      if (bUpdate) Update();
    }

    public void Add(OfmType ofmType, bool bRecurse = true, bool bUpdate = false)
    {
      SetSelected(ofmType, true, bRecurse);

      if (bUpdate) Update();
    }

    public void Clear(bool bUpdate = true)
    {
      SetSelected(_analysis, false, true);

      if (bUpdate) Update();
    }

    public void Update()
    {
      if (MembersUpdated != null)
      {
        // Passes null as the event arguments, so handlers should not rely on them.
        MembersUpdated(this, null);
      }
    }
  }
}
