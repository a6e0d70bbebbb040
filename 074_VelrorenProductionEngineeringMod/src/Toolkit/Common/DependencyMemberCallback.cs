namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
	/// <summary>
	/// Delegate definition of the callback noted when "watching" a component member.
	/// </summary>
	/// <remarks>Used to notify the watcher of a component member event.</remarks>
	public delegate object DependencyMemberCallback(object sender, DependencyMemberEventArgs e);
}
