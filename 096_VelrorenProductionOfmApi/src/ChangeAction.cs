using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Specifies the type of change to a Workspace collection.
    /// </summary>
    /// <remarks>
    /// These flags describe the type of action that's been performed on the Workspace item 
    /// that triggered the notification.  You can combine these in a SubscriptionFilter to be
    /// notified of Workspace changes that match the specified action and part of the item's
    /// path.  Flags aren't implicitly combined; for example, if you have specified Add &amp; Change
    /// but not Remove, then when you delete an item you'll only be notified if you
    /// have subscribed to be notified of any Reset actions
    /// </remarks>
    [Flags]
    public enum ChangeAction
    {
        /// <summary>
        /// The Workspace item has been added.
        /// </summary>
        Added = 0x1,

        /// <summary>
        /// The Workspace item has been removed.
        /// </summary>
        Removed = 0x2,

        /// <summary>
        /// The Workspace item has been modified.
        /// </summary>
        Changed = 0x4,

        /// <summary>
        /// The Workspace was closed and reloaded; referenses to an old collection may be invalid.
        /// </summary>
        Reset = 0x8,

        // The names the chart, report and template plug-ins give the same actions.
        Updated = Changed,

        Deleted = Removed,

        Invalidated = Reset,

        All = Added | Removed | Changed | Reset,

        AllEvents = All, // the scatter chart's name
        Created = Added, // the bar chart's names
        Complete = Reset,
        Any = All, // the CDF chart's name

        AnyAction = All, // the annotation manager's name

        Add = Added, // the dashboard's names
        Delete = Removed,
        Edit = Changed,

    }
}
