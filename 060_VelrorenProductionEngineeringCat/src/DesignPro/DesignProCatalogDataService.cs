/*
 * Serves read-only DesignPro catalog queries through Entity Framework. The constructor reads a
 * protected text once and passes its decoded form to the provider-specific data to build an entity
 * connection string. Each query method then opens a new DesignProEntities context with that string
 * and the decoded key, materialises the result and disposes the context. Requests for IImplESPPump
 * or IImplEspMotor are rerouted to Pump or Motor, with predicates retyped, and the results are
 * cast back with OfType. Save and Delete throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Security;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using CoreResourceStrings = Velroren.Production.Engineering.Model.StandardDomain.CoreResourceStrings;
using DataHelper = Velroren.Production.Engineering.Model.StandardDomain.DataHelper;

namespace Velroren.Production.Engineering.Catalogs.DesignPro
{
    public class DesignProCatalogDataService : CatalogDataServiceBase
    {
        #region constants and fields

        private readonly string _connectionFormatString;
        private readonly SecureString _encryptedText;
        /// <summary>
        /// The two interfaces are listed here because Get and Any reroute them to Pump and Motor.
        /// </summary>
        private readonly HashSet<Type> _supportedTypes = new HashSet<Type>
        {
            typeof(Pump),
            typeof(PumpCoefficient),
            typeof(Manufacturer),
            typeof(Housing),
            typeof(HousingGrip),
            typeof(IImplESPPump),
            typeof(IImplEspMotor),
            typeof(Motor),
            typeof(MotorSeries),
            typeof(MotorType),
            typeof(MotorCoefficient)
        };

        #endregion

        #region constructors

        public DesignProCatalogDataService(string description, string connectionFormatString)
        {
            if (connectionFormatString == null) throw new ArgumentNullException("connectionFormatString");
            // Assigned first because Decode, called on the next line, reads this field and returns
            // null while it is unset.
            _encryptedText = new TextProvider(new Guid(CoreResourceStrings.DesignProTextProviderGuid)).Text; 
            var providerSpecificData = new DesignProProviderSpecificData(connectionFormatString, Decode());
            // Kept as a format string: GetConnectionString fills its placeholders with the decoded
            // text on each call whenever protected text exists.
            _connectionFormatString = providerSpecificData.GetEntityConnectionStringBuilder().ToString();
            Name = description;
        }
        #endregion

        #region interface

        public override string Name { get; }

        public string GetConnectionString()
        {
            return _encryptedText != null ? string.Format(_connectionFormatString, Decode()) : _connectionFormatString;
        }

        /// <summary>
        /// Turns the SecureString into bytes through DataHelper and reads them with the system
        /// default encoding. Returns null when there is no protected text, and DesignProEntities
        /// turns that null into an empty key.
        /// </summary>
        private string Decode()
        {
            if (_encryptedText != null)
            {
                var secureStringAsAsciiBytes = DataHelper.SecureString2AsciiBytes(_encryptedText);
                return Encoding.Default.GetString(secureStringAsAsciiBytes);
            }
            return null;
        }

        public override IEnumerable<T> Get<T>(bool includeForwardNavigationProperties = false)
        {
            return Get<T>(includeForwardNavigationProperties, false);
        }

        public override IEnumerable<T> Get<T>(bool includeForwardNavigationProperties, bool includeBackwardNavigationProperties)
        {
            // We need to take care of IImplEspPump or IImplEspMotor
            if (typeof(T) == typeof(IImplESPPump))
            {
                var pumps = Get<Pump>(includeForwardNavigationProperties, includeBackwardNavigationProperties);
                return pumps.OfType<T>();
            }
            if (typeof(T) == typeof(IImplEspMotor))
            {
                var motors = Get<Motor>(includeForwardNavigationProperties, includeBackwardNavigationProperties);
                return motors.OfType<T>();
            }
            // Each call opens its own context. ToList inside the using block is required because
            // the context is disposed on return, and a deferred query would fail after that.
            using (var context = new DesignProEntities(GetConnectionString(), Decode()))
            {
                // Motors ignore both flags and always include MotorType, MotorSeries and
                // Manufacturer, which Motor.ManufacturerName and Series need. A null series flag
                // counts as visible, but the motor's own flag must be exactly false, so a motor
                // with a null flag is dropped.
                if (typeof(T) == typeof(Motor))
                    return context.Motors.Include(s => s.MotorType.MotorSeries.Manufacturer)
                                         .Where(motor => (motor.MotorType.MotorSeries.DoNotDisplay == false || motor.MotorType.MotorSeries.DoNotDisplay == null ))
                                         .Where(motor => motor.DoNotDisplay == false)
                                         .ToList()
                                         .OfType<T>();
                // Pumps also ignore the flags, always include Manufacturer and keep rows whose
                // flag is false or null.
                if (typeof(T) == typeof(Pump))
                    return context.Pumps.Include(x => x.Manufacturer)
                                        .Where(x => x.DoNotDisplay == false || x.DoNotDisplay == null)
                                        .ToList()
                                        .OfType<T>();
                return context.Set<T>(includeForwardNavigationProperties, includeBackwardNavigationProperties).ToList();
            }
        }

        public override IEnumerable<T> Get<T>(Expression<Func<T, bool>> predicate, bool includeForwardNavigationProperties = false)
        {
            return Get(predicate, includeForwardNavigationProperties, false);
        }

        /// <summary>
        /// With a predicate, Motor keeps the forced include but applies no DoNotDisplay filter, and
        /// Pump takes the generic path without a forced include. The results can therefore contain
        /// rows that the parameterless Get leaves out.
        /// </summary>
        public override IEnumerable<T> Get<T>(Expression<Func<T, bool>> predicate, bool includeForwardNavigationProperties, bool includeBackwardNavigationProperties)
        {
            // We need to take care of IImplESPPump or IImplEspMotor
            if (typeof(T) == typeof(IImplESPPump))
            {
                // Retypes the lambda's parameter from the interface to Pump so it can be passed to
                // Get<Pump>.
                var convertededPredicate = ExpressionModifier.ModifyInputType<T, Pump, bool>(predicate);
                var converted = Get<Pump>(convertededPredicate, includeForwardNavigationProperties, includeBackwardNavigationProperties);
                return converted.OfType<T>();
            }
            if (typeof(T) == typeof(IImplEspMotor))
            {
                var convertededPredicate = ExpressionModifier.ModifyInputType<T, Motor, bool>(predicate);
                var converted = Get<Motor>(convertededPredicate, includeForwardNavigationProperties, includeBackwardNavigationProperties);
                return converted.OfType<T>();
            }
            using (var context = new DesignProEntities(GetConnectionString(), Decode()))
            {
                // T is already Motor here, so the rewrite only converts the predicate's static
                // type for the Motors set.
                if (typeof(T) == typeof(Motor))
                    return context.Motors.Include(s => s.MotorType.MotorSeries.Manufacturer).Where(ExpressionModifier.ModifyInputType<T, Motor, bool>(predicate)).ToList().OfType<T>();
                return context.Set<T>(includeForwardNavigationProperties, includeBackwardNavigationProperties).Where(predicate).ToList();
            }
        }

        public override void Save<T>(T entity)
        {
            throw new NotSupportedException("No changes allowed for DesignPro database");
        }

        public override void Delete<T>(T entity)
        {
            throw new NotSupportedException("No changes allowed for DesignPro database");
        }

        /// <summary>
        /// Uses Set&lt;T&gt;() with no includes and no visibility filter, so a hidden pump or motor
        /// still makes this return true.
        /// </summary>
        public override bool Any<T>(Expression<Func<T, bool>> predicate)
        {
            // We need to take care of IImplESPPump or IImplEspMotor
            if (typeof (T) == typeof (IImplESPPump))
            {
                var convertededPredicate = ExpressionModifier.ModifyInputType<T, Pump, bool>(predicate);

                return Any<Pump>(convertededPredicate);
            }
            if (typeof(T) == typeof(IImplEspMotor))
            {
                var convertededPredicate = ExpressionModifier.ModifyInputType<T, Motor, bool>(predicate);

                return Any<Motor>(convertededPredicate);
            }
            using (var context = new DesignProEntities(GetConnectionString(), Decode()))
            {
                return context.Set<T>().Any(predicate);
            }
        }

        public override bool IsTypeSupported<T>()
        {
            return _supportedTypes.Contains(typeof(T));
        }

        public override bool IsReadOnly<T>()
        {
            return true;
        }

        #endregion
    }
}
