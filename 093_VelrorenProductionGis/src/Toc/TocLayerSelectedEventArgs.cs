/*
 * Carries the details of a selected layer to event handlers: its name, its type and subtype, its
 * renderer type and subtype, and the layer and its layer set as untyped objects. Every value is
 * set through a public setter after the object is constructed.
 */
using System;
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.Toc
{
    public class TocLayerSelectedEventArgs : EventArgs
    {
        /// <summary>
        /// Name reads "None" and both renderer fields read OTHER until they are set, so an unfilled
        /// event shows these values instead of null.
        /// </summary>
        private string _name = "None";
        private LayerType _layerType;
        private LayerSubType _layerSubType;
        private LayerRendererType _rendererType = LayerRendererType.OTHER;
        private LayerRendererSubType _rendererSubType = LayerRendererSubType.OTHER;
        /// <summary>
        /// Both are typed as object, so handlers must cast them and must cope with null when they
        /// were never set.
        /// </summary>
        private object _layer;
        private object _layerSet;

        public TocLayerSelectedEventArgs()
        {}

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public LayerType Type
        {
            get { return _layerType; }
            set { _layerType = value; }
        }

        public LayerSubType SubType
        {
            get { return _layerSubType; }
            set { _layerSubType = value; }
        }

        public object Layer
        {
            get { return _layer; }
            set { _layer = value; }
        }

        public object LayerSet
        {
            get { return _layerSet; }
            set { _layerSet = value; }
        }

        public LayerRendererType RendererType
        {
            get { return _rendererType; }
            set { _rendererType = value; }
        }

        public LayerRendererSubType RendererSubType
        {
            get { return _rendererSubType; }
            set { _rendererSubType = value; }
        }
    }
}
