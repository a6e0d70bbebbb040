/*
 * An inclusive range of System.Version values, built from two versions or parsed from text such as
 * "1.0-2.0", and checked on construction so that From never exceeds To. IsEnclosing tests a single
 * version and IsInConflict tests whether two ranges overlap.
 */
using System;
using System.Runtime.CompilerServices;

namespace Velroren.Ocean.Core
{
    class VersionRange
    {
        internal VersionRange(System.Version from, System.Version to)
        {
            ArgumentValidation.CheckForNullReference(from, "from");
            ArgumentValidation.CheckForNullReference(to, "to");

            this.From = from;
            this.To = to;
            // Validate rejects reversed bounds, and From and To are set only here, so a
            // constructed range always has From <= To.
            this.Validate();
        }

        internal VersionRange(string from, string to)
            : this(new System.Version(from), new System.Version(to))
        {
        }

        internal static VersionRange Create(string version)
        {
            ArgumentValidation.CheckForNullReference(version, "version");

            // "1.0" gives the single-version range 1.0-1.0, "1.0-2.0" gives From 1.0 and To 2.0,
            // and "1-2-3" throws; each part must parse as a System.Version.
            string[] parts = version.Split(new char[] { '-' });
            if(0 == parts.Length)
            {
                throw new ArgumentException("Not a range");
            }else if(1 == parts.Length)
            {
                return new VersionRange(new System.Version(version), new System.Version(version));
            }else if(2 == parts.Length)
            {
                return new VersionRange(new System.Version(parts[0]), new System.Version(parts[1]));
            }else
            {
                throw new ArgumentException("Multiple ranges");
            }
        }

        public override string ToString()
        {
            return From.ToString() + "-" + To.ToString();
        }

        // Validate the range. From should be less than or equal to the To.
        internal void Validate()
        {
            if(this.From > this.To)
            {
                throw new ArgumentException("From version is greater than to version");
            }
            
            return;
        }

        // Determine whether the specified version falls into current version range.
        internal bool IsEnclosing(System.Version version)
        {
            if(null == version)
            {
                return false;
            }

            // Both bounds are inclusive, so 2.0 lies in 1.0-2.0.
            return (version >= this.From && version <= this.To);
        }

        // Detemine whether the other version range conflicts with the current version range.
        internal bool IsInConflict(VersionRange other)
        {
            // Testing each range's bounds against the other also catches one range lying wholly
            // inside the other; e.g. 1.0-3.0 and 1.5-2.0 conflict, and ranges that only share an
            // endpoint, like 1.0-2.0 and 2.0-3.0, conflict too.
            return ( this.IsEnclosing(other.From) ||
                     this.IsEnclosing(other.To) ||
                     other.IsEnclosing(this.From) ||
                     other.IsEnclosing(this.To));
        }

        internal System.Version From
        {
            get;
            private set;
        }

        internal System.Version To
        {
            get;
            private set;
        }
    }
}
