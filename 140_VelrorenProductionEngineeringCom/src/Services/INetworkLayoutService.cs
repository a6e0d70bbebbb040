using System;
using System.Collections.Generic;
using System.Windows;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>Which of an item's stored locations is read.</summary>
    public enum PositionType
    {
        Sketch,
        Schematic,
        TopLeft,
        First,
        CurrentPosition,
        Cluster,
        CenterOnGlobe,
        Destination,
    }

    /// <summary>
    /// The schematic layout of a network: where its nodes, links and result annotations are drawn,
    /// and the region of it that the diagram last showed.
    /// </summary>
    public partial interface INetworkLayoutService : IPositionService, IDisposable
    {
        /// <summary>The rectangle that the network's schematic layout covers.</summary>
        LayoutExtent GetExtent();

        event EventHandler<LayoutChangedEventArgs> LayoutChanged;

        Point GetNodeLocation(DurableId itemId, PositionType positionType = PositionType.Sketch, bool usingInputValue = true);

        void SetNodeLocation(ModelItem item, Point point, bool force = false, bool overrideGis = false);

        bool HasLocation(DurableId item);

        void GetLinkLocation(ModelItem item, out Point point1, out Point point2, bool autoAdjust = true);

        void SetLinkLocation(ModelItem item, Point point1, Point point2, bool isNew = false);

        AnnotationLocation GetAnnotationLocation(DurableId itemId);

        AnnotationLocation SetAnnotationLocation(DurableId itemId, double xOffset, double yOffset, bool isCollapsed);

        /// <summary>True when the network's schematic locations must be worked out again from its geographic ones.</summary>
        bool RequireRelocate(Network network);

        void SetVisibleRegion(double viewScale, Point topLeft, Point bottomRight);

        void GetVisibleRegion(out double viewScale, out Point topLeft, out Point bottomRight);
    }

    /// <summary>Hands out the layout service of each network view, one per network.</summary>
    public interface IPositionServiceFactory
    {
        INetworkLayoutService CreateNetworkLayoutService(NetworkView layout);

        /// <summary>Starts the network's layout afresh, dropping its equipment location services.</summary>
        void Create(Network network);
    }

    /// <summary>The items whose layout changed.</summary>
    public class LayoutChangedEventArgs : EventArgs
    {
        public LayoutChangedEventArgs(IEnumerable<DurableId> changedItems)
        {
            ChangedItems = changedItems;
        }

        public IEnumerable<DurableId> ChangedItems { get; }
    }

    /// <summary>A rectangle of a layout, from its minimum to its maximum corner.</summary>
    public class LayoutExtent
    {
        public LayoutExtent(double minx, double miny, double maxx, double maxy)
        {
            Minx = minx;
            Miny = miny;
            Maxx = maxx;
            Maxy = maxy;
        }

        public double Minx { get; private set; }

        public double Miny { get; private set; }

        public double Maxx { get; private set; }

        public double Maxy { get; private set; }

        public Point TopLeft
        {
            get => new Point(Minx, Miny);
            set { Minx = value.X; Miny = value.Y; }
        }

        public Point BottomRight
        {
            get => new Point(Maxx, Maxy);
            set { Maxx = value.X; Maxy = value.Y; }
        }

        /// <summary>The empty extent a layout's extent grows from: every item's point widens it.</summary>
        public static LayoutExtent Unknown { get; } = new LayoutExtent(double.PositiveInfinity, double.PositiveInfinity, double.NegativeInfinity, double.NegativeInfinity);

        /// <summary>True when both points lie within the extent or on its border.</summary>
        public bool Contains(double x, double y, double x1, double y1) =>
            x >= Minx && x <= Maxx && y >= Miny && y <= Maxy && x1 >= Minx && x1 <= Maxx && y1 >= Miny && y1 <= Maxy;

        public double Width() => Math.Abs(Maxx - Minx);

        public double Height() => Math.Abs(Maxy - Miny);
    }

    public class LayoutChangedSubscription : StandardEventSubscription<INetworkLayoutService, LayoutChangedEventArgs>
    {
        public LayoutChangedSubscription(INetworkLayoutService eventPublisher, EventHandler<LayoutChangedEventArgs> del, bool useWeakDelegate = false)
            : base(eventPublisher, del, (x, y) => x.LayoutChanged += y, (x, y) => x.LayoutChanged -= y, useWeakDelegate)
        {
        }
    }
}
