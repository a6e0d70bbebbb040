using System;
using System.Collections.Generic;

namespace ALDEREL.Olga.PipeDiscretization
{
    public class vector<T>: List<T> where T:new()
    {
        public vector(): base()
        {}

        public vector(int size)
            : base(size)
        {
            // auto-grow the vector by adding default values to all indexes less than size,
            // replicating the behavior of vector(size_type, const value_type&)
            for (int i = 0; i < size; i++)
                this.Add(new T());
        }

        public vector(uint size)
            : this((int)size)
        {}

        /// <summary>
        /// Size constructor with initialization
        /// </summary>
        /// <remarks>Each item is created by cloning the args 'initial' value</remarks>
        public vector(int size, T initial)
            : base(size)
        {
            // Value types are copied by assignment; reference types must be ICloneable so that
            // each slot gets its own copy.
            bool isValueType = (initial as ValueType != null);

            for (int i = 0; i < size; i++)
            {
                T val = new T();

                if (isValueType == false)
                {
                    ICloneable cloneInitial = initial as ICloneable;

                    if (cloneInitial == null)
                        throw new InvalidCastException(string.Format("{0} requires T to implement ICloneable", val.GetType()));


                    val = (T)cloneInitial.Clone();
                }
                else
                    val = initial;    // Type is passed by value so we can simply assign

                this.Add(val);
            }
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public vector(vector<T> initialVector)
            : base(initialVector.Size())
        {
            foreach (T item in initialVector)
            {
                T val = new T();
                // Copies each item the same way, so reference items are cloned and value items are
                // copied.
                bool itemIsValueType = item is ValueType;

                if (itemIsValueType == false)
                {
                    ICloneable cloneInitial = item as ICloneable;

                    if (cloneInitial == null)
                        throw new InvalidCastException(string.Format("{0} requires that T implement ICloneable", val.GetType()));

                    val = (T)cloneInitial.Clone();
                }
                else
                    val = item;

                this.Add(val);
            }
        }


        /// <summary>
        /// Returns the "logical" size -- not the physical vector size
        /// </summary>
        public int Size()
        {
            return this.Count;
        }

        /// <summary>
        /// Returns true if the vector holds no items
        /// </summary>
        public bool empty()
        {
            return this.Count == 0;
        }

        /// <summary>
        /// Adds an item to the end of the embedded vector.
        /// Also increments the "logical" size
        /// </summary>
        public void push_back(T t)
        {
            this.Add(t);
        }

        /// <summary>
        /// Shrinking drops items from the end; growing appends new T() values.
        /// </summary>
        public void resize(int newSize)
        {
            if (Count > newSize)
            {
                RemoveRange(newSize, Count - newSize);
            }
            else if (Count < newSize)
            {
                // otherwise pad the internal vector with default values
                for (int i = Count; i < newSize; i++)
                    Add(new T());
            }
        }
    }
}
