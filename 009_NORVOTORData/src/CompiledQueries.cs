using NORVOTOR.Data.PSEntities;
using System;
using System.Data.Entity.Core.Objects;
using System.Linq;

namespace NORVOTOR.Data
{
    /// <summary>
    /// Compiled once per app domain so each call skips LINQ-to-Entities translation; every query
    /// takes the context as its first argument and runs only when its result is enumerated.
    /// </summary>
    internal static class CompiledQueries
    {
        /*********************************************************\
        |***********************  PetroSIM  **************************|
        \*********************************************************/

        /*
        select obj
        from PetroSIM_Objects obj
        join PetroSIM_Collections coll on coll.CollectionID = obj.CollectionID
        where obj.Type = @objType and coll.CollectionType = @collType and coll.Name != 'DELETE'
        order by coll.GenerationDate desc;
        */
        public static readonly Func<PSEntities.PSEntities, string, string, IQueryable<PetroSIM_Objects>> GetObjectWithObjectTypeAndCollectionType =
            CompiledQuery.Compile<PSEntities.PSEntities, string, string, IQueryable<PetroSIM_Objects>>(
                (ctx, objType, colType) => 
                    ctx.PetroSIM_Objects.SelectMany(obj => ctx.PetroSIM_Collections,
                        (obj, coll) => new { obj, coll })
                    .Where(cqcpl => cqcpl.obj.Type == objType && cqcpl.coll.Name != "DELETE"
                        && cqcpl.obj.CollectionID == (long?)cqcpl.coll.CollectionID && cqcpl.coll.CollectionType == colType)
                    .OrderByDescending(cqcpl => cqcpl.coll.GenerationDate)
                    .Select(cqcpl => cqcpl.obj)
            );

        /*
        SELECT parentC.CollectionID
        FROM PetroSIM_Collections childC
        LEFT JOIN PetroSIM_Collections parentC ON (childC.ParentCollectionID = parentC.CollectionID)
        WHERE childC.CollectionID = @collId
        */
        public static readonly Func<PSEntities.PSEntities, long, long?> GetParentID =
            CompiledQuery.Compile<PSEntities.PSEntities, long, long?>(
                (ctx, collId) => ctx.PetroSIM_Collections.Where(coll => coll.CollectionID == collId)
                .Select(coll => coll.ParentCollectionID).FirstOrDefault()
            );

        /*
        select prod
        from PetroSIM_Collections prod
        join PetroSIM_CollectionData pcd on prod = pcd.Collection
        where prod.Name != 'DELETE' and prod.CollectionType = 'Petro-SIM Full SimCase' 
                and pcd.Attribute = 'CaseType' and pcd.AttributeValue = caseType;
        */
        public static readonly Func<PSEntities.PSEntities, double, IQueryable<PetroSIM_Collections>> GetCollectionsWithCaseType =
            CompiledQuery.Compile<PSEntities.PSEntities, double, IQueryable<PetroSIM_Collections>>(
                (ctx, caseType) => ctx.PetroSIM_Collections.SelectMany(coll => coll.PetroSIM_CollectionData, (coll, cd) => new { coll, cd })
                .Where(cqtcl => cqtcl.coll.Name != "DELETE" && cqtcl.coll.CollectionType == "Petro-SIM Full SimCase"
                        && cqtcl.cd.AttributeValue == (double?)caseType && cqtcl.cd.Attribute == "CaseType")
                .OrderBy(cqtcl => cqtcl.coll.Name)
                .Select(cqtcl => cqtcl.coll)
            );
    }
}
