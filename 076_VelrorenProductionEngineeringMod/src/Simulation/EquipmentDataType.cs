/*
 * Maps model equipment objects to EquipmentDataType values and decides which of those values count
 * as interchangeable. Enum members carry TheTypeAttribute with a CLR type. A background task
 * started when the class is first used reads those attributes for every enum value and builds a
 * reverse lookup from type to enum value. GetEquipmentDataType handles Flowline and
 * MultiphaseBooster directly, then waits on that task and looks up the object's Type.
 * IsEquivalentTo compares two values through fixed sets of related values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;


namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation
{
    /// <summary>
    /// AllowMultiple is true, but GetTHETypeAttribute reads the attribute with SingleOrDefault,
    /// which throws if one enum member carries two of them.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    internal sealed class TheTypeAttribute : Attribute
    {
        private Type _dataType;

        public Type DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }
    }

    public static class EquipmentDataTypeExtensions
    {

        /// <summary>
        /// The task starts during static initialisation, so reflection runs while callers do other
        /// work; the first GetEquipmentDataType call that reaches the lookup blocks on Result, and
        /// an exception thrown while building would surface there wrapped in an AggregateException.
        /// </summary>
        private static readonly Task<Dictionary<Type, EquipmentDataType>> DataTypeToEquipmentDataTypeAsync =
            Task.Factory.StartNew(() => CreateDataTypeToEquipmentDataType());

        private static readonly HashSet<EquipmentDataType> Separators = new HashSet<EquipmentDataType>
        {
            EquipmentDataType.SinglephaseSeparator,
            EquipmentDataType.TwoPhaseSeparator,
            EquipmentDataType.ThreePhaseSeparator
        };

        private static readonly HashSet<EquipmentDataType> Injectors = new HashSet<EquipmentDataType>
        {
            EquipmentDataType.Injector,
            EquipmentDataType.GasLiftInjection
        };

        private static readonly HashSet<EquipmentDataType> Valves = new HashSet<EquipmentDataType>
        {
            EquipmentDataType.SSSV,
            EquipmentDataType.Choke
        };

        private static readonly HashSet<EquipmentDataType> Pumps = new HashSet<EquipmentDataType>
        {
            EquipmentDataType.ESP,
            EquipmentDataType.GenericPump,
            EquipmentDataType.Expander,
            EquipmentDataType.Compressor
        };

        /// <summary>
        /// Undefined is the value GetEquipmentDataType falls back to, and this set makes it
        /// equivalent to NotSet and All.
        /// </summary>
        private static readonly HashSet<EquipmentDataType> GenericEquipment = new HashSet<EquipmentDataType>
        {
            EquipmentDataType.NotSet,
            EquipmentDataType.All,
            EquipmentDataType.Undefined
        };

        private static readonly HashSet<EquipmentDataType> AssociatedActiveServiceNames = new HashSet<EquipmentDataType>
        {
            EquipmentDataType.GenericEquipment,
            EquipmentDataType.UserEquipment,
            EquipmentDataType.EngineKeywords,
            EquipmentDataType.SpotReport

        };

        /// <summary>
        /// A value may sit in several sets; IsEquivalentTo only needs one set that holds both
        /// values.
        /// </summary>
        private static readonly HashSet<EquipmentDataType>[] EquivalencyGroups = new[]
        {
            Separators,
            Injectors,
            Valves,
            Pumps,
            GenericEquipment,
            AssociatedActiveServiceNames
        };

        private static Dictionary<Type, EquipmentDataType> CreateDataTypeToEquipmentDataType()
        {
            var dictionary = new Dictionary<Type, EquipmentDataType>();
            foreach (EquipmentDataType equipmentDataType in Enum.GetValues(typeof(EquipmentDataType)).OfType<EquipmentDataType>())
            {
                var type = equipmentDataType.GetDataType();
                // Enum members without the attribute are skipped; if two members name the same
                // type, the one that Enum.GetValues yields later overwrites the earlier one.
                if (type != null)
                {
                    dictionary[type] = equipmentDataType;
                }
            }

            return dictionary;
        }

        private static TheTypeAttribute GetTHETypeAttribute(EquipmentDataType value)
        {
            // For a value that is not a defined member, Enum.GetName returns null and GetField
            // then throws instead of returning no attribute.
            var memberInfo = typeof(EquipmentDataType).GetField(Enum.GetName(typeof(EquipmentDataType), value));

            return memberInfo
                .GetCustomAttributes(typeof(TheTypeAttribute), false)
                .OfType<TheTypeAttribute>().SingleOrDefault();
        }

        public static Type GetDataType(this EquipmentDataType dataType)
        {
            var attribute = GetTHETypeAttribute(dataType);
            return attribute == null ? null : attribute.DataType;
        }

        public static EquipmentDataType GetEquipmentDataType(this INamedExtension equipment)
        {
            var flowline = equipment as Flowline;
            if (flowline != null)
            {
                // Only a ShowAsRiser that equals false gives Flowline; any other value gives
                // Riser.
                if (flowline.ShowAsRiser == false)
                    return EquipmentDataType.Flowline;
                return EquipmentDataType.Riser;
            }
            var booster = equipment as MultiphaseBooster;
            if (booster != null)
                switch (booster.BoosterType)
                {
                    case BoosterType.generic:
                        return EquipmentDataType.GenericMultiPhaseBooster;
                    case BoosterType.melteToBooster:
                        return EquipmentDataType.MelteToMultiPhaseBooster;
                    case BoosterType.melteToWetGasCompressor:
                        return EquipmentDataType.MelteToWetGasCompressor;
                    default:
                        // A booster type with no case here is rejected rather than mapped to
                        // Undefined.
                        throw new ArgumentOutOfRangeException();
                }

            EquipmentDataType equipmentDataType;
            var dataTypeToEquipmentDataType = DataTypeToEquipmentDataTypeAsync.Result;
            // Types missing from the lookup give Undefined; a null equipment.Type makes
            // TryGetValue throw.
            return !dataTypeToEquipmentDataType.TryGetValue(equipment.Type, out equipmentDataType) ? EquipmentDataType.Undefined : equipmentDataType;
        }

        public static bool IsEquivalentTo(this EquipmentDataType thisType, EquipmentDataType thatType)
        {
            // Example: Choke and SSSV share the Valves set, so the result is true; Choke and ESP
            // share no set, so it is false. Equal values return true even when they belong to no
            // set.
            return thisType == thatType ||
                EquivalencyGroups.Where(x => x.Contains(thisType)).Any(x => x.Contains(thatType));
        }
    }
}
