using System;

namespace Velroren.Production.Engineering.UI.Infrastructure
{
    /// <summary>How the view service hosts a view: the size of its floating dialog.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class ViewBehaviorAttribute : Attribute
    {
        /// <summary>The size of the view when it floats; Default scrolls its content in a dialog.</summary>
        public SizeDimension FloatSize { get; set; } = SizeDimension.Default;

        /// <summary>Whether the view may leave the document area and float.</summary>
        public bool AllowFloating { get; set; } = true;

        /// <summary>The workspace types in which the view is offered.</summary>
        public Velroren.Production.Engineering.Model.StandardDomain.WorkspaceType[] SupportedWorkspaceTypes { get; set; }
    }
}
