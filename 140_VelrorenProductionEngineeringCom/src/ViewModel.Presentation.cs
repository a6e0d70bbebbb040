using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>
    /// What the simulation tasks' view models tell the shell: the caption of their tab, the width
    /// of their dialog, and what they do when the user picks one of the model's validation issues.
    /// </summary>
    public abstract partial class ViewModel
    {
        /// <summary>The caption of the view model's tab; by default its title.</summary>
        public virtual string TabTitle => Title;

        /// <summary>The width of the view model's dialog, or null for the shell's default.</summary>
        public virtual int? DefaultWidth => null;

        /// <summary>Whether the view model's dialog shows its optional help button.</summary>
        public bool IsOptionalHelpEnabled { get; set; } = true;

        /// <summary>Shows the part of the view that holds a validation issue the user picked.</summary>
        public virtual void OnValidationIssueSelected(ValidationIssue issue)
        {
        }

        /// <summary>Raises the change of each property whose validation error has to be read again.</summary>
        protected virtual void TriggerValidateProperty()
        {
        }
    }
}
