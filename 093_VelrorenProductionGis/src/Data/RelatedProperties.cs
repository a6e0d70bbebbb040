/*
 * An observable list of string-keyed values that normally keeps one pair per key. Add skips a key
 * that already has a non-null value, and Set replaces the first pair with that key. Types maps
 * keys to value types and is kept separately from the list.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;

namespace Velroren.Production.Gis.Data
{
    [ComVisibleAttribute(false)]
    public class RelatedProperties : ObservableCollection<KeyValuePair<String,Object>>
    {
        public static String SHOWPOPUP = "ShowPopup";

        Dictionary<String, Type> _types = new Dictionary<string, Type>();


        public Dictionary<String, Type> Types
        {
            get { return _types; }
            protected set { _types = value; }
        }

        public void Add(String key, Object obj)
        {
            KeyValuePair<String, object> kvp = new KeyValuePair<string,object>(key,obj);
            // A key stored with a null value reads as missing through Get, so Add appends another
            // pair with that key.
            if(Get(key) == null)
            {
                Add(kvp);
            }
        }

        /// <summary>
        /// Only the ShowPopup key receives defaults: a Wheat background, with its Color type
        /// recorded in Types. Any other key yields an empty set.
        /// </summary>
        static public RelatedProperties GetDefault(String key)
        {
            RelatedProperties properties = new RelatedProperties();
            if (key == RelatedProperties.SHOWPOPUP)
            {
                properties.Add("Background", System.Drawing.Color.Wheat);
                properties.Types.Add("Background", typeof(System.Drawing.Color));
            }
            return properties;
        }

        public Object Get(String key)
        {
            Object ret = null;
            // When nothing matches, FirstOrDefault returns a default pair with a null key, and the
            // Key comparison tells a real hit from that default.
            var existing = this.FirstOrDefault(t => t.Key == key);
            if (existing.Key == key)
            {
                ret = existing.Value;
            }
            return ret;
        }

        public void Set(String key, Object obj)
        {
            // Remove and Add each raise their own collection change notification.
            var existing  = this.FirstOrDefault(t => t.Key == key);
            if (existing.Key == key)
            {
                Remove(existing);
            }
            Add(key, obj);
        }

    }
}
