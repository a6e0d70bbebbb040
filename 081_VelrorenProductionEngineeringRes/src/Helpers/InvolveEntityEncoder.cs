/*
 * Converts a set of domain entities into one slash-separated text and back. Encode writes each
 * entity as its type's assembly-qualified name followed by its durable instance id. Decode splits
 * the text, pairs each token at an even position (a type name) with the odd token after it (an
 * id), and asks the domain entity service to look each pair up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.ResultsDatabase.Helpers
{
    using System.Linq;

    internal partial class InvolveEntityEncoder
    {
        public static string Encode(IEnumerable<INuIdentifiable> input)
        {
            // Example: two entities give "/T1/id1/T2/id2", and the trim below turns it into
            // "T1/id1/T2/id2"; a null or empty input gives "".
            string result = input?.Aggregate(
                string.Empty,
                (current, value) => $"{current}/{value.GetType().AssemblyQualifiedName}/{value.DurableId.Instance}")
                ?? string.Empty;
            return result.Trim('/');
        }

        // result.InvolvedEntities joins by '/', '\' can also appear in stored data.
        public static IEnumerable<INuIdentifiable> Decode(string input)
        {
            string inputKey = @"[\/\\]";
            string[] resultResult = Regex.Split(input, inputKey);

            var keyList = new List<string>();
            var valueList = new List<string>();
            for (int i = 0; i < resultResult.Length; i++)
            {
                if (i == 0 || i % 2 == 0)
                {
                    keyList.Add(resultResult[i]);
                }
                else
                {
                    valueList.Add(resultResult[i]);
                }
            }

            var involvedEntities = new List<INuIdentifiable>();
            // Any lookup that throws, including a type name with no id after it, is skipped; so
            // empty input, which splits into one empty token, returns an empty list.
            for (int i = 0; i < keyList.Count; i++)
            {
                try
                {
                    var ent = (INuIdentifiable)ServiceDirectory.GetService<IDomainEntityService>().GetSpotObject(valueList[i], keyList[i]);
                    involvedEntities.Add(ent);
                }
                catch (Exception)
                {
                }
            }

            return involvedEntities;
        }
    }
}
