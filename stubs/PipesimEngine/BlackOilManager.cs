// Stand-in for the native simulation engine libraries (see EngineLibraries.cs): blackman15.dll,
// the black-oil manager, as 124 binds it. It keeps the values of the current fluid by name, saves
// and loads fluids by handle, marks them for their owners, and writes and reads a fluid as a blob
// in a text form of its own (one "name, kind, value" line a value). Flashes, the separator and the
// dead-oil viscosity correlations would be worked out by the engine: they report it absent.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace PipesimCSLink
{
    internal static partial class EngineLibraries
    {
        /// <summary>The manager's "undefined real", which a caller reads as RUNDEF.</summary>
        private const double Undefined = PsConstants.UNDEFINED;

        private static Dictionary<string, object> _fluid = NewFluid();

        private static readonly Dictionary<int, Dictionary<string, object>> SavedFluids = new Dictionary<int, Dictionary<string, object>>();

        /// <summary>Owner of each marked (precious) saved fluid.</summary>
        private static readonly Dictionary<int, int> Marks = new Dictionary<int, int>();

        private static int _lastHandle;

        private static Dictionary<string, object> NewFluid()
        {
            return new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        }

        private static Dictionary<string, Entry> BlackOilManager()
        {
            var entries = Library(
                new[] { "boc_set_check_limits" },
                new[] { "boc_ptflash1_set", "boc_ptflash1_get", "boc_stflash1_get", "boc_ptflashh", "boc_phflash", "boc_separate", "boc_subset_dead_oil_vis" });
            // (name, value, ref status); (name, value, ref length, ref status) for vectors.
            foreach (var setter in new[] { "boc_set_r8", "boc_set_i4", "boc_set_l4", "boc_set_c" })
            {
                entries[setter] = args => Status(args, () => _fluid[(string)args[0]] = args[1]);
            }

            entries["boc_set_v8"] = args => Status(args, () => _fluid[(string)args[0]] = ((double[])args[1]).Take((int)args[2]).ToArray());
            entries["boc_set_ia"] = args => Status(args, () => _fluid[(string)args[0]] = ((int[])args[1]).Take((int)args[2]).ToArray());
            // (name, ref value, ref status): what was set, else the undefined real, 0, false.
            entries["boc_get_r8"] = args => Status(args, () => args[1] = Value(args[0], Undefined));
            entries["boc_get_i4"] = args => Status(args, () => args[1] = Value(args[0], 0));
            entries["boc_get_l4"] = args => Status(args, () => args[1] = Value(args[0], false));
            // (name, buffer, ref length, ref status): the length needed; the values that fit.
            entries["boc_get_c"] = args => Status(args, () => args[2] = Text((StringBuilder)args[1], Value(args[0], string.Empty)));
            entries["boc_get_v8"] = args => Status(args, () => args[2] = Fill((double[])args[1], Value(args[0], new double[0])));
            entries["boc_get_ia"] = args => Status(args, () => args[2] = Fill((int[])args[1], Value(args[0], new int[0])));
            // (action, ref status): 1 resets the fluid, 2 the library (its fluid), 3 the calibration.
            entries["boc_set"] = args => Status(args, () =>
            {
                if ((int)args[0] != 3)
                {
                    _fluid = NewFluid();
                }
            });
            // (ref handle, ref status); (handle, ref status).
            entries["boc_save"] = args => Status(args, () => args[0] = Save(new Dictionary<string, object>(_fluid, StringComparer.OrdinalIgnoreCase)));
            entries["boc_load"] = args => SavedFluids.TryGetValue((int)args[0], out var saved)
                ? Status(args, () => _fluid = new Dictionary<string, object>(saved, StringComparer.OrdinalIgnoreCase))
                : Status(args, () => { }, 1);
            // (handle, owner, ref status): marks a saved fluid (status 1); handle 0 drops the
            // owner's marked fluids.
            entries["boc_precious"] = args =>
            {
                var handle = (int)args[0];
                if (handle != 0)
                {
                    Marks[handle] = (int)args[1];
                    return Status(args, () => { }, 1);
                }

                foreach (var owned in Marks.Where(m => m.Value == (int)args[1]).Select(m => m.Key).ToList())
                {
                    Marks.Remove(owned);
                    SavedFluids.Remove(owned);
                }

                return Status(args, () => { });
            };
            entries["bo_unmark_all_precious"] = args =>
            {
                Marks.Clear();
                return null;
            };
            // (handle, buffer, ref length, ref status); (ref handle, blob, ref status).
            entries["boc_cblob_get"] = args => SavedFluids.TryGetValue((int)args[0], out var fluid)
                ? Status(args, () => args[2] = Text((StringBuilder)args[1], Blob(fluid)))
                : Status(args, () => { }, 1);
            entries["boc_cblob_put"] = args => Status(args, () => args[0] = Save(FromBlob((string)args[1])));
            return entries;
        }

        private static object Status(object[] args, Action work, int status = 0)
        {
            lock (SavedFluids)
            {
                work();
            }

            args[args.Length - 1] = status;
            return null;
        }

        private static T Value<T>(object name, T unset)
        {
            return _fluid.TryGetValue((string)name, out var value) && value is T typed ? typed : unset;
        }

        private static int Save(Dictionary<string, object> fluid)
        {
            SavedFluids[++_lastHandle] = fluid;
            return _lastHandle;
        }

        private static int Text(StringBuilder buffer, string text)
        {
            buffer.Clear();
            buffer.Append(text, 0, Math.Min(text.Length, buffer.Capacity));
            return text.Length;
        }

        private static int Fill<T>(T[] buffer, T[] values)
        {
            Array.Copy(values, buffer, Math.Min(values.Length, buffer.Length));
            return values.Length;
        }

        private static string Blob(Dictionary<string, object> fluid)
        {
            return string.Concat(fluid.Select(value => value.Key + "," + Kind(value.Value) + "," + Format(value.Value) + "\n"));
        }

        private static Dictionary<string, object> FromBlob(string blob)
        {
            var fluid = NewFluid();
            foreach (var line in blob.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = line.Split(new[] { ',' }, 3);
                fluid[parts[0]] = Parse(parts[1], parts[2]);
            }

            return fluid;
        }

        private static string Kind(object value)
        {
            return value is double ? "r" : value is int ? "i" : value is bool ? "l" : value is double[] ? "v" : value is int[] ? "a" : "c";
        }

        private static string Format(object value)
        {
            switch (value)
            {
                case double[] reals:
                    return string.Join(" ", reals.Select(r => r.ToString("R", CultureInfo.InvariantCulture)));
                case int[] integers:
                    return string.Join(" ", integers);
                case double real:
                    return real.ToString("R", CultureInfo.InvariantCulture);
                default:
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        private static object Parse(string kind, string text)
        {
            var items = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            switch (kind)
            {
                case "r": return double.Parse(text, CultureInfo.InvariantCulture);
                case "i": return int.Parse(text, CultureInfo.InvariantCulture);
                case "l": return bool.Parse(text);
                case "v": return items.Select(item => double.Parse(item, CultureInfo.InvariantCulture)).ToArray();
                case "a": return items.Select(item => int.Parse(item, CultureInfo.InvariantCulture)).ToArray();
                default: return text;
            }
        }
    }
}
