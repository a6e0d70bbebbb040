/*
 * Wraps one native compositional fluid behind a handle and keeps a local cache of every property
 * attribute so that property setters stay cheap. SetGfa writes the characterization settings,
 * creates the native fluid from a GFA string, stores the returned handle and fills the cache by
 * reading every attribute back. Setters only change the cache and mark it dirty; the next flash or
 * getter calls Save, which writes all cached values into a new native definition and swaps in the
 * new handle. An empty cache means SetGfa has not succeeded, and the attribute and flash members
 * then report an error and return a default instead of calling native code.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PipesimCSLink
{
    using H = EnumHelper;

    internal class PsCompositionalFluid : FluidWithHandle, IPsCompositionalFluid
    {
        /// <summary>
        /// Severity passed with every not-initialized message reported through
        /// PsLink.ReportErrorAsMessage.
        /// </summary>
        private const int DefaultErrorSeverity = 3;
        /// <summary>
        /// Marker for an absent value: it pads short columns in the table getter, is the default
        /// enthalpy for the flash methods and is what the entropy and temperature searches return
        /// when the fluid is not initialized.
        /// </summary>
        private const double MissingDouble = -1e+31;
        /// <summary>
        /// True once a setter has changed the cache and the native fluid has not yet been rebuilt
        /// by Save; CacheLocal and Save clear it.
        /// </summary>
        private bool _isDirty;
        /// <summary>
        /// One entry per CompositionalPropertyAttributes value after CacheLocal; array attributes
        /// are stored as double[], others as the boxed value the native getter returned. Getters
        /// read from native code, so this cache serves change detection and the writes in Save.
        /// </summary>
        private readonly Dictionary<CompositionalPropertyAttributes, object> _cached = new Dictionary<CompositionalPropertyAttributes, object>();

        /// <summary>
        /// Leaves the handle and cache empty; SetGfa must run before attributes can be read,
        /// written or flashed.
        /// </summary>
        internal PsCompositionalFluid(IPsCompositional compositional, IPsFluidMan fluidMan) : base(fluidMan)
        {
            Compositional = compositional;
        }

        /// <summary>
        /// The copy shares the same native wrapper; its attribute cache starts empty rather than
        /// copied.
        /// </summary>
        internal PsCompositionalFluid(PsCompositionalFluid fluid) : base(fluid)
        {
            Compositional = fluid.Compositional;
        }

        /// <summary>
        /// Chains to the plain constructor and then SetGfa, so an invalid GFA makes construction
        /// throw InvalidOperationException.
        /// </summary>
        internal PsCompositionalFluid(IPsCompositional compositional, IPsFluidMan fluidMan, CharacterizationControlSettings settings, string gfa) : this(compositional, fluidMan)
        {
            SetGfa(settings, gfa);
        }

        private IPsCompositional Compositional { get; set; }

        #region Implementation of IPsCompositionalFluid

        public string Gfa
        {
            get
            {
                // The capacity 6000 becomes the buffer length handed to the native getter, since
                // compc_gfa_get passes gfa.Capacity.
                var gfa = new System.Text.StringBuilder(6000);
                int status;
                Compositional.compc_gfa_get(HandleValue, gfa, out status);
                return gfa.ToString();
            }
        }

        public void SetGfa(CharacterizationControlSettings settings, string gfa)
        {
            // Clear the current definition attributes
            Compositional.compc_defcomp_attrib_reset();
            // Settings equal to their Unset member are skipped and leave the reset definition
            // untouched; the others are sent as enum description strings, all before compc_gfa_put
            // is called.
            this.Set(Characterizations.PackageName, settings.FlashPackage, FlashPackage.Unset);
            this.Set(Characterizations.System, settings.ControlSystem, ControlSystem.Unset);
            this.Set(Characterizations.CorrAcentricFactor, settings.AcentricFactorCorrelation, AcentricFactorCorrelation.Unset);
            this.Set(Characterizations.CorrCriticalProperties, settings.CriticalPropertiesCorrelation, CriticalPropertiesCorrelation.Unset);
            this.Set(Characterizations.CorrEosVolumeShift, settings.EosVolumeShiftCorrelation, EosVolumeShiftCorrelation.Unset);
            this.Set(Characterizations.CorrThermalCoefficients, settings.ThermalCoefficientsCorrelation, ThermalCoefficientsCorrelation.Unset);
            this.Set(Characterizations.CorrBinaryInteractionCoefficients, settings.BicCorrelation, BicCorrelation.Unset);
            this.Set(Characterizations.FlashPackageName, settings.FlashPackage, FlashPackage.Unset);

            int handle;
            int status;
            Compositional.compc_gfa_put(out handle, gfa, out status);
            // Throwing here leaves HandleValue and the cache from any earlier definition
            // unchanged, because both are replaced only after this check.
            if (status != 0)
            {
                throw new InvalidOperationException("Creating compositional fluid from GFA failed. Please make sure a valid GFA string is used.");
            }
            HandleValue = handle;

            // Calling SetGfa again on one instance replaces every cached value with the new
            // definition.
            CacheLocal();
        }
        #endregion End Of Implementation of IPsCompositionalFluid

        #region Implementation of IPsFluid

        public override FluidModelTypes FluidType { get { return FluidModelTypes.Compositional; } }

        public override EmulsionOptions EmulsionOption
        {
            // Like every attribute getter below, this first flushes pending changes through Save,
            // then reads the live value from native code and casts it to the property type.
            get { return Get<EmulsionOptions>(CompositionalPropertyAttributes.Method); }
            set { Set(CompositionalPropertyAttributes.Method, value); }
        }
        public override double EmulsionWatercutBoundary
        {
            get { return Get<double>(CompositionalPropertyAttributes.EmulsionWatercutBoundary); }
            set { Set(CompositionalPropertyAttributes.EmulsionWatercutBoundary, value); }
        }
        public override double RichardsonCoefficientForOilInWater
        {
            get { return Get<double>(CompositionalPropertyAttributes.RichardsonOilInWater); }
            set { Set(CompositionalPropertyAttributes.RichardsonOilInWater, value); }
        }
        public override double RichardsonCoefficientForWaterInOil
        {
            get { return Get<double>(CompositionalPropertyAttributes.RichardsonWaterInOil); }
            set { Set(CompositionalPropertyAttributes.RichardsonWaterInOil, value); }
        }
        public override double VandCoefficientA
        {
            get { return Get<double>(CompositionalPropertyAttributes.VandCoefficientA); }
            set { Set(CompositionalPropertyAttributes.VandCoefficientA, value); }
        }
        public override double VandCoefficientB
        {
            get { return Get<double>(CompositionalPropertyAttributes.VandCoefficientB); }
            set { Set(CompositionalPropertyAttributes.VandCoefficientB, value); }
        }
        public override IEnumerable<EmulsionViscosity> EmulsionViscosityTable
        {
            get
            {
                // Column order follows the attribute array, so rowValues[0] is the viscosity ratio
                // and rowValues[1] the watercut.
                return Get(new[] { CompositionalPropertyAttributes.UserDefinedViscosityRatios, CompositionalPropertyAttributes.UserDefinedWatercuts },
                    (rowValues) => new EmulsionViscosity { Viscosity = rowValues[0], Watercut = rowValues[1] });
            }
            set
            {
                // A null table is stored as two empty arrays, which clears both columns.
                if (value == null)
                {
                    value = new List<EmulsionViscosity>();
                }

                // Each column is set separately; the Select is enumerated inside Set, and an
                // unchanged column does not mark the fluid dirty.
                Set(CompositionalPropertyAttributes.UserDefinedWatercuts,
                    value.Select(x => x.Watercut));

                Set(CompositionalPropertyAttributes.UserDefinedViscosityRatios,
                    value.Select(x => x.Viscosity));
            }
        }

        /// <summary>
        /// Gate shared by all four flash entry points: returns false without native work when
        /// SetGfa has not filled the cache, otherwise writes pending edits so the flash uses the
        /// current attribute values.
        /// </summary>
        private bool CheckPreFlash()
        {
            if (_cached.Count == 0)
            {
                PsLink.ReportErrorAsMessage(DefaultErrorSeverity, "Unable to flash. Composition fluid is not yet initialized.");
                return false;
            }

            if (_isDirty)
            {

                Save();
            }
            return true;
        }

        public override IPsFluidStreamResult Flash(double pressure = 14.7, double temperature = 60, double enthalpy = MissingDouble, double flowrate = 0, FlowrateTypes flowrateType = FlowrateTypes.Mass, bool forceCalculateBubblePointPressure = false)
        {
            // An uninitialized fluid yields a result built from an empty stream instead of
            // throwing.
            if (!CheckPreFlash())
            {
                return new PsFluidStreamResult( new fman_stream_type() );
            }

            return base.Flash(pressure, temperature, enthalpy, flowrate, flowrateType, forceCalculateBubblePointPressure);
        }

        public override IPsFluidStreamSimpleResult FlashToSimpleResult(double pressure = 14.7, double temperature = 60, double enthalpy = MissingDouble, double flowrate = 0, FlowrateTypes flowrateType = FlowrateTypes.Mass, bool forceCalculateBubblePointPressure = false)
        {
            if (!CheckPreFlash())
            {
                return new PsFluidStreamSimpleResult(new fman_stream_type());
            }

            return base.FlashToSimpleResult(pressure, temperature, enthalpy, flowrate, flowrateType, forceCalculateBubblePointPressure);
        }

        public double FlashPTFindS(double pressure = 14.7, double temperature = 60)
        {
            if (!CheckPreFlash())
            {
                // MissingDouble here means the search was not attempted.
                return MissingDouble;
            }
            return this.ExtFlashPTFindS(pressure, temperature);
        }

        public double FlashPSFindT(double pressure, double entropy)
        {
            if (!CheckPreFlash())
            {
                return MissingDouble;
            }
            return this.ExtFlashPSFindT(pressure, entropy);
        }

        #endregion End Of Implementation of IPsFluid

        #region Helper Methods
        /// <summary>
        /// Rebuilds the native definition from the whole cache: the current handle is loaded, every
        /// cached attribute is written, not only changed ones, and the save returns a new handle
        /// that replaces HandleValue. _isDirty is cleared only after all writes succeed, so a throw
        /// leaves the changes pending for the next call.
        /// </summary>
        private void Save()
        {
            if (_cached.Count == 0)
            {
                PsLink.ReportErrorAsMessage(DefaultErrorSeverity, "Unable to save. Composition fluid is not yet initialized.");
                return;
            }
            int handle;
            int status;
            Compositional.compc_defcomp_attrib_load(HandleValue, out status);
            if (status != 0)
            {
                ExceptionHelper.ThrowIfNonZero(status, "Unable to load composition fluid during save");
            }

            // ActualSet only reads the dictionary, so the key collection is not modified during
            // this loop.
            foreach (var attrib in _cached.Keys)
            {
                ActualSet(attrib);
            }

            Compositional.compc_defcomp_attrib_save(out handle, out status);
            if (handle == 0)
            {
                ExceptionHelper.ThrowIfNonZero(status, "Unable to save composition fluid");
            }
            HandleValue = handle;
            _isDirty = false;
        }

        /// <summary>
        /// Writes one characterization setting as its enum description string; the Unset member
        /// means no value, so nothing is written for it.
        /// </summary>
        private void Set<T>(Characterizations attribNum, T attrib, T unset) where T : struct, IComparable
        {
            if (attrib.Equals(unset))
            {
                return;
            }
            Compositional.compc_defcomp_attrib_string((int)attribNum, H.GetDescription(attrib));
        }

        /// <summary>
        /// Records a change in the cache only; native code is untouched until Save. Equal values
        /// return early so repeated assignments don't force a rebuild.
        /// </summary>
        private void Set(CompositionalPropertyAttributes attribNum, object newValue)
        {
            if (_cached.Count == 0)
            {
                PsLink.ReportErrorAsMessage(DefaultErrorSeverity, string.Format("Unable to set {0}. Composition fluid is not yet initialized.", attribNum));
                return;
            }

            if (H.Type(attribNum) == NativeDataTypes.Array)
            {
                var old = (double[])_cached[attribNum];
                var newV = newValue as IEnumerable<double>;
                // Example: a cached empty array with a null new value, or cached {0.1, 0.3} with
                // new {0.1, 0.3}, returns here; a null new value against a non-empty cache stores
                // an empty array below.
                if(newV == null && old.Length == 0 || (newV != null && old.SequenceEqual(newV)))
                {
                    // No change, skip setting. If set happens too often will result in
                    // extensive recalculation at internal and unwanted performance.
                    return;
                }
                _cached[attribNum] = newV == null
                    ? new double[0]
                    : newV.ToArray<double>();
            }
            else
            {
                // Compared with the new value's Equals, so it must be of the same boxed type as
                // the cached value to count as unchanged.
                if (newValue.Equals(_cached[attribNum]))
                {
                    return;
                }
                _cached[attribNum] = newValue;
            }


            _isDirty = true;
        }

        /// <summary>
        /// Sends one cached value to the native definition, choosing the call by the attribute's
        /// native type: Integer and Array have their own calls, and every other type is written as
        /// a double. The integer call reports no status, so status stays 0 for it.
        /// </summary>
        private void ActualSet(CompositionalPropertyAttributes attribNum)
        {
            int status = 0;
            var type = H.Type(attribNum);
            switch (type)
            {
                case NativeDataTypes.Integer:
                    Compositional.compc_defcomp_attrib_int((int)attribNum, (int)_cached[attribNum]);
                    break;
                case NativeDataTypes.Array:
                    var doubles = (double[])_cached[attribNum];
                    Compositional.compc_defcomp_attrib_realvec((int)attribNum, doubles.Length, doubles, out status);
                    break;
                default:
                    Compositional.compc_defcomp_attrib_real((int)attribNum, (double)_cached[attribNum], out status);
                    break;
            }

            if (status != 0)
            {
                ExceptionHelper.ThrowIfNonZero(status, "Unable to write " + attribNum);
            }
        }

        /// <summary>
        /// Reports and returns default(T) when uninitialized; otherwise returns the native value,
        /// which must unbox to T or the cast throws InvalidCastException.
        /// </summary>
        private T Get<T>(CompositionalPropertyAttributes attribNum)
        {
            if (_cached.Count == 0)
            {
                PsLink.ReportErrorAsMessage(DefaultErrorSeverity, "Unable to get " + attribNum + ". Composition fluid is not yet initialized.");
                return default(T);
            }
            var result = ActualGet(attribNum);
            return (T)result;
        }

        /// <summary>
        /// Reads several array attributes from native code and zips them into rows, building each
        /// row object with creator.
        /// </summary>
        private IEnumerable<T> Get<T>(IEnumerable<CompositionalPropertyAttributes> attributes, Func<double[], T> creator)
        {
            if (_cached.Count == 0)
            {
                PsLink.ReportErrorAsMessage(DefaultErrorSeverity, "Unable to get fluid properties. Composition fluid is not yet initialized.");
                return new List<T>();
            }
            if (_isDirty)
            {
                Save();
            }
            var results = new List<double[]>();
            // Get all of the arrays in a slighty convoluted way
            // If you pass in an array to Compositional and it's of a different size than expected
            // Compositional will crash. So first find what is the maximum size of all arrays.
            // Go THROUGH all tables (one by one as one of them might be empty)
            // And get its size.
            int max = -1;
            foreach (var attribute in attributes)
            {
                int length;
                Compositional.compc_getcomp_attrib_realvec_len(HandleValue, (int)attribute, out length);
                // A negative length marks an absent column; it is kept as null so column positions
                // still match the attribute order.
                if (length < 0)
                {
                    results.Add(null);
                    continue;
                }
                var doubles = new double[length];
                Compositional.compc_getcomp_attrib_realvec(HandleValue, (int)attribute, ref doubles);

                max = Math.Max(length, max);

                results.Add(doubles);
            }
            var next = new List<T>();
            // Using the max from above merge all tables into table of rows, and skip trailing
            // rows where all values are missing.
            if (max > 0)
            {
                // Walking from the last row down lets trailing all-missing rows be dropped while
                // interior ones are kept. Example: viscosity ratios {1.2, 1.5} and watercuts {0.1,
                // 0.3, -1e31} give max 3; row 2 is all missing and skipped, rows 1 and 0 become
                // two entries, each inserted at the front to restore order.
                for (var i = max - 1; i >= 0; i--)
                {
                    // Row width is the attribute count, which equals results.Count because one
                    // entry is added per attribute.
                    var row = new double[attributes.Count()];
                    bool isMissing = true;
                    for (var column = 0; column < results.Count; column++)
                    {
                        var array = results[column];
                        var v = array != null && i < array.Length
                            ? array[i]
                            : MissingDouble;
                        row[column] = v;
                        isMissing &= v.Equals(MissingDouble);
                    }

                    // Come from high index to low index. High indexes might be missing.
                    if (next.Count == 0 && isMissing)
                    {
                        continue;
                    }
                    next.Insert(0, creator(row));
                }
            }
            // When every length was negative or zero, max is not positive and this list is empty.
            return next;
        }

        /// <summary>
        /// Reads the live value of one attribute from the native fluid, flushing pending edits
        /// first; the attribute's native type selects the int, double-array or double getter, and
        /// the result is boxed.
        /// </summary>
        private object ActualGet(CompositionalPropertyAttributes attribNum)
        {
            if (_isDirty)
            {
                Save();
            }

            var type = H.Type(attribNum);
            switch (type)
            {
                case NativeDataTypes.Integer:
                    int integer;
                    Compositional.compc_getcomp_attrib_int(HandleValue, (int) attribNum, out integer);
                    return integer;
                case NativeDataTypes.Array:
                    int length;
                    Compositional.compc_getcomp_attrib_realvec_len(HandleValue, (int) attribNum, out length);
                    // A negative length yields an empty array instead of a failed allocation.
                    if (length < 0)
                    {
                        return new double[0];
                    }
                    var doubles = new double[length];
                    Compositional.compc_getcomp_attrib_realvec(HandleValue, (int) attribNum, ref doubles);
                    return doubles;
                default:
                    double real;
                    Compositional.compc_getcomp_attrib_real(HandleValue, (int) attribNum, out real);
                    return real;
            }
        }

        /// <summary>
        /// Fills the cache with every CompositionalPropertyAttributes value read from the current
        /// handle. _isDirty is cleared first so the ActualGet calls read straight from native code
        /// instead of triggering Save with values from the previous definition.
        /// </summary>
        private void CacheLocal()
        {
            // Initialize local cache from the passed in GFA
            _isDirty = false;
            foreach (var prop in Enum.GetValues(typeof (CompositionalPropertyAttributes)).Cast<CompositionalPropertyAttributes>())
            {
                _cached[prop] = ActualGet(prop);
            }
        }
        #endregion End Of Helper Methods
    }

}
