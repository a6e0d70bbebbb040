/*
 * Builds and maintains ribbon tabs, panels and controls for a plug-in analysis view from the
 * members its type source exposes. Integration reads a tab set name from the view's attribute. A
 * first pass then creates tabs, and a second pass fills them with panels, property editors and
 * command buttons. Static handlers route view activation and destruction to the instance for the
 * view's type. A static current-analysis field, shared by all instances, tracks which view the
 * controls are bound to.
 */
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Linguacode;

using System;
using System.Collections.Generic;

using static OFMCalcEngine.CPluginManager;
using static Velroren.Production.Common.Diagnostics.StatusExtensions;

namespace Velroren.Production.Ofm.PlugInView
{
  internal partial class PlugInViewRibbon : IDisposable
  {
    private PlugInViewRibbon() { }

    /// <summary>
    /// Returns the mapped instance when the map exists and holds the type; otherwise a new instance
    /// is built on each call and is not stored here.
    /// </summary>
    public static PlugInViewRibbon InstanceForViewType(Type viewType)
    {
      if (null != g_HostMap)
      {
        PlugInViewRibbon foundData = null;
        if (g_HostMap.TryGetValue(viewType, out foundData))
        {
          return foundData;
        }
      }

      return new PlugInViewRibbon(viewType);
    }

    public unsafe void IntegratePlugInViewRibbon(Analysis controlInstance, uint uResourceID)
    {
      // Without a native ribbon bar nothing is integrated and IsIntegrated stays false.
      if (g_pRibbonBar != null)
      {
        CBCGPRibbonCategory* pHostedTab;
        pHostedTab = g_pRibbonBar->CreateOrFindTabWithPanelButton(uResourceID);

        // Members are built only when the bar returns no tab for this resource ID. When a tab is
        // returned, the resource ID, current analysis and integrated flag are left unchanged.
        if (pHostedTab == null)
        {
          InitializeTabSetName(controlInstance);
          m_uResourceID = uResourceID;
          CurrentAnalysisOfType = controlInstance;

          AddMembersForOfmTypeSource(controlInstance);

          m_bIsIntegrated = true;
        }
      }
    }

    public bool IsIntegrated()
    {
      return m_bIsIntegrated;
    }

    public Analysis CurrentAnalysis { get { return CurrentAnalysisOfType; } }

    public System.Type ViewType() { return hostedViewType; }

    public static void onViewActive(Analysis view)
    {
      if (null != view)
      {
        PlugInViewRibbon foundData = InstanceForViewType(view.GetType());

        if (null != foundData) { foundData.OnViewActive(view); }
      }
    }

    public static void onViewInactive(Analysis view)
    {
      if (null != view)
      {
        PlugInViewRibbon foundData = InstanceForViewType(view.GetType());
      }
    }

    public static void onViewDestroy(Analysis view)
    {
      if (null != view)
      {
        Type destroyedViewType = view.GetType();
        PlugInViewRibbon foundData = InstanceForViewType(destroyedViewType);

        if (null != foundData)
        {
          // CurrentAnalysisOfType is static, so clearing it unbinds the destroyed view for every
          // instance, not only the one found.
          if (view == CurrentAnalysisOfType)
          {
            CurrentAnalysisOfType = null;
          }
        }
      }
    }

    public void OnViewActive(Analysis activeView)
    {
      // Activating the already-current view does nothing. A different view rebinds the static
      // current analysis, re-points existing ribbon members at it and refreshes them, without
      // building new tabs.
      if (activeView != CurrentAnalysisOfType)
      {
        CurrentAnalysisOfType = activeView;

        UpdatePropertiesAndCommandsForNewTypeSource(activeView);

        RefreshElements();
      }
    }

    public void OnViewInactive(Analysis inactiveView)
    {
    }

    public void OnViewDestroy(Analysis destroyedView)
    {
      if (destroyedView == CurrentAnalysisOfType)
      {
        CurrentAnalysisOfType = null;
      }
    }

    static public unsafe COfmRibbonBar* RibbonBar()
    {
      return g_pRibbonBar;
    }

    private void InitializeTabSetName(Analysis analysis)
    {
      // Takes the first matching attribute, inherited ones included. A missing attribute or an
      // empty name falls back to a fixed default set name.
      foreach (var attr in analysis.GetType().GetCustomAttributes(inherit: true))
      {
        var otaAttr = attr as OfmAnalysisAttribute;
        if (otaAttr != null)
        {
          tabSetName = otaAttr.TabSetName;
          break;
        }
      }

      if (tabSetName == null || tabSetName.Length <= 0)
        tabSetName = new string(new char[] { 'O', 'F', 'M' });
    }

