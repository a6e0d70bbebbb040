/*
 * Defines the model-side connection visual, a 2D coordinate converter and an immutable fluid
 * marker value. Connection keeps all of its state behind typed Property keys, read and written
 * with GetValue and SetValue. Some keys are shared ones from Properties and some are private to
 * this class. Creating a Connection from a transaction context tags it as a connection. Reopening
 * one from a visual context and an Id checks that tag and throws if it is missing.
 * CoordinateConverter2D moves points between the model coordinate system and a target system in
 * both directions, and FluidMarker bundles a position, a color and a continuity flag.
 */
using Velroren.Production.Common.Visualization.Primitives;
using System;
using System.Collections.Immutable;
using System.Drawing;

namespace Velroren.Production.Common.Visualization.Model
{
    public sealed class Connection : Visual, IConnection
    {


        /// <summary>
        /// Tag key that marks an object as a connection; the creating constructor sets it and the
        /// Id-based constructor tests it.
        /// </summary>
        private static readonly Property<bool> IsConnection = new Property<bool>(true);
        internal static readonly Property<bool> IsValidProperty = new Property<bool>("IsValid", false);
        private static readonly Property<bool> AreElevationPointsValidProperty = new Property<bool>("IsElevationPointsValid", false);
        internal static readonly Property<bool> IsFlippedProperty = new Property<bool>("IsFlipped", false);
        private static readonly Property<Color> ColorProperty = new Property<Color>("Color", false);
        private static readonly Property<bool> IsDashedProperty = new Property<bool>("IsDashed", false);
        private static readonly Property<IImmutableList<IProfileSegment>> ProfileProperty = new Property<IImmutableList<IProfileSegment>>("Profile", false);
        private static readonly Property<Id> ProfileLegendProperty = new Property<Id>();
        internal static readonly Property<EndPointPosition> EndPointMarkerPositionProperty = new Property<EndPointPosition>();
        internal static readonly Property<FlowDirection> FlowDirectionProperty = new Property<FlowDirection>();
        private static readonly Property<IFluidMarker> FluidMarkerProperty = new Property<IFluidMarker>();

        public string Label { get { return GetValue(Properties.Label); } set { SetValue(Properties.Label, value); } }

        public IConnectionEndpoint Start { get { return GetValue(Properties.ConnectionStart); } set { SetValue(Properties.ConnectionStart, value); } }

        public IConnectionEndpoint End { get { return GetValue(Properties.ConnectionEnd); } set { SetValue(Properties.ConnectionEnd, value); } }

        public IImmutableList<Coordinates2D<ModelCT>> Points { get { return GetValue(Properties.PointCollection); } set { SetValue(Properties.PointCollection, value); } }

        public IImmutableList<Coordinates2D<ModelCT>> ElevationPoints { get { return GetValue(Properties.ElevationPointCollection); } set { SetValue(Properties.ElevationPointCollection, value); } }

        public IImmutableList<IProfileSegment> Profile { get { return GetValue(ProfileProperty); } set { SetValue(ProfileProperty, value); } }

        public Id ProfileLegend { get { return GetValue(ProfileLegendProperty); } set { SetValue(ProfileLegendProperty, value); } }

        public bool IsSelected { get { return GetValue(Properties.IsSelected); } set { SetValue(Properties.IsSelected, value); } }

        public bool IsCut { get { return GetValue(Properties.IsCut); } set { SetValue(Properties.IsCut, value); } }

        public bool IsValid { get { return GetValue(IsValidProperty); } set { SetValue(IsValidProperty, value); } }

        public bool AreElevationPointsValid { get { return GetValue(AreElevationPointsValidProperty); } set { SetValue(AreElevationPointsValidProperty, value); } }

        public bool IsFlipped { get { return GetValue(IsFlippedProperty); } set { SetValue(IsFlippedProperty, value); } }

        public Color Color { get { return GetValue(ColorProperty); } set { SetValue(ColorProperty, value); } }

        public bool IsDashed { get { return GetValue(IsDashedProperty); } set { SetValue(IsDashedProperty, value); } }

