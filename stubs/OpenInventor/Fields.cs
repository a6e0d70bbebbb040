// Stand-in for Open Inventor .NET (OIV.Inventor), which can't be had here: the scene-graph
// field types, holding values only. Nothing is rendered.
using System.Collections.Generic;
using OIV.Inventor;

namespace OIV.Inventor.Fields
{
    /// <summary>A single-valued field.</summary>
    public class SoSField<T>
    {
        public T Value { get; set; }

        public void SetValue(T value)
        {
            Value = value;
        }

        public T GetValue()
        {
            return Value;
        }
    }

    /// <summary>A multiple-valued field.</summary>
    public class SoMField<T>
    {
        private readonly List<T> _values = new List<T>();

        public T this[int index]
        {
            get { return _values[index]; }
            set { Set1Value(index, value); }
        }

        public int Count
        {
            get { return _values.Count; }
        }

        public void SetValue(T value)
        {
            _values.Clear();
            _values.Add(value);
        }

        public void Set1Value(int index, T value)
        {
            while (_values.Count <= index)
                _values.Add(default(T));
            _values[index] = value;
        }

        public void SetValues(int start, T[] values)
        {
            for (var i = 0; i < values.Length; i++)
                Set1Value(start + i, values[i]);
        }

        public void SetValuesBuffer(T[] values)
        {
            _values.Clear();
            _values.AddRange(values);
        }

        /// <summary>The values as text, one a line.</summary>
        public void Get(out string value)
        {
            value = string.Join("\n", _values);
        }
    }

    public class SoSFVec3f : SoSField<SbVec3f>
    {
        public void SetValue(float x, float y, float z)
        {
            Value = new SbVec3f(x, y, z);
        }
    }

    public class SoSFColor : SoSField<SbColor>
    {
        public void SetValue(float r, float g, float b)
        {
            Value = new SbColor(r, g, b);
        }
    }

    public class SoMFVec2f : SoMField<SbVec2f>
    {
        public void Set1Value(int index, float x, float y)
        {
            Set1Value(index, new SbVec2f(x, y));
        }
    }

    public class SoMFVec3f : SoMField<SbVec3f>
    {
        public void SetValue(float x, float y, float z)
        {
            SetValue(new SbVec3f(x, y, z));
        }

        public void Set1Value(int index, float x, float y, float z)
        {
            Set1Value(index, new SbVec3f(x, y, z));
        }
    }

    public class SoMFColor : SoMField<SbColor>
    {
        public void SetValue(float r, float g, float b)
        {
            SetValue(new SbColor(r, g, b));
        }

        public void SetValue(SbVec3f rgb)
        {
            SetValue(new SbColor(rgb.X, rgb.Y, rgb.Z));
        }
    }

    /// <summary>An image field: size, components per pixel and pixel bytes.</summary>
    public class SoSFImage
    {
        public SbVec2i32 Size { get; private set; }
        public int Components { get; private set; }
        public byte[] Pixels { get; private set; }

        public void SetValue(SbVec2i32 size, int components, byte[] pixels)
        {
            Size = size;
            Components = components;
            Pixels = pixels;
        }
    }
}
