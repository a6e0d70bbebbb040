/*
 * Base for objects that keep their property values in a per-instance dictionary keyed by member
 * name. Member descriptions for each type are looked up in a static cache, and PropertyChanged is
 * raised when a stored value is replaced by a different object. Each instance also gets a
 * construction sequence number from a static counter, which constructing an Analysis resets to
 * zero and constructing any other OfmType increments. The getters and setters either take a typed
 * OfmTypeProperty directly or resolve it from the calling member's name through the type's member
 * collection.
 */
using Velroren.Production.Common.Diagnostics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Velroren.Production.Ofm.Api.PlugIn
{
    public abstract class OfmType : IOfmTypeSource, IObjectSource<OfmTypeMemberCollection>, INotifyPropertyChanged
	{
	    /// <summary>
	    /// Shared across all OfmType subclasses; the constructor decides how it moves.
	    /// </summary>
	    static int _constructionSequencer;
        private readonly int _constructionSequence;

	    internal abstract OfmTypeMemberCollection CreateOfmType();
        internal static readonly Dictionary<Type, OfmTypeMemberCollection> OfmTypes = new Dictionary<Type, OfmTypeMemberCollection>();
        internal OfmType()
        {
            this.GetOfmType();
            // Example: constructing an Analysis sets the counter to 0, so its sequence is 0. The
            // next two non-Analysis objects get 1 and 2, until another Analysis resets the
            // counter.
            if (typeof(Analysis).IsAssignableFrom(GetType()))
            {
                _constructionSequencer = 0;
            }
            else
            {
                _constructionSequencer++;
            }
            _constructionSequence = _constructionSequencer;
        }
        public string GetName()
        {
            // Returns the name of the first public property that reflection lists for the runtime
            // type.
            return GetType().GetProperties()[0].Name;
        }

        internal int ConstructionSequence { get { return _constructionSequence; } }

        /// <summary>
        /// New instances start out selected.
        /// </summary>
        private bool _selected = true;        

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        readonly Dictionary<string, object> _propertyValues = new Dictionary<string, object>();

        OfmTypeMemberCollection IObjectSource<OfmTypeMemberCollection>.GetSourcedObject()
        {
            // The member collection is built once per runtime type through CreateOfmType. Later
            // calls reuse it from the static OfmTypes cache.
            OfmTypeMemberCollection ret;
            if (!OfmTypes.TryGetValue(GetType(), out ret))
            {
                ret = CreateOfmType();
                OfmTypes[GetType()] = ret;
            }
            return ret;
        }

        protected T GetPropertyValue<T>(OfmTypeProperty<T> property)
        {
            object ret;
            if (_propertyValues.TryGetValue(property.Name, out ret))
                return (T)ret;
            // A property that was never set reads as default(T), for example 0 for int or null for
            // string.
            return default(T);
        }

        /// <summary>
        /// Thanks to CallerMemberName, a property getter can call this with no argument, and the
        /// getter's own name is used as the key.
        /// </summary>
        protected T GetPropertyValue<T>([CallerMemberName] string propertyName = "")
        {
            if (string.IsNullOrEmpty(propertyName))
                return default(T);

            OfmTypeMember analysisProperty;
            if (!this.GetOfmType().Members.TryGetValue(propertyName, out analysisProperty))
                return default(T);

            if (analysisProperty == null)
                return default(T);

            // Continues only when the registered member's runtime type is OfmTypeProperty<T> or a
            // base of it; otherwise the result is default(T).
            if(!analysisProperty.GetType().IsAssignableFrom(typeof(OfmTypeProperty<T>)))
                return default(T);

            object ret;
            if (_propertyValues.TryGetValue(analysisProperty.Name, out ret))
                return (T)ret;
            return default(T);
        }

        protected void SetPropertyValue(OfmTypeProperty<string> analysisProperty, string value)
        {
            SetPropertyValue<string>(analysisProperty, value);
        }

        protected void SetPropertyValue<T>(OfmTypeProperty<T> analysisProperty, T value)
        {
            if (analysisProperty == null)
                return;
            object previous;

            var found = _propertyValues.TryGetValue(analysisProperty.Name, out previous);

            _propertyValues[analysisProperty.Name] = value;
            
            // The new value is stored before the comparison. The event is skipped only when the
            // key already existed and the old and new objects are the same reference, as when the
            // same string instance is set twice.
            if (found && previous == _propertyValues[analysisProperty.Name])
                return;

            OnPropertyChanged(analysisProperty);
        }
                

        protected void SetPropertyValue<T>(T value, [CallerMemberName] string propertyName = "")
        {
            if (string.IsNullOrEmpty(propertyName))
                return;

            OfmTypeMember analysisProperty;

            // A name that is not in the type's member collection stores nothing and raises no
            // event.
            if (!this.GetOfmType().Members.TryGetValue(propertyName, out analysisProperty) )
                return;

            var typedApp = analysisProperty as OfmTypeProperty<T>;
            // A member registered under this name with a different value type is ignored: nothing
            // is stored and no event is raised.
            if (typedApp == null)
                return;

            object previous;

            var found = _propertyValues.TryGetValue(typedApp.Name, out previous);

            _propertyValues[typedApp.Name] = value;

            if (found && previous == _propertyValues[typedApp.Name])
                return;

            OnPropertyChanged(typedApp);
        }

        protected void OnPropertyChanged<T>(OfmTypeProperty<T> property)
        {
            OnPropertyChanged(property.Name);
        }

        /// <summary>
        /// Internal flag with no notification; changing it does not raise PropertyChanged.
        /// </summary>
        internal bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }

    }


}
