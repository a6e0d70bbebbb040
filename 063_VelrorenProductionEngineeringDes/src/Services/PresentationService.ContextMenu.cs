using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Desktop.Commands;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Desktop.Services
{
    internal partial class PresentationService : IPresentationService
    {
        private IEnumerable<object> BuildContextMenu(ModelItem item, string displayName, PresentationCommandSpecification specification)
        {
            ModelItem obj = item;
            List<object> list = new List<object>();
            ModelItemType type = GetType(obj);
            bool flag2 = type == ModelItemType._UNDEFINED;
            if (flag2)
            {
                bool flag3 = !specification.ExcludeFind;
                if (flag3)
                {
                    list.Add(new MenuItem
                    {
                        Name = "mCmdFind",
                        ToolTip = CoreStrings.Find,
                        Header = CoreStrings.FindDlgMenuItem,
                        InputGestureText = "Ctrl+F",
                        Icon = new Image
                        {
                            Source = ImageKey.Search.ToImageSource(ImageSizes.Size16)
                        },
                        Command = ApplicationCommands.Find
                    });
                }
                list.Add(new MenuItem
                {
                    Name = "mCmdSelectAll",
                    ToolTip = CoreStrings.SelectAll,
                    Header = CoreStrings.SelectAll,
                    InputGestureText = "Ctrl+A",
                    Icon = new Image
                    {
                        Source = ImageKey.SelectAll.ToImageSource(ImageSizes.Size16)
                    },
                    Command = ApplicationCommands.SelectAll
                });
                list.Add(new MenuItem
                {
                    Name = "mCmdPaste",
                    ToolTip = string.Format(CoreStrings.Paste_Tooltip, displayName),
                    Header = CoreStrings.Paste,
                    InputGestureText = "Ctrl+V",
                    Icon = new Image
                    {
                        Source = ImageKey.Paste.ToImageSource(ImageSizes.Size16)
                    },
                    Command = ApplicationCommands.Paste
                });
                list.Add(new MenuItem
                {
                    Name = "mCmdPrint",
                    ToolTip = CoreStrings.Print_Tooltip,
                    Header = CoreStrings.PrintDlgMenuItem,
                    InputGestureText = "Ctrl+P",
                    Icon = new Image
                    {
                        Source = ImageKey.Print.ToImageSource(ImageSizes.Size16)
                    },
                    Command = ApplicationCommands.Print
                });
            }
            else
            {
                bool flag4 = specification.AllowEdit;
                if (flag4)
                {
                    bool flag5 = type != ModelItemType.Segment;
                    if (flag5)
                    {
                        list.Add(new MenuItem
                        {
                            Name = "mCmdEditItem",
                            ToolTip = string.Format(CoreStrings.MenuItem_Edit_Tooltip, displayName),
                            Header = CoreStrings.Edit,
                            Icon = new Image
                            {
                                Source = ImageKey.EditOptions.ToImageSource(ImageSizes.Size16)
                            },
                            Command = Velroren.Production.Engineering.UI.Commands.Edit,
                            CommandParameter = obj
                        });
                    }
                    bool flag6 = type == ModelItemType.Reservoir || type == ModelItemType.Pipe || (type == ModelItemType.Junction && (obj as Junction).TreatAsSource) || type == ModelItemType.PhysicalProcess;
                    if (flag6)
                    {
                        list.Add(new MenuItem
                        {
                            Name = "mCmdFluidCatalog",
                            ToolTip = string.Format(CoreStrings.FluidCatalog_Tooltip, displayName),
                            Header = string.Format("{0} - {1}", CoreStrings.FluidModelWithEllipses, this.GetFluidDisplayName(obj as Equipment)),
                            Icon = new Image
                            {
                                Source = this.GetFluidImageSource()
                            },
                            Command = Velroren.Production.Engineering.Views.Fluid.Commands.LaunchFluidManagerCommand,
                            CommandParameter = obj
                        });
                    }
                    IList<PresentationCommand> items = (from info in this.commandDescriptors
                    where info.SupportedType == GetType(obj) && info.Section == 0
                    select info).ToArray<PresentationCommand>();
                    AddMenuItems(obj, list, items, false, specification);
                }
                bool flag7 = list.Count > 0;
                if (flag7)
                {
                    list.Add(new Separator());
                }
                switch (type)
                {
                    case ModelItemType.Tubing:
                    case ModelItemType.System:
                        break;
                    default:
                        {
                            bool flag8 = specification.AllowClipboardOptions;
                            if (obj is WellHead)
                            {
                                flag8 = (specification.AllowClipboardOptions && !this.IsAdvanceWellOnSingleBranch);
                            }
                            bool flag9 = flag8;
                            if (flag9)
                            {
                                bool hasPasteContainer = specification.HasPasteContainer;
                                if (hasPasteContainer)
                                {
                                    list.Add(new MenuItem
                                    {
                                        Name = "mCmdCutSelected",
                                        Tag = "mCmdEditSelection",
                                        ToolTip = string.Format(CoreStrings.Cut_Tooltip, displayName),
                                        Header = CoreStrings.Cut,
                                        InputGestureText = "Ctrl+X",
                                        Icon = new Image
                                        {
                                            Source = ImageKey.Cut.ToImageSource(ImageSizes.Size16)
                                        },
                                        Command = ApplicationCommands.Cut
                                    });
                                    list.Add(new MenuItem
                                    {
                                        Name = "mCmdCopySelected",
                                        Tag = "mCmdEditSelection",
                                        ToolTip = CoreStrings.CopyToClipboard_Tooltip,
                                        Header = CoreStrings.Copy,
                                        InputGestureText = "Ctrl+C",
                                        Icon = new Image
                                        {
                                            Source = ImageKey.Copy.ToImageSource(ImageSizes.Size16)
                                        },
                                        Command = ApplicationCommands.Copy
                                    });
                                }
                                else
                                {
                                    list.Add(new MenuItem
                                    {
                                        Name = "mCmdCloneSelected",
                                        Tag = "mCmdEditSelection",
                                        Header = CoreStrings.Clone,
                                        Icon = new Image
                                        {
                                            Source = ImageKey.Clone.ToImageSource(ImageSizes.Size16)
                                        },
                                        Command = Velroren.Production.Engineering.UI.Commands.CloneSelected
                                    });
                                }
                            }
                            break;
                        }
                }
                list.Add(new MenuItem
                {
                    Name = "mCmdDeleteSelected",
                    Tag = "mCmdEditSelection",
                    ToolTip = CoreStrings.DeleteSelected,
                    Header = CoreStrings.Delete,
                    Icon = new Image
                    {
                        Source = ImageKey.Delete.ToImageSource(ImageSizes.Size16)
                    },
                    Command = ApplicationCommands.Delete
                });
            }
            return list;
        }

        private string GetFluidDisplayName(Equipment equipment)
        {
            bool flag = equipment == null;
            string result;
            if (flag)
            {
                result = string.Empty;
            }
            else
            {
                IFluidSource ifluidSource = equipment as IFluidSource;
                bool flag2 = false;
                Velroren.Production.Engineering.Model.StandardDomain.Model model = equipment.Network?.Model;
                bool flag3 = ifluidSource == null;
                if (flag3)
                {
                    bool flag4 = equipment is WellHead;
                    if (flag4)
                    {
                        WellHead wellHead = equipment as WellHead;
                        flag2 = wellHead.HasMultipleFluids();
                        ifluidSource = wellHead.DefaultBorehole?.GetInflows().FirstOrDefault<FluidLink>();
                    }
                    else
                    {
                        bool flag5 = equipment is Junction;
                        if (flag5)
                        {
                            Junction junction = equipment as Junction;
                            bool treatAsSource = junction.TreatAsSource;
                            if (treatAsSource)
                            {
                                ifluidSource = junction.SimpleSource;
                            }
                        }
                    }
                }
                bool flag6 = ifluidSource != null && model != null;
                if (flag6)
                {
                    Fluid associatedFluid = ifluidSource.GetAssociatedFluid(model);
                    bool flag7 = associatedFluid != null;
                    if (flag7)
                    {
                        result = string.Format("({0})", flag2 ? CoreStrings.DotDotDot : associatedFluid.Name);
                    }
                    else
                    {
                        result = string.Empty;
                    }
                }
                else
                {
                    result = string.Empty;
                }
            }
            return result;
        }
    }
}
