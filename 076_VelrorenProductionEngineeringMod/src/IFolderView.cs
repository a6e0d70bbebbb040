/*
 * A folder in a NetworkView: name, X and Y doubles, IsExpanded, a settable ParentFolder, and
 * get-only ItemView and FolderView collections. Nothing here keeps ParentFolder and SubFolders in
 * step.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IFolderView
    {
        bool IsExpanded { get; set; }

        IDomainObjectCollection<ItemView> Items { get; }

        string Name { get; set; }

        NetworkView NetworkView { get; set; }

        FolderView ParentFolder { get; set; }

        IDomainObjectCollection<FolderView> SubFolders { get; }

        double X { get; set; }

        double Y { get; set; }
    }
}
