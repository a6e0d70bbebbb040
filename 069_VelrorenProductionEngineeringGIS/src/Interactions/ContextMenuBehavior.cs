/*
 * Turns a right-button release on the drawing into a Windows Forms context menu built from the
 * presentation service's commands. The constructor creates two observers, and Activate subscribes
 * them to the host's drag-begin and mouse-up streams. A right-button drag installs a
 * ContextMenuDrag, which raises the _dragging flag while the mouse moves, and the mouse-up
 * observer shows no menu while that flag is set. Otherwise a release first rewrites the state
 * service's input context from the picked item, expanded to its geographic cluster when clustering
 * is on. It then creates the strip if needed, asks for commands on that context and converts the
 * WPF MenuItem/Separator tree into ToolStrip items before showing it at the cursor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Integration;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.GISNetwork.Properties;
using Velroren.Production.Engineering.GISNetwork.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.ContextMenu;
using Color = System.Drawing.Color;
using Control = System.Windows.Forms.Control;
using Image = System.Windows.Controls.Image;
using MenuItem = System.Windows.Controls.MenuItem;
using Separator = System.Windows.Controls.Separator;
using SystemFonts = System.Drawing.SystemFonts;

namespace Velroren.Production.Engineering.GISNetwork.Interactions
{
	internal class ContextMenuBehavior : Behavior
	{
		public ContextMenuBehavior(IPresentationService presentationService, IStateService stateService, IResourceService resourceService, IVisualDictionary visualDictionary, ISettingsModel settingsModel, IGeographicClusterEngine<Equipment> clusterEngine, IEventHandlerHost host, IKeyboardWrapper keyboard, DurableId networkDurableId, Control control, IInputElement inputElement) : base(host)
		{
			this._presentationService = presentationService;
			this._stateService = stateService;
			this._resourceService = resourceService;
			this._visualDictionary = visualDictionary;
			this._settingsModel = settingsModel;
			this._clusterEngine = clusterEngine;
			this._keyboard = keyboard;
			this._networkDurableId = networkDurableId;
			this._control = control;
			this._inputElement = inputElement;
			// Only right-button drags get the interaction; drags with other buttons are left
			// untouched.
			this.DragObserver = new AnonymousObserver<IMouseDragEventTranslator>(delegate(IMouseDragEventTranslator start)
			{
				if (start.Start.Button == MouseButton.Right)
				{
					start.Install(new ContextMenuBehavior.ContextMenuDrag(this));
				}
			});
			this.Observer = new AnonymousObserver<IMouseButtonEventInfo>(delegate(IMouseButtonEventInfo info)
			{
				bool ignored = info.Button != MouseButton.Right || this._dragging;
				if (!ignored)
				{
					// Order matters: SetSelections writes the input context that GetInput reads
					// next, and SetContextMenu must create the strip before Show fills it.
					this.SetSelections(info);
					this.SetContextMenu();
					List<DurableId> input = this.GetInput();
					this.Show(info, input);
					// When a drag blocks the menu, this line is not reached;
					// ContextMenuDrag.Commit clears the flag instead.
					this._dragging = false;
				}
			});
		}

		/// <summary>
		/// Backed by _useless; true between ContextMenuDrag.Move and Commit, so a right-drag
		/// release shows no menu.
		/// </summary>
		private bool _dragging
		{
			get => this._useless;
			set => this._useless = value;
		}

		/// <summary>
		/// Exposes the mouse-up observer so a caller can push release events without going through
		/// Activate.
		/// </summary>
		internal IObserver<IMouseButtonEventInfo> MouseUpObserver
		{
			get => this.Observer;
		}

		internal ContextMenuStrip ContextMenu
		{
			get => this._cms;
		}

		protected override void Activate(IEventHandlerHost host)
		{
			// Both subscriptions are handed to RegisterDisposable rather than kept in fields.
			this.RegisterDisposable(host.MouseButtonBeginDrag.Subscribe(this.DragObserver));
			this.RegisterDisposable(host.MouseUp.Subscribe(this.Observer));
		}

		/// <summary>
		/// A MenuItem whose Name is in Omitted is dropped together with its whole submenu; items of
		/// any other type are ignored.
		/// </summary>
		private void ConvertItems(object item, ToolStripItemCollection parent, ContextMenuStrip root)
		{
			MenuItem menuItem = item as MenuItem;
			if (menuItem != null)
			{
				if (!this.Omitted.Contains(menuItem.Name))
				{
					parent.Add(this.Convert(menuItem, root));
				}
			}
			else
			{
				Separator separator = item as Separator;
				if (separator != null)
				{
					// A separator with AutoSize off and Height 1 is drawn as a one-pixel line.
					CustomToolStripSeparator customToolStripSeparator = new CustomToolStripSeparator();
					customToolStripSeparator.AutoSize = false;
					customToolStripSeparator.Height = 1;
					parent.Add(customToolStripSeparator);
				}
			}
		}

		/// <summary>
		/// Recursive: each nested item goes back through ConvertItems, so omission rules apply at
		/// every depth, and Tag keeps the source MenuItem.
		/// </summary>
		private ToolStripMenuItem Convert(MenuItem source, ContextMenuStrip root)
		{
			CustomToolStripMenuItem customToolStripMenuItem = new CustomToolStripMenuItem();
			customToolStripMenuItem.ShowShortcutKeys = true;
			customToolStripMenuItem.ShortcutKeyDisplayString = source.InputGestureText;
			customToolStripMenuItem.Text = source.Header.ToString();
			// Fuchsia pixels in the converted icon are drawn transparent.
			customToolStripMenuItem.ImageTransparentColor = Color.Fuchsia;
			if (source.ToolTip != null)
			{
				customToolStripMenuItem.ToolTipText = source.ToolTip.ToString();
			}
			Image image = source.Icon as Image;
			if (image != null)
			{
				customToolStripMenuItem.Image = this._resourceService.GetBitmap(image.Source as BitmapSource);
			}
			customToolStripMenuItem.Tag = source;
			if (source.Command != null)
			{
				// Items without a Command are still added but get no bridge, so clicking them runs
				// nothing through it.
				ToolStripMenuItemCommandBridge.CreateInstance(root, customToolStripMenuItem, source.Command, source.CommandParameter, this._inputElement);
			}
			foreach (object item in source.Items)
			{
				this.ConvertItems(item, customToolStripMenuItem.DropDownItems, root);
			}
			return customToolStripMenuItem;
		}

		/// <summary>
		/// The strip is created once and reused; only its items are rebuilt on each Show.
		/// </summary>
		private void SetContextMenu()
		{
			if (this._cms == null)
			{
				this._cms = new ContextMenuStrip();
				this._cms = new ContextMenuStrip(new Container());
				this._cms.RenderMode = ToolStripRenderMode.Professional;
				this._cms.Renderer = new CustomToolStripRenderer(new ProfessionalColorTable());
				this._cms.Font = SystemFonts.CaptionFont;
			}
		}

		/// <summary>
		/// Returns a copy of the input context, so changes to the list do not touch the state
		/// service.
		/// </summary>
		private List<DurableId> GetInput()
		{
			List<DurableId> list = new List<DurableId>();
			list.AddRange(this._stateService.InputContext);
			// On an empty click, SetSelections clears the context, and this fallback yields
			// [network id] so network-level commands are still offered.
			if (!list.Any<DurableId>() && this._networkDurableId != null && this._networkDurableId != DurableId.Empty)
			{
				list.Add(this._networkDurableId);
			}
			return list;
		}

		private void Show(IMouseButtonEventInfo info, List<DurableId> choices)
		{
			// Clearing first keeps the previous menu's items from piling up.
			this._cms.Items.Clear();
			ICollection commands = this._presentationService.GetCommands(choices.ToArray<DurableId>(), PresentationCommandSpecification.Default);
			foreach (object item in commands)
			{
				this.ConvertItems(item, this._cms.Items, this._cms);
			}
			// Screen coordinates are truncated to whole pixels, e.g. 120.8 becomes 120.
			this._cms.Show(this._control, (int)info.ScreenPosition.X, (int)info.ScreenPosition.Y);
		}

		private void SetSelections(IMouseEventInfo info)
		{
			// Either Shift key makes a new pick extend the current selection instead of replacing
			// it.
			bool isKeyDown = this._keyboard.IsKeyDown(Key.LeftShift) || this._keyboard.IsKeyDown(Key.RightShift);
			// Only the first picked item counts; no pick gives default(Id), which GetItem maps to
			// Empty.
			DurableId item = this.GetItem((from x in info.PickedItems
			select x.ItemId).FirstOrDefault<Id>());
			if (item == null || item == DurableId.Empty)
			{
				this._stateService.SetInputContext(Enumerable.Empty<DurableId>(), this);
			}
			else
			{
				List<DurableId> list = new List<DurableId>();
				bool isClusterChecked = this._settingsModel.IsClusterChecked;
				List<DurableId> source;
				if (isClusterChecked)
				{
					// With clustering on, the clicked equipment expands to every member of its
					// clusters, plus their link connections, with duplicates removed.
					IEnumerable<Equipment> allMembers = this._clusterEngine.GetClusters(new[] { item }.Select(FacadeAccessor.Resolve<Equipment>), new EquipmentConnectionProvider()).SelectMany((IGeographicCluster<Equipment> x) => x.GetAllMembers<Equipment>());
					List<Equipment> members = allMembers.ToList<Equipment>();
					IEnumerable<Connection> enumerable = from x in members
					from c in x.GetConnections()
					where c.IsLink
					select c;
					list.AddRange(members.Select((Equipment x) => x.DurableId).Concat(from c in enumerable
					select c.DurableId).Distinct<DurableId>());
				}
				else
				{
					list.Add(item);
				}
				source = list;
				// The context is replaced only if some new id is not yet selected. With {A,B}
				// selected, right-clicking A keeps {A,B}. Right-clicking C gives {C}, or {C,A,B}
				// with Shift.
				if (source.Any((DurableId e) => !this._stateService.InputContext.Contains(e)))
				{
					if (isKeyDown)
					{
						list.AddRange(this._stateService.InputContext);
					}
					this._stateService.SetInputContext(list.Distinct<DurableId>(), this);
				}
			}
		}

		/// <summary>
		/// Maps a visual id to its model id, returning DurableId.Empty when the dictionary has no
		/// entry.
		/// </summary>
		private DurableId GetItem(Id m)
		{
			DurableId result;
			bool notFound = !this._visualDictionary.TryGetDurableId(m, out result);
			DurableId result2;
			if (notFound)
			{
				result2 = DurableId.Empty;
			}
			else
			{
				result2 = result;
			}
			return result2;
		}

		private readonly Control _control;

		private readonly IInputElement _inputElement;

		private readonly IKeyboardWrapper _keyboard;

		private readonly IObserver<IMouseDragEventTranslator> DragObserver;

		private readonly IObserver<IMouseButtonEventInfo> Observer;

		private readonly DurableId _networkDurableId;

		private readonly IPresentationService _presentationService;

		private readonly IResourceService _resourceService;

		private readonly IStateService _stateService;

		private readonly IVisualDictionary _visualDictionary;

		private readonly ISettingsModel _settingsModel;

		private readonly IGeographicClusterEngine<Equipment> _clusterEngine;

		private ContextMenuStrip _cms;

		private bool _useless;

		/// <summary>
		/// Names of menu items left out of the context menu; they are matched against
		/// MenuItem.Name.
		/// </summary>
		private readonly string[] Omitted = new string[]
		{
			Strings.mnuEDetails,
			Strings.mnuETags
		};

		/// <summary>
		/// Has no drag behavior of its own: it only toggles the owner's _dragging flag, set by Move
		/// and cleared by Commit.
		/// </summary>
		private sealed class ContextMenuDrag : IMouseDragInteraction, IInteraction, IDisposable
		{
			public ContextMenuDrag(ContextMenuBehavior behavior)
			{
				this._behavior = behavior;
			}

			public void Commit(IMouseButtonEventInfo info)
			{
				this._behavior._dragging = false;
			}

			public void Dispose()
			{
			}

			public void Move(IMouseEventInfo info)
			{
				this._behavior._dragging = true;
			}

			public void Start(IMouseButtonEventInfo info)
			{
			}

			private readonly ContextMenuBehavior _behavior;
		}
	}
}
