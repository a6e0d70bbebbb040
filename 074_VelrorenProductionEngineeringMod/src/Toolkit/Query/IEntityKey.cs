/*
 * Key of an entity: its key kind, the attributes that form it, its name and whether it is
 * mandatory.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{

  public interface IEntityKey : IComparable
  {
    EntityKeyType EntityKeyType();

    IAttributeDefinition[] Attributes { get; }

    string Name { get; }

    bool IsMandatory { get; }
  }
}
