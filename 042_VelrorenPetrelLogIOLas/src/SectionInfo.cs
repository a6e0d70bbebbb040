using System;

namespace Velroren.Petrel.Log.IO.Las
{
    /// <summary>
    /// Base of the section information objects that the reader builds for each section it loads.
    /// </summary>
    public abstract class SectionInfo
    {
        protected SectionInfo(string name)
        {
            Name = name;
            Comments = new Comments();
        }

        /// <summary>
        /// The section name as read from the file.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// The comment lines of the section.
        /// </summary>
        public Comments Comments { get; private set; }

        /// <summary>
        /// The instance id of the <see cref="LasFileInfo"/> that holds the section.
        /// </summary>
        public Guid Parent { get; set; }

        /// <summary>
        /// The reader's services: parser, configuration, file info and absent values.
        /// </summary>
        public virtual IServiceProvider ServiceProvider { get; set; }
    }
}
