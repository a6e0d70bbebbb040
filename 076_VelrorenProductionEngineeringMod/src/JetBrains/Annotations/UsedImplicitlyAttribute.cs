// Written for the build: the project's own copy of the code-analysis annotations holds the
// ImplicitUseKindFlags and ImplicitUseTargetFlags that [UsedImplicitly(...)] takes, but not the
// attribute; the package's attribute takes the package's flags. A marker; nothing reads it.
namespace JetBrains.Annotations
{
    using System;

    [AttributeUsage(AttributeTargets.All)]
    internal sealed class UsedImplicitlyAttribute : Attribute
    {
        public UsedImplicitlyAttribute()
        {
        }

        public UsedImplicitlyAttribute(ImplicitUseTargetFlags targetFlags)
        {
        }

        public UsedImplicitlyAttribute(ImplicitUseKindFlags useKindFlags)
        {
        }

        public UsedImplicitlyAttribute(ImplicitUseKindFlags useKindFlags, ImplicitUseTargetFlags targetFlags)
        {
        }
    }
}
