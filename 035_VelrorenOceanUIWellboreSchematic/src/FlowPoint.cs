using System;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Represents the source/sink of a flow.
    /// </summary>
    public class FlowPoint
    {
        // Whether it is a tubular string or a wellbore item.
        private BaseWellboreItem parentItem;

        // Only applies to tubular strings
        private string parentString;

        // The MD where this point intersects the parent.
        private double md;

        // If it exists outside (i.e., in the annulus), otherwise it's within the
        // inner tubing.
        private bool extendsOutside;

        /// <summary>
        /// The tubing item, such as tubing, liner, hole, packer, casing, or
        /// perforations.
        /// </summary>
        public BaseWellboreItem ParentItem
        {
            get
            {
                return parentItem;
            }
            set
            {
                parentItem = value;
            }
        }

        /// <summary>
        /// For tubular string items, such as tubing-tubing connection.
        /// </summary>
        public string ParentString
        {
            get
            {
                return parentString;
            }
            set
            {
                parentString = value;
            }
        }

        /// <summary>
        /// The MD where the source intersects the parent.
        /// </summary>
        public double MD
        {
            // MD is stored as given, with no range check; FlowSection compares these values
            // exactly.
            get { return md; }
            set { md = value; }
        }

        /// <summary>
        /// The flow source exists in the outer annulus.
        /// </summary>
        public bool ExtendsOutside
        {
            get { return extendsOutside; }
            set { extendsOutside = value; }
        }

        /// <summary>
        /// Initializes a new FlowPoint instance with the given tubular string
        /// parent.
        /// </summary>
        /// <param name="parentString">String name.</param>
        /// <param name="md">MD of the flow point.</param>
        /// <param name="extendsOutside">If the flow point occurs in the annulus.</param>
        public FlowPoint(string parentString, double md, bool extendsOutside)
            : this()
        {
            // This constructor leaves ParentItem null, so the point refers to its parent only by
            // string name.
            this.parentString = parentString;
            this.md = md;
            this.extendsOutside = extendsOutside;
        }

        /// <summary>
        /// Initializes a new FlowPoint instance with the given parent wellbore
        /// item.
        /// </summary>
        /// <param name="parentObject">Parent wellbore item that the flow point is in.</param>
        /// <param name="md">MD of the flow point.</param>
        /// <param name="extendsOutside">If the flow point occurs in the annulus.</param>
        public FlowPoint(BaseWellboreItem parentObject, double md, bool extendsOutside)
            : this()
        {
            // ParentString is set to empty rather than left null, so a point built with a parent
            // item never reports a null string name.
            this.parentItem = parentObject;
            this.parentString = string.Empty;
            this.md = md;
            this.extendsOutside = extendsOutside;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public FlowPoint()
        {
        }
    }
}
