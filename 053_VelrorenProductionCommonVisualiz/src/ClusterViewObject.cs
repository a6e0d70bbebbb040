/*
 * Builds the Open Inventor subtree for a multi-member cluster: a z translation, a hidden
 * selection-offset translation, the view object's screen scaling, a hidden highlight outline, a
 * material, the circle shape and a centred member-count label. The count is baked into a text node
 * at build time, which is why a changed member count demands a rebuild instead of an in-place
 * update. Both switches are wrapped in IsSelectedToggle, and the finished separator is tagged and
 * registered for picking.
 */
namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    using System;
    using OIV.Inventor;
    using OIV.Inventor.Actions;
    using OIV.Inventor.Nodes;
    using Automation;
    using Model;
    internal class ClusterViewObject : NodeViewObjectBase
    {
        /// <summary>
        /// Captured at construction and compared by RequiresRebuild.
        /// </summary>
        private readonly int _memberCount;
        public ClusterViewObject(IClusterUpdated updEvt, IImmutableValueRange zRange) : base(updEvt, zRange)
        {
            _memberCount = updEvt.MemberCount;
        }
        public override bool RequiresRebuild(IClusterUpdated ev)
        {
            // Equal counts let the renderer update the existing object in place.
            return ev.MemberCount != _memberCount;
        }

        protected override void Build(IViewObject viewObject, double selectionOffset)
        {
            // These casts expect the view object to expose these Inventor node types; any other
            // type throws InvalidCastException.
            var rootGroup = (SoSeparator) viewObject.GetSoSeparator();
            var screenScaling = (SoScale)viewObject.DynamicScreenScalar;
            var circle = (SoSeparator)viewObject.ClusterCircle;
            var highlightProperty = CreateHighlightSwitch(circle);
            var selectionOffsetSwitch = CreateOffsetSwitch(selectionOffset);
            IsSelectedToggle = new ToggledProperty(highlightProperty, selectionOffsetSwitch);

            var position = new SoTranslation();
            // Kept in ZValue and applied as the z of the first translation, which lifts every node
            // added after it in the separator.
            ZValue = ZValueRange.GetValue(1, 0);
            position.translation.Value = new SbVec3f(0,0,(float)ZValue);

            // The label is capped at 99: a cluster of 150 members shows "99", and one of 12 shows
            // "12".
            var entityCount = System.Math.Min(99, _memberCount);
            var textGroup = new SoSeparator();
            var textTrans = new SoTranslation();
            // The text is shifted 5 units down, set in a size-15 polygon font and coloured black.
            textTrans.translation.SetValue(0, -5, 0);
            var textFont = new SoFont();
            textFont.size.Value = 15;
            textFont.renderStyle.Value = SoFont.RenderStyles.POLYGON;
            var text = new SoText3();
            text.justification.Value = SoText3.Justifications.CENTER;
            text.stringField.SetValue(entityCount.ToString());
            var baseColor = new SoBaseColor();
            baseColor.rgb.SetValue(0,0,0);
            var material = new SoMaterial();
            textGroup.AddChild(textTrans);
            textGroup.AddChild(textFont);
            textGroup.AddChild(baseColor);
            textGroup.AddChild(text);
            // Order matters, because Inventor applies translations, scale and material to the
            // nodes that follow in a separator. The circle and text therefore inherit the z lift,
            // the optional selection offset and the screen scaling.
            rootGroup.AddChild(position);
            rootGroup.AddChild(selectionOffsetSwitch);
            rootGroup.AddChild(screenScaling);
            rootGroup.AddChild(highlightProperty);
            rootGroup.AddChild(material);
            rootGroup.AddChild(circle);
            rootGroup.AddChild(textGroup);
            UserDataUtility.SetUserData(rootGroup, "ClusterViewObject", string.Empty, string.Empty);
            // The pick is keyed by this root separator, the same node the renderer's
            // FindObjects(IViewObject) looks up.
            RegisterPickHandle(rootGroup, CreatePick());
            viewObject.Translation = position;
            viewObject.Material = material;
        }
        private SoSwitch CreateOffsetSwitch(double selectionOffset)
        {
            var offset = new SoTranslation();
            // Offsets along z only. The switch starts at SO_SWITCH_NONE, so nothing moves until it
            // selects its child.
            offset.translation.Value = new SbVec3f(0,0,(float)selectionOffset);
            var sw = new SoSwitch();
            sw.AddChild(offset);
            sw.whichChild.Value = (int)SoSwitch.SO_SWITCH_NONE;
            return sw;
        }
        private SoSwitch CreateHighlightSwitch(SoSeparator circle)
        {
            var sep = new SoSeparator();
            var baseColor = new SoBaseColor();
            baseColor.rgb.SetValue(1,0.76f,0);
            var drawStyle = new SoDrawStyle();
            drawStyle.lineWidth.Value = 4;
            var clusterTransform = new SoTransform();
            clusterTransform.scaleFactor.SetValue(1.15f, 1.15f, 1);

            // Finds the first node of exactly type SoLineSet in the circle, excluding derived
            // types. The circle must contain one; otherwise GetPath returns null and GetTail
            // fails.
            var lineSetSearch = new SoSearchAction();
            lineSetSearch.SetType(typeof(SoLineSet), false);
            lineSetSearch.SetInterest(SoSearchAction.Interests.FIRST);
            lineSetSearch.Apply(circle);
            var lineSet = lineSetSearch.GetPath().GetTail();
            // The found line set becomes a second child here, so the highlight redraws the
            // circle's own outline scaled 1.15 in x and y, with line width 4, in this colour.
            sep.AddChild(clusterTransform);
            sep.AddChild(drawStyle);
            sep.AddChild(baseColor);
            sep.AddChild(lineSet);
            var pSwitch = new SoSwitch();
            pSwitch.AddChild(sep);
            // Hidden by default and tagged as the highlight property.
            pSwitch.whichChild.Value = (int)SoSwitch.SO_SWITCH_NONE;
            UserDataUtility.SetUserData(pSwitch, "HighlightProperty", string.Empty, string.Empty);
            return pSwitch;
        }
    }
}
