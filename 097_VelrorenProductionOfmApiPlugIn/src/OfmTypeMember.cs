/*
 * Base for the properties and commands of an OFM type, holding its name, display text, tooltip,
 * ribbon tab and panel, image and enablement check. Most setters are internal, so code outside the
 * assembly changes these settings through the extension methods.
 */
using System;
using System.Drawing;

namespace Velroren.Production.Ofm.Api.PlugIn
{
    public abstract class OfmTypeMember
    {
        private string _displayName;
        private string _tooltip;
        private bool _showInRibbon;
        private bool _showInPropertiesPane;
        private Image _smallImage;
        

        private string _panelName;
        private string _tabName;
        
        protected internal OfmTypeMember(string name, string displayName, Type analysisType, MayBeEnabledDelegate mayBeEnabledDelegate)
        {
            // A member starts out changeable, with empty rather than null tab and panel names.
            CanBeChanged = true;
            Name = name;
            DisplayName = displayName;
            AnalysisType = analysisType;
            TabName = "";
            PanelName = "";
            MayBeEnabled = mayBeEnabledDelegate;
        }
        
        public MayBeEnabledDelegate MayBeEnabled { get; set; }
        public bool CanBeChanged { get; internal set; }
        public string Name { get; private set; }
        public string DisplayName
        {
            // Falls back to Name when the display name is null or empty; for example, a member
            // built with display name "" shows its Name.
            get { return string.IsNullOrEmpty(_displayName) ? Name : _displayName; }
            private set { _displayName = value; }
        }

        internal Type AnalysisType { get; private set; }
        
        public string Tooltip { get { return _tooltip; } internal set { _tooltip = value; } }
        public bool ShowInRibbon { get { return _showInRibbon; } internal set { _showInRibbon = value; } }
        public bool ShowInPropertiesPane { get { return _showInPropertiesPane; } internal set { _showInPropertiesPane = value; } }
        public string TabName { get { return _tabName; } internal set { _tabName = value; } }
        public string PanelName { get { return _panelName; } internal set { _panelName = value; } }
        public Image SmallImage { get { return _smallImage; } internal set { _smallImage = value; } }

        /// <summary>
        /// With no delegate the member is always enabled; otherwise the delegate is called on every
        /// read, so the answer can change over time.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                if (MayBeEnabled == null)
                {
                    return true;
                }
                return MayBeEnabled();
            }
        }
    }
}
