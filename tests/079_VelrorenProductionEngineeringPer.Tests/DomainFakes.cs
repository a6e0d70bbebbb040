using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using Castle.DynamicProxy;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.PerforationAnalysis.Tests
{
    // What the model's data source hands the domain objects, which can't start here (076's
    // metamodel is not built): implementations that hold the values a test gives them (lists of
    // domain objects become their collections), a host that makes the domain model's own facades
    // over them, and a unit converter to the engine's field units (ft, in, lbm, psia).
    internal sealed class DomainFakes : IInterceptor
    {
        public const double Foot = 0.3048, Inch = 0.0254, Pound = 0.45359237, Psi = 6894.757;

        private static readonly ProxyGenerator Generator = new ProxyGenerator();
        private readonly Dictionary<object, IDomainObject> _facades = new Dictionary<object, IDomainObject>();
        private readonly Dictionary<object, Dictionary<string, object>> _values = new Dictionary<object, Dictionary<string, object>>();
        private readonly IFacadeAccessor _accessor;
        private readonly object _dataSource;

        public DomainFakes()
        {
            _accessor = (IFacadeAccessor)Generator.CreateInterfaceProxyWithoutTarget(typeof(IFacadeAccessor),
                new[] { typeof(IDomainObjectHost), typeof(IDomainObjectAdmin) }, this);
            _dataSource = Generator.CreateInterfaceProxyWithoutTarget(typeof(INuDataSource), this);
            var unitConverter = (IModelUnitConverter)Generator.CreateInterfaceProxyWithoutTarget(typeof(IModelUnitConverter), this);
            ModelUnitConverterFactory.SetupUnitConverter(unitConverter);
            ModelUnitConverterFactory.SetupUnitConverterDictionary(unitConverter);
        }

        /// <summary>The objects the model checked, in order, before it wrote to them.</summary>
        public List<IDomainObject> WriteChecks { get; } = new List<IDomainObject>();

        /// <summary>The domain object T over an implementation holding these values.</summary>
        public T Create<T>(params (string Name, object Value)[] values) where T : class, IDomainObject
        {
            var type = typeof(T);
            var implType = type.Assembly.GetType(type.Namespace + ".IImpl" + type.Name, true);
            var impl = Generator.CreateInterfaceProxyWithoutTarget(implType, this);
            _values[impl] = values.ToDictionary(v => v.Name, v => Impl(v.Value));
            var facade = (IDomainObject)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { _accessor, impl }, null);
            _facades[impl] = facade;
            return (T)facade;
        }

        private object Impl(object value)
        {
            if (value is IDomainObject facade) return _facades.First(f => ReferenceEquals(f.Value, facade)).Key;
            if (!(value is IList list) || !list.Cast<object>().All(x => x is IDomainObject)) return value;
            var impls = list.Cast<object>().Select(Impl).ToList();
            var itemType = list.GetType().GetGenericArguments()[0];
            var implType = itemType.Assembly.GetType(itemType.Namespace + ".IImpl" + itemType.Name, true);
            var collection = (IList)Activator.CreateInstance(typeof(Collection<>).MakeGenericType(implType));
            foreach (var impl in impls) collection.Add(impl);
            return collection;
        }

        public void Intercept(IInvocation invocation)
        {
            var method = invocation.Method;
            var target = invocation.Proxy;
            if (method.DeclaringType == typeof(IModelUnitConverter))
            {
                invocation.ReturnValue = (double)invocation.Arguments[0] * ToEngineFactor(method.Name);
            }
            else if (method.Name == "get_Host" || method.Name == "get_Admin")
            {
                invocation.ReturnValue = _accessor;
            }
            else if (method.Name == "HasFacade")
            {
                WriteChecks.Add((IDomainObject)invocation.Arguments[0]);
                invocation.ReturnValue = _facades.ContainsValue((IDomainObject)invocation.Arguments[0]);
            }
            else if (method.Name == "ToFacade")
            {
                invocation.ReturnValue = invocation.Arguments[0] == null ? null : _facades[invocation.Arguments[0]];
            }
            else if (method.Name == "get_DataSource")
            {
                invocation.ReturnValue = _dataSource;
            }
            else if (_values.TryGetValue(target, out var values) && method.Name.StartsWith("get_") && values.TryGetValue(method.Name.Substring(4), out var value))
            {
                invocation.ReturnValue = value;
            }
            else if (method.Name == "Equals" && invocation.Arguments.Length == 1)
            {
                invocation.ReturnValue = ReferenceEquals(target, invocation.Arguments[0]);
            }
            else
            {
                var type = method.ReturnType;
                invocation.ReturnValue = type == typeof(void) ? null : type == typeof(double) ? double.NaN : type.IsValueType ? Activator.CreateInstance(type) : null;
            }
        }

        private static double ToEngineFactor(string name)
        {
            var toEngine = name.EndsWith("ToEngine");
            double si = name.StartsWith("Length") ? Foot : name.StartsWith("InsideDiameter") ? Inch : name.StartsWith("Mass") ? Pound : name.StartsWith("Pressure") ? Psi : 1.0;
            return toEngine ? 1 / si : si;
        }

        /// <summary>A domain object collection of implementations.</summary>
        private class Collection<T> : List<T>, IDomainObjectCollection<T> where T : INuIdentifiable
        {
            public event NotifyCollectionChangedEventHandler CollectionChanged { add { } remove { } }
        }
    }
}
