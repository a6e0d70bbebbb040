/*
 * Base for view objects that keep pick handles and can build a marker shape. Handles are held in
 * an immutable list that each registration replaces, so a sequence already returned by
 * GetPickHandles does not change with later registrations. UpdatePickHandles shifts each handle's
 * picked item z value by the selection offset when selection state changes, and subclasses supply
 * Remove.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using OIV.Inventor.Nodes;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    internal abstract class RendererViewObjectBase : IRendererViewObject
    {
        private IImmutableList<IPickHandle> _pickHandles;

        protected RendererViewObjectBase()
        {
            _pickHandles = ImmutableList<IPickHandle>.Empty;
        }

        public abstract void Remove();

        public IEnumerable<IPickHandle> GetPickHandles()
        {
            return _pickHandles;
        }

        protected void RegisterPickHandle(IPickHandle handle)
        {
            // Add returns a new list; assigning it back is what records the handle.
            _pickHandles = _pickHandles.Add(handle);
        }

        protected void RegisterPickHandle<T>(T pickedObject, IPickedItem item)
            where T : class
        {
            _pickHandles = _pickHandles.Add(
                new PickHandle<T>(pickedObject, item));
        }

        /// <summary>
        /// Builds a 5 by 10 rectangle centered on the origin at z = 0, filled and then outlined in
        /// black with width 1.
        /// </summary>
        protected SoSeparator CreateMarker()
        {
            SoSeparator markerSeparator = new SoSeparator();

            OIV.Inventor.Nodes.SoCoordinate3 markerCoords = new SoCoordinate3();
            markerCoords.point[0] = new OIV.Inventor.SbVec3f(-2.5f, -5f, 0); //Lower left
            markerCoords.point[1] = new OIV.Inventor.SbVec3f(2.5f, -5f, 0); //Lower right
            markerCoords.point[2] = new OIV.Inventor.SbVec3f(2.5f, 5f, 0); //Upper right
            markerCoords.point[3] = new OIV.Inventor.SbVec3f(-2.5f, 5f, 0);//Upper left        
            markerCoords.point[4] = markerCoords.point[0]; //Close the rectangle back at the lower left

            OIV.Inventor.Nodes.SoBaseColor whiteColor = new SoBaseColor();
            // Fill color for the marker face; the black color added after it applies only to the
            // outline.
            whiteColor.rgb.SetValue(1f, 0.6f, 0.2f);

            OIV.Inventor.Nodes.SoFaceSet markerFaceSet = new SoFaceSet();
            // The face set uses only the first four coordinates, while the line set uses all five.
            markerFaceSet.numVertices.SetValue(4);

            OIV.Inventor.Nodes.SoBaseColor blackColor = new SoBaseColor();
            blackColor.rgb.SetValue(0, 0, 0);

            OIV.Inventor.Nodes.SoDrawStyle lineDrawStyle = new SoDrawStyle();
            lineDrawStyle.lineWidth.Value = 1f;

            OIV.Inventor.Nodes.SoLineSet markerLineSet = new SoLineSet();
            markerLineSet.numVertices.SetValue(5);

            markerSeparator.AddChild(markerCoords);
            markerSeparator.AddChild(whiteColor);
            markerSeparator.AddChild(markerFaceSet);
            markerSeparator.AddChild(blackColor);
            markerSeparator.AddChild(lineDrawStyle);
            markerSeparator.AddChild(markerLineSet);

            return markerSeparator;
        }

        protected void UpdatePickHandles(bool isSelected, double selectionOffset)
        {
            var pickHandles = GetPickHandles();
            if (pickHandles == null)
            {
                return;
            }

            foreach (var handle in pickHandles)
            {
                var pickedItem = handle.GetPickedInfo();
                // Example with offset 10: a selected item at z 0 moves to 10, and a deselected
                // item at 15 moves back to 5; an item exactly at 10 is left unchanged in both
                // cases.
                if (isSelected && pickedItem.ZValue < selectionOffset)
                {
                    pickedItem.ZValue += selectionOffset;
                }
                if (!isSelected && pickedItem.ZValue > selectionOffset)
                {
                    pickedItem.ZValue -= selectionOffset;
                }
            }
        }
    }
}
