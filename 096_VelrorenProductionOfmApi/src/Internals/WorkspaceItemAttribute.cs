/*
 * Tags a class with the single WorkspaceItemType it represents, which reads back through ItemType;
 * a class can carry this attribute at most once.
 */
using System;

namespace Velroren.Production.Ofm.Api.Internals
{
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
  internal class WorkspaceItemAttribute : Attribute
  {
    private WorkspaceItemType _itemType;

    public WorkspaceItemAttribute(WorkspaceItemType itemType)
    {
      _itemType = itemType;
    }

    public WorkspaceItemType ItemType { get { return _itemType; } }
  }
}
