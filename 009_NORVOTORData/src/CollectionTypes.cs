/*
 * Defines collection type name strings and helpers that classify, list and rank them.
 * GetCollectionType parses a name into the CollectionType enum. IsApplication decides whether a
 * collection counts as an application. AsEnumerable lists the constants by reflection, and
 * GetSortOrder gives each type a rank for ordering.
 */
namespace NORVOTOR.Data
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    public static class CollectionTypes
    {
        public const string Application = "Petro-SIM Application";
        public const string Assay = "Petro-SIM NORVOTORAssayObject";
        public const string DataSet = "Petro-SIM Data Set";
        public const string Default = "Petro-SIM Default";
        public const string Historian = "Petro-SIM Historian Connection";
        public const string MaximusBlackOil = "Maximus Black Oil Composition";
        public const string MaximusModel = "Maximus Model";
        public const string MultiflashFluid = "Multiflash Fluid MFL";
        public const string ObjectGroup = "Petro-SIM Group of Objects";
        public const string Report = "Petro-SIM Report";
        public const string SimCase = "Petro-SIM Full SimCase";
        public const string WorkflowLibrary = "Petro-SIM Workflow Library";
        
        public const string Folder = "Folder";
        
        /// <summary>
        /// Filled on the first AsEnumerable call; because it is private, the public field
        /// reflection does not pick it up.
        /// </summary>
        private static string[] _fieldValueArray;

        /// <summary>
        /// Falls back to CollectionType.None when parsing fails.
        /// </summary>
        public static CollectionType GetCollectionType(string collType)
        {
            CollectionType toReturn;
            if (Utilities.EnumParser.TryParse(collType, out toReturn))
            {
                return toReturn;
            }

            return CollectionType.None;
        }

        /// <summary>
        /// A collection is an application if its type is Application, or if it is a SimCase whose
        /// name begins "Application-" and whose parentId is 0. collName is read only in the SimCase
        /// case.
        /// </summary>
        public static bool IsApplication(string collName, string collType, long parentId)
        {
            if (collType == CollectionTypes.Application)
            {
                return true;
            }

            if (collType == CollectionTypes.SimCase
                && collName.StartsWith("Application-")
                && parentId == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// GetFields returns only public fields, so the result holds the thirteen type strings, in
        /// whatever order reflection gives.
        /// </summary>
        public static IEnumerable<string> AsEnumerable()
        {
            if (_fieldValueArray == null)
            {
                _fieldValueArray = typeof(CollectionTypes).GetFields()
                    .Select(field => field.GetValue(null))
                    .Cast<string>()
                    .ToArray();
            }

            return _fieldValueArray;
        }

        /// <summary>
        /// Lower ranks sort first: Application is 0, Folder 1, and SimCase through DataSet 2 to 6.
        /// ObjectGroup is 999, and any other string, such as Default or Historian, gets 1000 and
        /// sorts last.
        /// </summary>
        public static int GetSortOrder(string collType)
        {
            switch (collType)
            {
                case CollectionTypes.Application:
                    return 0;

                case CollectionTypes.Folder:
                    return 1;

                case CollectionTypes.SimCase:
                    return 2;

                case CollectionTypes.Assay:
                    return 3;

                case CollectionTypes.Report:
                    return 4;

                case CollectionTypes.WorkflowLibrary:
                    return 5;

                case CollectionTypes.DataSet:
                    return 6;

                case CollectionTypes.ObjectGroup:
                    return 999;

                default:
                    return 1000;
            }
        }
    }
}
