/*
 * Describes one drawn view of a network: its folders and item views, a reference back to the
 * network, the visible extent given as left, right, top and bottom, a scale, and a width and
 * height. None of these numbers carries a unit tag and each defaults to NaN, so a new view has no
 * usable extent until they are set.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

	public interface IImplNetworkView : IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNetworkView>
    {
        IDomainObjectCollection<IImplFolderView> Folders
        { get; }

        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double Height
        { get; set; }

        IDomainObjectCollection<IImplItemView> Items
        { get; }

        IImplNetwork Network
        { get; set; }

        /// <summary>
        /// NaN never compares equal, even to itself, so an unset edge or scale must be found with
        /// Double.IsNaN and not with ==.
        /// </summary>
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double ViewBottom
        { get; set; }

        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double ViewLeft
        { get; set; }

        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double ViewRight
        { get; set; }

        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double ViewScale
        { get; set; }

        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double ViewTop
        { get; set; }

        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double Width
        { get; set; }


    }
}
