using System;
using System.Windows.Input;
using System.Windows.Media;
using Velroren.Production.Engineering.Common.Primitives;

namespace Velroren.Production.Engineering.Desktop.Services
{
    /// <summary>
    /// A command that the presentation service offers in the context menu of one type of model item,
    /// with its name (asked for when shown, once the texts are localized), sub menu, image and section.
    /// </summary>
    internal class PresentationCommand
    {
        private readonly Func<string> name;

        public PresentationCommand(ModelItemType supportedType, Func<string> name, string subMenu, ICommand command, ImageSource image, int section, ModelItemType modelItemType)
        {
            SupportedType = supportedType;
            this.name = name;
            SubMenu = subMenu;
            Command = command;
            Image = image;
            Section = section;
            ModelItemType = modelItemType;
        }

        public ModelItemType SupportedType { get; }

        public string Name => name();

        public string SubMenu { get; }

        public ICommand Command { get; }

        public ImageSource Image { get; }

        /// <summary>The menu section, or <see cref="CommandSection.None"/> for a command shown in none.</summary>
        public int Section { get; }

        /// <summary>The derived type (flowline, riser...) the command is for, or Unknown for all.</summary>
        public ModelItemType ModelItemType { get; }

        public static class CommandSection
        {
            public const int None = -1;
        }
    }
}
