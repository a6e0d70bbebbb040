/*
 * Carries a renderer object with its renderer type and, depending on the constructor, either the
 * name of a changed property or a map subtype. Fields a constructor does not set keep their
 * defaults: PropertyName starts as UNKNOWNPROPERTYNAME and MapSubType as the enum's default value.
 * Every value stays settable afterwards through its property.
 */
using System;
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.Renderer
{
    /// <summary>
    /// renderer event args used by the layer factory for managing layers and settings
    /// </summary>
    public class RendererEventArgs : EventArgs
    {
        /// <summary>
        /// Marks an unspecified property name. Because it is static and writable, changing it
        /// alters the starting PropertyName of every args object built afterwards.
        /// </summary>
        public static String UNKNOWNPROPERTYNAME = "Unknown";

        public RendererEventArgs() { }
        public RendererEventArgs(Object renderer, RendererType rendererType)
        {
            _renderer = renderer;
            _rendererType = rendererType;
        }
        public RendererEventArgs(Object renderer, RendererType rendererType, String propertyName)
        {
            _renderer = renderer;
            _rendererType = rendererType;
            _propertyName = propertyName;
        }

        public RendererEventArgs(Object renderer, RendererType rendererType, MapSubType mapSubtype)
        {
            _mapSubType = mapSubtype;
            _renderer = renderer;
            _rendererType = rendererType;
        }

        private Object _renderer;
        private RendererType _rendererType;
        private MapSubType _mapSubType;
        private String _propertyName = UNKNOWNPROPERTYNAME;

        public Object Renderer
        {
            get { return _renderer; }
            set { _renderer = value; }
        }
        public RendererType RendererType
        {
            get { return _rendererType; }
            set { _rendererType = value; }
        }

        public MapSubType MapSubType
        {
            get { return _mapSubType; }
            set { _mapSubType = value; }
        }

        public String PropertyName
        {
            get { return _propertyName; }
            set { _propertyName = value; }
        }
    }

}