    private bool TypeSourceRequiresContextRibbon(IOfmTypeSource typeSource)
    {
      bool typeSourceRequiresContextRibbon = true;

      if (null == typeSource) { return false; }

      var ofmType = typeSource.GetOfmType();

      if (null == ofmType) { return false; }

      foreach (OfmTypeMember typeMember in ofmType.Members.Values)
      {
        // The flag is always true here, so this returns true as soon as any member is marked
        // ShowInRibbon. A null source or a null type yields false.
        if (typeMember.ShowInRibbon == typeSourceRequiresContextRibbon) return true;
      }

      return false;
    }

    private void AddMembersForOfmTypeSource(IOfmTypeSource typeSource)
    {
      if (TypeSourceRequiresContextRibbon(typeSource) && (null != typeSource.GetOfmType()))
      {
        // Tabs are created in a first pass so the second pass can find them by name. The
        // dictionary carries them between the passes, and formatTab holds the default tab once it
        // is made.
        var tabs = new Dictionary<string, RibbonTab>();
        RibbonTab formatTab = null;
        CreateTabsForOfmTypeSource(typeSource, tabs, ref formatTab);
        AddPropertiesAndCommandsForOfmTypeSource(typeSource, tabs);
      }
    }

    private unsafe void CreateTabsForOfmTypeSource(IOfmTypeSource typeSource, Dictionary<string, RibbonTab> tabs, ref RibbonTab formatTab)
    {
      if (TypeSourceRequiresContextRibbon(typeSource))
      {
        OfmTypeMemberCollection typeMemberDictionary = typeSource.GetOfmType();

        if (null != typeMemberDictionary)
        {
          foreach (OfmTypeMember member in typeMemberDictionary.Members.Values)
          {
            var typeProperty = member as OfmTypeProperty;
            // Object-valued properties get no tab; their value is read and discarded, so any side
            // effect of the getter still happens.
            if ((null != typeProperty) && (Type.GetTypeCode(typeProperty.ValueType) == TypeCode.Object))
            {
              typeProperty.GetValueAsObject(typeSource);
            }
            else if (member.ShowInRibbon)
            {
              // Named tabs are created once per distinct name. Members with an empty tab name
              // share one default tab, made for the first such member. For example, members with
              // tab names A, A and empty yield tab A and the default tab.
              if (member.TabName != String.Empty)
              {
                RibbonTab foundTab = null;
                if (!tabs.TryGetValue(member.TabName, out foundTab))
                {
                  tabs.Add(member.TabName, CreateTab(member.TabName));
                }
              }
              else if (formatTab == null && !tabs.TryGetValue(new String(new char[] { 'F', 'o', 'r', 'm', 'a', 't' }), out formatTab))
              {
                var newFormatTab = CreateTab(new String(new char[] { 'F', 'o', 'r', 'm', 'a', 't' }));
                formatTab = newFormatTab;
                tabs.Add(new String(new char[] { 'F', 'o', 'r', 'm', 'a', 't' }), newFormatTab);
              }
            }
          }
        }
      }
    }

    private unsafe void AddPropertiesAndCommandsForOfmTypeSource(IOfmTypeSource typeSource, Dictionary<string, RibbonTab> tabs)
    {
      RibbonTab currentTab = null;
      RibbonPanel currentPanel = null;

      if (TypeSourceRequiresContextRibbon(typeSource))
      {
        OfmTypeMemberCollection ofmType = typeSource.GetOfmType();
        if (ofmType != null)
        {
          foreach (OfmTypeMember member in ofmType.Members.Values)
          {
            OfmTypeProperty ofmTypeProperty = member as OfmTypeProperty;
            if ((null != ofmTypeProperty) && (Type.GetTypeCode(ofmTypeProperty.ValueType) == TypeCode.Object))
            {
              ofmTypeProperty.GetValueAsObject(typeSource);
            }
            else if (member.ShowInRibbon)
            {
              currentTab = null;
              // A member whose tab name has no entry falls back to the default tab. If that tab
              // was never created, the member gets no control.
              if (!tabs.TryGetValue(member.TabName, out currentTab))
              {
                tabs.TryGetValue(new String(new char[] { 'F', 'o', 'r', 'm', 'a', 't' }), out currentTab);
              }

              if (currentTab != null)
              {
                RibbonTab tab = currentTab;
                currentPanel = null;
                string panelName = member.PanelName;

                // Unnamed members on a tab all share one panel under a fixed default name.
                if (panelName == String.Empty)
                {
                  panelName = new String(new char[] { 'O', 'p', 'e', 'r', 'a', 't', 'i', 'o', 'n' });
                }

                // Panels are reused by name within a tab; CreatePanel is called only when the
                // tab's panel map lacks the name.
                if (!tab.panels.TryGetValue(panelName, out currentPanel))
                {
                  currentPanel = tab.CreatePanel(panelName);
                }

                // Members that are neither properties nor commands get the tab and panel lookup
                // but no control.
                if (ofmTypeProperty != null)
                {
                  AddProperty(ofmTypeProperty, typeSource, currentPanel);
                }
                else
                {
                  OfmTypeCommand ofmTypeCommand = member as OfmTypeCommand;
                  if (ofmTypeCommand != null)
                  {
                    AddCommand(ofmTypeCommand, typeSource, currentPanel);
                  }
                }
              }
            }
          }
        }
      }
    }

