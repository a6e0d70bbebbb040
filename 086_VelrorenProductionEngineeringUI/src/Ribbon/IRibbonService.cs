/*
 * Ribbon management contract. InitRibbon takes the ribbon element. Register and UnRegister add or
 * remove tabs, context tabs and backstage items, and Update applies pending changes. The
 * GetElement overloads look up well-known buttons, tab groups, tabs and galleries. The service is
 * disposable.
 */
namespace Velroren.Production.Engineering.UI.Ribbon
{
    using System;
    using System.Windows;

    public interface IRibbonService : IDisposable
    {
        bool IsUpdated { get; }

        bool IsBackstageOpen { get; set; }

        void InitRibbon(UIElement ribbon);

        void Register(BackstageButtonDefinition buttonDefinition);

        void Register(BackstageTabDefinition tabDefinition);

        void Register(ContextTabDefinition contextTabDefinition);

        void Register(TabDefinition tabDefinition);

        void UnRegister(BackstageButtonDefinition btnDefinition);

        void UnRegister(ContextTabDefinition contextTabDefinition);

        void UnRegister(TabDefinition tabDefinition);

        ContextTabDefinition GetContextTab<TView>();

        /// <summary>
        /// Returns whether the requested well-known tab was activated for the given view type.
        /// </summary>
        bool ActivateTab<TView>(WellKnownTab tab);

        void Update(bool activateContextTab = false);

        ButtonDefinition GetElement(WellKnownButton wellKnownButton);

        TabGroupDefinition GetElement(WellKnownTabGroup wellKnownTabGroup);

        TabDefinition GetElement(WellKnownTab wellKnownTab);

        SynchronizedGalleryDefinition GetElement(WellKnownGallery wellKnownGallery);

        /// <summary>
        /// Takes a map from string keys to visibility flags for backstage buttons.
        /// </summary>
        void SetBackstageButtonVisibility(System.Collections.Generic.Dictionary<string, bool> buttonVisibilityMap);
    
        int GetIndexOfBackstageButton(string label);

        void SetRibbonLookAndFeel();
    }
}