        public EndPointPosition EndPointMarkerPosition { get { return GetValue(EndPointMarkerPositionProperty); } set { SetValue(EndPointMarkerPositionProperty, value); } }

        public FlowDirection FlowDirection { get { return GetValue(FlowDirectionProperty); } set { SetValue(FlowDirectionProperty, value); } }

        public IFluidMarker FluidMarker { get { return GetValue(FluidMarkerProperty); } set { SetValue(FluidMarkerProperty, value); } }

        public Connection(ITransactionContext context)
            : base(context, Resolver)
        {
            // Without this tag, a later attempt to open the same Id through the Id-based
            // constructor would throw InvalidOperationException.
            SetValue(IsConnection, true);
            // Only newly created connections are set to true here; a connection reopened by Id
            // keeps whatever value is already stored.
            AreElevationPointsValid = true;
        }

        public Connection(IVisualContext context, Id id)
            : base(context, id)
        {
            // Any Id whose stored connection tag is not true is rejected, so a Connection never
            // wraps an object that was not created as one.
            if (!GetValue(IsConnection))
                throw new InvalidOperationException(string.Format("Id \"{0}\" does not correspond to an existing connection", id));
        }

        /// <summary>
        /// Pairs the tag key with a factory that calls the Id-based constructor. Static fields are
        /// initialized in textual order, so this must stay below IsConnection, or it would capture
        /// an uninitialized key.
        /// </summary>
        internal static readonly IResolver Resolver = new Resolver<Connection>(IsConnection, (x, y) => new Connection(x, y));
    }

    /// <summary>
    /// Converts 2D points between the model coordinate system and coordinate type T by delegating
    /// to ITranslation.TranslateTo; the two directions simply swap which system is the source and
    /// which is the destination.
    /// </summary>
    public class CoordinateConverter2D<T> : ICoordinateConverter2D<T>
        where T : CoordinatesType
    {
        private readonly ITranslation<CoordinateSystem> _modelCoordinateSystem;
        private readonly ITranslation<CoordinateSystem> _targetCoordinateSystem;

        public CoordinateConverter2D(ITranslation<CoordinateSystem> modelCs, ITranslation<CoordinateSystem> targetCs)
        {
            // Pairs that cannot be translated are rejected once, at construction, so the
            // conversion methods carry no check of their own; a null modelCs fails here with
            // NullReferenceException before the check runs.
            if(!modelCs.IsTranslatableTo(targetCs))
                throw new ArgumentException("Specified coordinate systems must be translatable between one another", "targetCs");

            _modelCoordinateSystem = modelCs;
            _targetCoordinateSystem = targetCs;
        }

        public Coordinates2D<T> ConvertFromModelToTarget(Coordinates2D<ModelCT> coords)
        {
 	        // Unwraps the raw coordinates, translates them from the model system to the target
 	        // system and rewraps them as Coordinates2D<T>. The distinct generic type keeps model
 	        // points and target points from being mixed at compile time.
 	        return new Coordinates2D<T>(_modelCoordinateSystem.TranslateTo(coords.GetCoordinates(), _targetCoordinateSystem));
        }

        public Coordinates2D<ModelCT> ConvertFromTargetToModel(Coordinates2D<T> coords)
        {
            // Mirror of the forward conversion: the target system is the source, and the result is
            // retagged as ModelCT.
            return new Coordinates2D<ModelCT>(_targetCoordinateSystem.TranslateTo(coords.GetCoordinates(), _modelCoordinateSystem));
        }
    }

    /// <summary>
    /// Immutable description of a marker on a connection: the setters are private and only the
    /// constructor assigns them, so changing a marker means assigning a new instance to
    /// Connection.FluidMarker.
    /// </summary>
    public class FluidMarker : IFluidMarker
    {
        public FluidMarker(EndPointPosition position, Color color, bool isContinuous)
        {
            Position = position;
            Color = color;
            IsContinuous = isContinuous;
        }

        public bool IsContinuous
        {
            get; private set;
        }
        
        public Color Color
        {
            get; private set;
        }
        
        public EndPointPosition Position
        {
            get; private set;
        }
    }
}