    private void UpdatePropertiesAndCommandsForNewTypeSource(IOfmTypeSource typeSource)
    {
      OfmTypeMemberCollection ofmType = typeSource.GetOfmType();

      if (ofmType != null)
      {
        foreach (OfmTypeMember member in ofmType.Members.Values)
        {
          OfmTypeProperty ofmTypeProperty = member as OfmTypeProperty;
          // Uses the same filter as the build pass (ribbon-visible, not Object-valued), so only
          // members that received controls are rebound to the new source.
          if ((null == ofmTypeProperty) || (Type.GetTypeCode(ofmTypeProperty.ValueType) != TypeCode.Object))
          {
            if (member.ShowInRibbon)
            {
              UpdateTypeSourceForTypeMember(member, typeSource);
            }
          }
        }
      }
    }

    private void AddProperty(OfmTypeProperty typeProperty, IOfmTypeSource typeSource, RibbonPanel panel)
    {
      RibbonElement editBuilder = null;

      // Boolean values get a check box. String, Int32 and Double values get a combo box when a
      // valid-values property name is set, otherwise a plain edit. Any other type gets no element
      // and no enabling hook.
      switch (System.Type.GetTypeCode(typeProperty.ValueType))
      {
        case TypeCode.Boolean:
          {
            editBuilder = panel.CreateCheckBox(typeProperty, typeSource) as RibbonElement;
            break;
          }

        case TypeCode.String:
        case TypeCode.Int32:
        case TypeCode.Double:
          {
            if (string.IsNullOrEmpty(typeProperty.ValidValuesPropertyName))
            {
              editBuilder = panel.CreateEdit(typeProperty, typeSource) as RibbonElement;
            }
            else
            {
              editBuilder = panel.CreateComboBox(typeProperty, typeSource) as RibbonElement;
            }
            break;
          }
      }

      // The member's enabling delegate is attached to the control only when both exist.
      if ((editBuilder != null) && (null != typeProperty.MayBeEnabled))
      {
        editBuilder.MayBeEnabled += typeProperty.MayBeEnabled;
      }
    }

    private void AddCommand(OfmTypeCommand typeCommand, IOfmTypeSource typeSource, RibbonPanel panel)
    {
      RibbonButton button = panel.CreateButton(typeCommand, typeSource);
      // The command's Execute runs on each click; the enabling delegate is attached only when the
      // command has one.
      button.Click += typeCommand.Execute;

      if (null != typeCommand.MayBeEnabled)
      {
        button.MayBeEnabled += typeCommand.MayBeEnabled;
      }
    }

    /// <summary>
    /// Static, so it is shared by all instances and view types: only one analysis is current at a
    /// time.
    /// </summary>
    static private Analysis CurrentAnalysisOfType = null;
    static private Dictionary<Type, PlugInViewRibbon> g_HostMap = null;

    // ============ IDISPOSABLE ============

    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        DisposeManaged();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }

    private string tabSetName;

    private Type hostedViewType;

    private uint m_uResourceID;

    private bool m_bIsIntegrated = false;

    /// <summary>
    /// Static native ribbon bar shared by all instances; while it is null,
    /// IntegratePlugInViewRibbon does nothing.
    /// </summary>
    static private unsafe COfmRibbonBar* g_pRibbonBar = null;
    private unsafe std.RibbonTabMap* m_pRibbonTabs;
  }
}
