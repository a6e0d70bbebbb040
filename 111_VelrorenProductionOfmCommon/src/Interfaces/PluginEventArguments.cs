// Written for this build: the first commit uses these event arguments of the Ofm common assembly
// (raised by the plug-in manager facade) but no part holds them. Only the members that their
// callers use.
using System;
using System.Collections.Specialized;
using Velroren.Production.Ofm.Common.TemplateModels;

namespace Velroren.Production.Ofm.Common.Interfaces
{
    /// <summary>
    /// A child analysis of a dashboard was renamed, copied, deleted, maximized, saved as an image
    /// or printed from the analysis tree.
    /// </summary>
    public class PluginChangeArguments : EventArgs
    {
        public PluginChangeArguments(string dashBoardGuid, EventType change, string childAnalysisOriginalName, string childAnalysisNewName)
        {
            DashBoardGuid = dashBoardGuid;
            Change = change;
            ChildAnalysisOriginalName = childAnalysisOriginalName;
            ChildAnalysisNewName = childAnalysisNewName;
        }

        public string DashBoardGuid { get; }

        public EventType Change { get; }

        public string ChildAnalysisOriginalName { get; }

        public string ChildAnalysisNewName { get; }
    }

    /// <summary>
    /// The forecast templates changed; a Replace carries the old and new template name.
    /// </summary>
    public class ForecastTemplateChangedEventArgs : EventArgs
    {
        public ForecastTemplateChangedEventArgs(NotifyCollectionChangedAction changedAction, string oldValue, string newValue)
        {
            ChangedAction = changedAction;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public NotifyCollectionChangedAction ChangedAction { get; }

        public string OldValue { get; }

        public string NewValue { get; }
    }

    /// <summary>
    /// The forecast of that identifier changed in the host.
    /// </summary>
    public class ForecastIdentifierChangedEventArgs : EventArgs
    {
        public ForecastIdentifierChangedEventArgs(ForecastIdentifier forecastIdentifier)
        {
            ForecastIdentifier = forecastIdentifier;
        }

        public ForecastIdentifier ForecastIdentifier { get; }
    }

    /// <summary>
    /// A forecast shown on the dashboard of that id changed.
    /// </summary>
    public class DashboardArguments : EventArgs
    {
        public DashboardArguments(string dashboardGuid)
        {
            DashboardGuid = dashboardGuid;
        }

        public string DashboardGuid { get; }
    }
}
