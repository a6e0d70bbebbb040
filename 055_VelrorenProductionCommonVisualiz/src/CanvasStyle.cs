/*
 * Holds a canvas's visual settings in one dictionary keyed by an enum, filled with defaults when
 * constructed. SetStyle stores a value of any type, and GetStyle reads it back typed, so readers
 * must ask for the same type that was stored. Equality and hashing both work from the stored
 * key/value pairs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Velroren.Production.Common.Visualization.Model
{
    public class CanvasStyle : IEquatable<CanvasStyle>
    {
        public enum StyleKey
        {
            Id,
            BackgroundColor,
            AnnotationBackgroundColor,
            AnnotationFontName,
            AnnotationFontSize,
            LabelColor,
            LabelFontName,
            LabelFontSize,
            CommentBorderColor,
            ArcGisTileServerInfoQuerierUrl,
            FloorColor,
            LodPriorityRange,
            LodPriorityThreshold
        }
        /// <summary>
        /// Values are dynamic so that one map can hold colors, strings and numbers side by side.
        /// </summary>
        private readonly Dictionary<StyleKey, dynamic> _styles = new Dictionary<StyleKey, dynamic>();

        /// <summary>
        /// Nine keys get defaults here; the tile-server URL, floor color and LOD keys stay absent
        /// until SetStyle adds them.
        /// </summary>
        public CanvasStyle()
        {
            _styles[StyleKey.Id] = "Default";
            _styles[StyleKey.BackgroundColor] = Color.DarkGray;
            _styles[StyleKey.LabelColor] = Color.White;
            _styles[StyleKey.AnnotationBackgroundColor] = Color.White;
            _styles[StyleKey.CommentBorderColor] = Color.White;
            _styles[StyleKey.AnnotationFontName] = "Courier New";
            _styles[StyleKey.AnnotationFontSize] = 11;
            _styles[StyleKey.LabelFontName] = "Arial : Bold";
            _styles[StyleKey.LabelFontSize] = 11;
            
        }

        /// <summary>
        /// For example, font size is stored as int 11, so GetStyle&lt;double&gt; fails the pattern
        /// match, is not null, and finds Int32 differs from Double, so it throws;
        /// GetStyle&lt;int&gt; returns 11.
        /// </summary>
        public T GetStyle<T>(StyleKey key)
        {
            if (_styles[key] is T result)
                return result;

            if (_styles.ContainsKey(key) && _styles[key] == null)
                return default(T);

            if (_styles.ContainsKey(key) && _styles[key].GetType() != typeof(T))
            {
                throw new InvalidOperationException(string.Format("Wrong type {0} is used?", typeof(T)));
            }

            return default(T);
        }

        /// <summary>
        /// Overwrites any earlier value, and its type too.
        /// </summary>
        public void SetStyle<T>(StyleKey key, T value)
        {
            _styles[key] = value;
        }

        public bool Equals(CanvasStyle other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            foreach (var kv1 in _styles)
            {
                dynamic value;
                if (!other._styles.TryGetValue(kv1.Key, out value)) return false;
                // The dynamic comparison picks the value's own equality operator at run time, such
                // as Color's or string's.
                if (_styles[kv1.Key] != value) return false;
            }

            return true;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((CanvasStyle)obj);
        }

        public override int GetHashCode()
        {
            if (_styles == null) return 0;
            unchecked
            {
                int hash = 0;
                foreach (var kv in _styles)
                {
                    object value = kv.Value;
                    // XOR does not depend on order, so the dictionary's enumeration order cannot
                    // change the hash.
                    hash ^= (kv.Key.GetHashCode() * 397) ^ (value != null ? value.GetHashCode() : 0);
                }
                return hash;
            }
        }
    }
}
