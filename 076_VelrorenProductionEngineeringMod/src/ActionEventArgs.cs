/*
 * Immutable event payload that carries a key, a data value and a source, each of a generic type
 * the caller chooses. All three are set once in the constructor and exposed only through read-only
 * properties.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;

    public class ActionEventArgs<K, T, S> : EventArgs
    {
        private T _data;
        private K _key;
        private S _source;

        public ActionEventArgs(K key, T data, S source)
        {
            _data = data;
            _key = key;
            _source = source;
        }

        public T Data
        {
            get
            {
                return _data;
            }
        }

        public K Key
        {
            get
            {
                return _key;
            }
        }

        public S Source
        {
            get
            {
                return _source;
            }
        }
    }
}
