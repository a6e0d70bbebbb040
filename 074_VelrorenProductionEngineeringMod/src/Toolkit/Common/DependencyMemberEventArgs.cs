namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    /// <summary>The arguments of a <see cref="DependencyMemberCallback"/>.</summary>
    public class DependencyMemberEventArgs : global::System.EventArgs
    {
    }
}
