using System;

namespace Velroren.Production.Common.Visualization.Primitives
{
    /// <summary>
    /// Makes a new T on each call.
    /// </summary>
    public interface IFactory<out T>
    {
        T CreateInstance();
    }

    /// <summary>
    /// Makes a new TResult from an argument on each call.
    /// </summary>
    public interface IFactory<in TArgument, out TResult>
    {
        TResult CreateInstance(TArgument argument);
    }

    public sealed class Factory<T> : IFactory<T>
    {
        private readonly Func<T> _create;

        public Factory(Func<T> create)
        {
            _create = create;
        }

        public T CreateInstance()
        {
            return _create();
        }
    }

    public sealed class Factory<TArgument, TResult> : IFactory<TArgument, TResult>
    {
        private readonly Func<TArgument, TResult> _create;

        public Factory(Func<TArgument, TResult> create)
        {
            _create = create;
        }

        public TResult CreateInstance(TArgument argument)
        {
            return _create(argument);
        }
    }
}
