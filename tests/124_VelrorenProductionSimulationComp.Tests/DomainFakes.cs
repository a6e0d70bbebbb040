using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Castle.DynamicProxy;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Simulation.Components.Tests
{
    // What the model's data source hands the domain objects, which can't start here (076's
    // metamodel is not built): implementations that hold the values a test gives them, a host that
    // makes the domain model's own facades over them, and the program's unit converter, here SI
    // but for pressures, which the engine takes in psia.
    internal sealed class DomainFakes : IInterceptor
    {
        private static readonly ProxyGenerator Generator = new ProxyGenerator();
        private readonly Dictionary<object, IDomainObject> _facades = new Dictionary<object, IDomainObject>();
        private readonly Dictionary<object, Dictionary<string, object>> _values = new Dictionary<object, Dictionary<string, object>>();
        private readonly Dictionary<Type, IDomainObject> _nullObjects = new Dictionary<Type, IDomainObject>();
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

        /// <summary>The domain object T over an implementation holding these values.</summary>
        public T Create<T>(params (string Name, object Value)[] values) where T : class, IDomainObject
        {
            return (T)Create(typeof(T), values.ToDictionary(v => v.Name, v => v.Value is IDomainObject facade ? Impl(facade) : v.Value));
        }

        /// <summary>Sets a value of the object's implementation, such as a link back to its owner.</summary>
        public void Set(IDomainObject item, string name, object value)
        {
            _values[Impl(item)][name] = value is IDomainObject facade ? Impl(facade) : value;
        }

        private IDomainObject Create(Type type, Dictionary<string, object> values)
        {
            var implType = type.Assembly.GetType(type.Namespace + ".IImpl" + type.Name, true);
            var impl = Generator.CreateInterfaceProxyWithoutTarget(implType, this);
            _values[impl] = values;
            var facade = (IDomainObject)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { _accessor, impl }, null);
            _facades[impl] = facade;
            return facade;
        }

        /// <summary>
        /// A link that is not set: the domain model's null object of that type, which has no data
        /// source.
        /// </summary>
        private IDomainObject NullObject(Type type)
        {
            if (type.IsAbstract) return null;
            if (!_nullObjects.TryGetValue(type, out var nullObject))
            {
                _nullObjects[type] = nullObject = Create(type, new Dictionary<string, object>());
                _values[Impl(nullObject)]["DataSource"] = null;
            }

            return nullObject;
        }

        private object Impl(IDomainObject facade) => _facades.First(f => ReferenceEquals(f.Value, facade)).Key;

        public void Intercept(IInvocation invocation)
        {
            var method = invocation.Method;
            var target = invocation.Proxy;
            if (method.DeclaringType == typeof(IModelUnitConverter))
            {
                var value = (double)invocation.Arguments[0];
                invocation.ReturnValue = method.Name == "PressureToEngine" ? value / 6894.757 : method.Name == "PressureToSI" ? value * 6894.757 : value;
            }
            else if (method.Name == "get_Host" || method.Name == "get_Admin")
            {
                invocation.ReturnValue = _accessor;
            }
            else if (method.Name == "IsGood")
            {
                invocation.ReturnValue = true;
            }
            else if (method.Name == "ToFacade")
            {
                invocation.ReturnValue = invocation.Arguments[0] == null ? NullObject(method.GetGenericArguments()[0]) : _facades[invocation.Arguments[0]];
            }
            else if (method.Name == "get_DataSource")
            {
                invocation.ReturnValue = _values.TryGetValue(target, out var own) && own.ContainsKey("DataSource") ? null : _dataSource;
            }
            else if (_values.TryGetValue(target, out var values) && method.Name.StartsWith("get_") && values.TryGetValue(method.Name.Substring(4), out var value))
            {
                invocation.ReturnValue = value;
            }
            else if (_values.TryGetValue(target, out values) && method.Name.StartsWith("set_"))
            {
                values[method.Name.Substring(4)] = invocation.Arguments[0];
            }
            else if (method.Name == "Equals" && invocation.Arguments.Length == 1)
            {
                invocation.ReturnValue = ReferenceEquals(target, invocation.Arguments[0]);
            }
            else
            {
                invocation.ReturnValue = Default(method.ReturnType);
            }
        }

        /// <summary>
        /// What an implementation holds where a test gives nothing: no number (NaN), no link (the
        /// null object), empty collections.
        /// </summary>
        private object Default(Type type)
        {
            if (type == typeof(void) || typeof(IDomainObjectImpl).IsAssignableFrom(type)) return null;
            if (type == typeof(double)) return double.NaN;
            if (type == typeof(string)) return string.Empty;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerator<>))
                return typeof(IEnumerable<>).MakeGenericType(type.GetGenericArguments()).GetMethod("GetEnumerator").Invoke(Array.CreateInstance(type.GetGenericArguments()[0], 0), null);
            if (type.IsInterface && typeof(System.Collections.IEnumerable).IsAssignableFrom(type)) return Generator.CreateInterfaceProxyWithoutTarget(type, this);
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }
    }
}
