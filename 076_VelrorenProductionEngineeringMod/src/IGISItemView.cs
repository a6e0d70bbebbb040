/*
 * Links a GIS item to a ModelItem and an annotation location, with an int Id and DateTime and user
 * stamps for insert and update.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IGISItemView
    {
        AnnotationLocation AnnotationLocation { get; set; }

        ModelItem AssociatedNode { get; set; }

        int Id { get; set; }

        DateTime InsertDate { get; set; }

        string InsertUser { get; set; }

        DateTime UpdateDate { get; set; }

        string UpdateUser { get; set; }
    }
}
