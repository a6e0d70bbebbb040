/*
 * Describes one command item for a menu. It holds a display name, the model item types it applies
 * to, a submenu, the command, an icon and a section number. Every value is set once in the
 * constructor and exposed through properties with private setters.
 */
using Velroren.Production.Engineering.Common.Primitives;
using System;
using System.Windows.Input;
using System.Windows.Media;

namespace Velroren.Production.Engineering.Desktop.Commands
{
    internal class CommandEntry
    {
        /// <summary>
        /// The name is not stored: the delegate is called on every read of Name, so the text can
        /// change after construction, and a null delegate makes Name throw.
        /// </summary>
        private Func<string> nameFunc;
        private ModelItemType supportedType;
        private ModelItemType modelItemType;
        private string subMenu;
        private ICommand command;
        private ImageSource image;
        /// <summary>
        /// Section number as given by the caller; no range is enforced.
        /// </summary>
        private int section;

        /// <summary>
        /// The first argument fills SupportedType and the last fills ModelItemType; both have the
        /// same type, so swapped arguments compile without error.
        /// </summary>
        public CommandEntry(ModelItemType type, Func<string> name, string subMenu, ICommand command, ImageSource imageSource, int section, ModelItemType modelItemType)
        {
            this.nameFunc = name;
            this.SupportedType = type;
            this.SubMenu = subMenu;
            this.Command = command;
            this.Image = imageSource;
            this.Section = section;
            this.ModelItemType = modelItemType;
        }

        public string Name
        {
            get { return this.nameFunc(); }
        }

        public ModelItemType SupportedType
        {
            get { return this.supportedType; }
            private set { this.supportedType = value; }
        }

        public ModelItemType ModelItemType
        {
            get { return this.modelItemType; }
            private set { this.modelItemType = value; }
        }

        public string SubMenu
        {
            get { return this.subMenu; }
            private set { this.subMenu = value; }
        }

        public ICommand Command
        {
            get { return this.command; }
            private set { this.command = value; }
        }

        public ImageSource Image
        {
            get { return this.image; }
            private set { this.image = value; }
        }

        public int Section
        {
            get { return this.section; }
            private set { this.section = value; }
        }
    }
}
