/*
 * Holds the data for one activity: a name, a start time, a description and a string-to-string tag
 * map. Tags are created only when first needed, because each add method first makes sure the
 * dictionary exists. Entries are then written by key, so a later value for the same key replaces
 * an earlier one. EnsureDefaultTags merges whatever TelemetryUtility.GetDefaultTags returns into
 * the current tags.
 */
namespace Velroren.Production.Engineering.AppMetricsCommon
{
    using System;
    using System.Collections.Generic;

    public class ActivityRequest
    {
        string name;
        DateTimeOffset startTime;
        string description;
        Dictionary<string, string> tags;

        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
            }
        }

        public DateTimeOffset StartTime
        {
            get
            {
                return this.startTime;
            }

            set
            {
                this.startTime = value;
            }
        }

        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                this.description = value;
            }
        }

        public Dictionary<string, string> Tags
        {
            get
            {
                return this.tags;
            }

            set
            {
                this.tags = value;
            }
        }

        /// <summary>
        /// Copies every entry into Tags and overwrites matching keys. A null argument returns
        /// early, so Tags stays null if it was null.
        /// </summary>
        public void AddTags(Dictionary<string, string> tags)
        {
            if (tags == null)
            {
                return;
            }

            this.EnsureTagsNotNull();

            foreach (var tag in tags)
            {
                this.Tags[tag.Key] = tag.Value;
            }
        }

        /// <summary>
        /// A null key makes the dictionary indexer throw ArgumentNullException.
        /// </summary>
        public void AddTag(string key, string value)
        {
            this.EnsureTagsNotNull();

            this.Tags[key] = value;
        }

        public void EnsureDefaultTags()
        {
            this.EnsureTagsNotNull();

            // The tags are made non-null first, so Tags ends up as an empty dictionary even when
            // the default set is null.
            this.AddTags(TelemetryUtility.GetDefaultTags());
        }

        /// <summary>
        /// Creates a dictionary only when Tags is null. An assigned dictionary is kept, so later
        /// adds write into the caller's instance.
        /// </summary>
        private void EnsureTagsNotNull()
        {
            if (this.Tags != null)
            {
                return;
            }

            this.Tags = new Dictionary<string, string>();
        }
    }
}
