/*
 * Keeps one process-wide, in-memory set of sample type well results, plus lookup tables of comment
 * choices and comment display names, and lets callers query, replace, delete and edit them as if
 * they were stored data. One instance is created on the first read of Instance, and its
 * constructor fills the static collections once through Init. Every later call reads or changes
 * those same shared collections, so a change made by one caller is seen by all others for the life
 * of the process. Nothing is written out, so a new process starts again from the generated
 * samples.
 */
namespace Velroren.Production.Ofm.Charts.Common.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Api.Dca;

    using Velroren.Production.Ofm.Common.Models;

    /// <summary>
    /// Sealed with a private constructor, so outside code gets the object only through Instance,
    /// and Init runs as part of that one construction.
    /// </summary>
    public sealed class TypeWellResultSample
    {
        /// <summary>
        /// Lazy delays construction until Instance is first read. In its default mode the factory
        /// runs once, even when several threads read Instance at the same moment.
        /// </summary>
        private static readonly Lazy<TypeWellResultSample> lazy =
            new Lazy<TypeWellResultSample>(() => new TypeWellResultSample());

        /// <summary>
        /// The shared result store. It is static, so it belongs to the type rather than to the
        /// instance whose Init fills it.
        /// </summary>
        private static IList<TypeWellResult> results;

        /// <summary>
        /// Maps a comment field name to the list of choices offered for it. The comment-item
        /// methods return these lists and change them in place.
        /// </summary>
        private static Dictionary<string, List<string>> commentItemsDictionary;

        /// <summary>
        /// Maps a comment field name to the text shown for it. It starts as an identity mapping.
        /// </summary>
        private static Dictionary<string, string> commentDisplayNames;

        /// <summary>
        /// The first read runs the constructor and Init; every later read returns the same object.
        /// </summary>
        public static TypeWellResultSample Instance => lazy.Value;

        private TypeWellResultSample()
        {
            // Must run before any query method, since every method dereferences the static
            // collections that Init assigns.
            this.Init();
        }

        private void Init()
        {
            // Number of sample results. Each gets a distinct name, Sample_0 to Sample_9, which
            // keeps lookups by name and phase unique among the samples.
            int rangeCount = 10;
            results = new List<TypeWellResult>();
            for (int i = 0; i < rangeCount; i++)
            {
                // All samples share the Oil phase, the Completion category, the same three
                // entities and empty comments; only the name differs. TimeStamp is taken from
                // DateTime.Now as each object is built.
                TypeWellResult typeWellResult = new TypeWellResult
                                                    {
                                                        Identifier =
                                                            new TypeWellIdentifier
                                                                {
                                                                    Name = "Sample_" + i,
                                                                    Phase = "Oil"
                                                                },
                                                        Category = "Completion",
                                                        Comments1 = string.Empty,
                                                        Comments2 = string.Empty,
                                                        Comments3 = string.Empty,
                                                        Comments4 = string.Empty,
                                                        Comments5 = string.Empty,
                                                        Entities =
                                                            new List<string>() { "entity_1", "entity_2", "entity_3" },
                                                        Frequency = "Monthly",
                                                        LastUpdatedBy = "SampleUser",
                                                        TimeStamp = DateTime.Now
                                                    };

                // An Arps segment whose ti and te parameters are stored as OLE Automation date
                // numbers through ToOADate, not as DateTime values.
                TypeWellResultSegment segmentFirst = new TypeWellResultSegment()
                                                         {
                                                             Index = 1,
                                                             RegressionName = ForecastMethod.Arps,
                                                             Parameters =
                                                                 new List<ForecastParameter>()
                                                                     {
                                                                         new ForecastParameter(
                                                                             "b",
                                                                             "b",
                                                                             0.0,
                                                                             string.Empty),
                                                                         new ForecastParameter(
                                                                             "Di",
                                                                             "Di",
                                                                             0.11,
                                                                             "M.n."),
                                                                         new ForecastParameter(
                                                                             "qi",
                                                                             "qi",
                                                                             0.11,
                                                                             "bbl/d"),
                                                                         new ForecastParameter(
                                                                             "ti",
                                                                             "ti",
                                                                             DateTime.Parse("10/1/1967").ToOADate(),
                                                                             string.Empty),
                                                                         new ForecastParameter(
                                                                             "te",
                                                                             "te",
                                                                             DateTime.Parse("9/1/1987").ToOADate(),
                                                                             string.Empty),
                                                                         new ForecastParameter(
                                                                             "FinalRate",
                                                                             "FinalRate",
                                                                             10.0,
                                                                             "bbl/d"),
                                                                         new ForecastParameter(
                                                                             "EUR",
                                                                             "EUR",
                                                                             10000.0,
                                                                             "Mbbl")
                                                                     }
                                                         };

                // The second segment starts on the first segment's te date, so the two segments
                // cover one continuous time span; its other parameters repeat the first segment's
                // values.
                TypeWellResultSegment segmentSecond = new TypeWellResultSegment()
                                                          {
                                                              Index = 2,
                                                              RegressionName = ForecastMethod.Arps,
                                                              Parameters =
                                                                  new List<ForecastParameter>()
                                                                      {
                                                                          new ForecastParameter(
                                                                              "b",
                                                                              "b",
                                                                              0.0,
                                                                              string.Empty),
                                                                          new ForecastParameter(
                                                                              "Di",
                                                                              "Di",
                                                                              0.11,
                                                                              "M.n."),
                                                                          new ForecastParameter(
                                                                              "qi",
                                                                              "qi",
                                                                              0.11,
                                                                              "bbl/d"),
                                                                          new ForecastParameter(
                                                                              "ti",
                                                                              "ti",
                                                                              DateTime.Parse("9/1/1987").ToOADate(),
                                                                              string.Empty),
                                                                          new ForecastParameter(
                                                                              "te",
                                                                              "te",
                                                                              DateTime.Parse("11/1/1998").ToOADate(),
                                                                              string.Empty),
                                                                          new ForecastParameter(
                                                                              "FinalRate",
                                                                              "FinalRate",
                                                                              10.0,
                                                                              "bbl/d"),
                                                                          new ForecastParameter(
                                                                              "EUR",
                                                                              "EUR",
                                                                              10000.0,
                                                                              "Mbbl")
                                                                      }
                                                          };
                // Each result gets a new segment list, so editing one sample's segments does not
                // touch the others.
                typeWellResult.Segments = new List<TypeWellResultSegment>() { segmentFirst, segmentSecond };
                results.Add(typeWellResult);
            }

            // Only Comments5 to Comments8 get item lists here. Asking GetCommentItems,
            // AddCommentItem or DeleteCommentItem for Comments1 to Comments4 throws
            // KeyNotFoundException from the dictionary indexer.
            commentItemsDictionary = new Dictionary<string, List<string>>();
            for (int i = 5; i < 9; i ++)
            {
                // The + operators run left to right as string concatenation. For i = 5 the list is
                // therefore an empty string, "Comments_51", "Comments_52", "Comments_53" and
                // "Comments_54", with the empty string giving a blank first choice.
                var items = new List<string>() { string.Empty, "Comments_" + i + 1, "Comments_" + i + 2, "Comments_" + i + 3, "Comments_" + i + 4 };
                commentItemsDictionary.Add("Comments" + i, items);
            }

            // Version has its own choice list: a blank entry first, then v1 and v2.
            commentItemsDictionary.Add("Version", new List<string>() { string.Empty, "v1", "v2"});

            // Display names cover Comments1 to Comments8, a wider key set than the item lists, and
            // Version has no display name entry.
            commentDisplayNames = new Dictionary<string, string>();
            for (int i = 1; i < 9; i++)
            {
                commentDisplayNames.Add("Comments" + i, "Comments" + i);
            }
        }
        /// <summary>
        /// Exposes the live list itself, so enumerating it while Save or Delete changes it makes
        /// the List enumerator throw InvalidOperationException.
        /// </summary>
        public IEnumerable<TypeWellResult> TypeWellResults
        {
            get
            {
                return TypeWellResultSample.results;
            }
        }

        /// <summary>
        /// Matches on Identifier.Name only. Where is deferred, so the filter runs against the
        /// list's contents at the moment the caller enumerates. Sample names are unique, but saved
        /// results can add further entries with the same name.
        /// </summary>
        public IEnumerable<TypeWellResult> GetTypeWellResults(string name, string version)
        {
            return TypeWellResultSample.results.Where(x => x.Identifier.Name == name);
        }

        /// <summary>
        /// Returns the first result whose name and phase both match, or null when none does.
        /// </summary>
        public TypeWellResult GetTypeWellResult(string name, string phase)
        {
            return TypeWellResultSample.results.FirstOrDefault(x => x.Identifier.Name == name && x.Identifier.Phase == phase);
        }

        /// <summary>
        /// Looks up the match first and then removes that exact object from the list. When nothing
        /// matches, the lookup yields null and that null is what gets passed to Remove.
        /// </summary>
        public bool DeleteTypeWellResult(string name, string phaseName)
        {
            var matched = GetTypeWellResult(name, phaseName);
            try
            {
                results.Remove(matched);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Works as an upsert: an existing result with an equal identifier is removed, then the new
        /// one is appended. A saved result therefore always ends up at the end of the list.
        /// </summary>
        public bool SaveTypeWellResult(TypeWellResult result)
        {
            // Identifiers are compared with ==, so whether two separately built identifiers match
            // depends on how TypeWellIdentifier defines that operator.
            var matched = results.FirstOrDefault(x => x.Identifier == result.Identifier);
            if (matched != null)
            {
                results.Remove(matched);
            }

            results.Add(result);
            return true;
        }

        /// <summary>
        /// Returns the stored list itself rather than a copy, so items added or deleted later also
        /// show up in sequences the caller already holds.
        /// </summary>
        public IEnumerable<string> GetCommentItems(string commentName)
        {
            var items = commentItemsDictionary[commentName];
            return items;
        }

        /// <summary>
        /// The item is appended without a duplicate check, so adding the same value twice leaves
        /// two entries. An unknown comment name throws at the indexer, before the null-conditional
        /// is reached.
        /// </summary>
        public bool AddCommentItem(string commentName, string itemValue)
        {
            var items = commentItemsDictionary[commentName];
            items?.Add(itemValue);
            return true;
        }

        /// <summary>
        /// List.Remove drops only the first occurrence of the value, so one copy remains after
        /// removing a value that was added twice.
        /// </summary>
        public bool DeleteCommentItem(string commentName, string itemValue)
        {
            var items = commentItemsDictionary[commentName];
            items?.Remove(itemValue);
            return true;
        }

        /// <summary>
        /// Throws KeyNotFoundException for any name outside Comments1 to Comments8, unless
        /// UpdateCommentDisplayName has added it.
        /// </summary>
        public string GetCommentDisplayName(string name)
        {
            var displayName = commentDisplayNames[name];
            return displayName;
        }

        /// <summary>
        /// The indexer assignment both overwrites existing names and adds new keys, so any name can
        /// be given a display name here and then read back through GetCommentDisplayName.
        /// </summary>
        public bool UpdateCommentDisplayName(string name, string displayName)
        {
            commentDisplayNames[name] = displayName;
            return true;
        }
    }
}
