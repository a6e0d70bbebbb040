using JetBrains.Annotations;

namespace Velroren.Production.Common.Radix
{
    /// <summary>
    /// A static container for operations related to realization.
    /// </summary>
    public static class RealizerHelper
    {
        /// <summary>
        /// Attempts to realize the specified candidate as the specified return
        /// type and return the successful realization if it succeeded, or would
        /// have represented a legal <see langword="null"/> if it had.
        /// </summary>
        /// <typeparam name="TResult">
        /// The type of the result to try to realize. Callers should specify
        /// this explicitly since type inference on a return type is, of
        /// course, not possible.
        /// </typeparam>
        /// <param name="candidate">
        /// Null if not available, another object containing a method to extract
        /// a result of the specified type such as an <see cref="IObjectSource{TObject}"/>,
        /// a raw result type, or, most interestingly, another result option. In
        /// this case, the Some result is treated as present and the Empty result
        /// is treated as though a realization were not possible.
        /// </param>
        [NotNull]
        public static IStrictOption<TResult> RealizeOption<TResult>
        (
            [CanBeNull] object candidate
        ) where TResult : class
        {
            // TryRealize returns true only with a non-null result, so Some never receives null.
            return TryRealize<TResult>(candidate, out var realized)
                ? StrictOption.Some(realized)
                : StrictOption.None<TResult>();
        }

        /// <summary>
        /// Attempts to realize the specified candidate as the specified return
        /// type and return the successful realization if it succeeded, or would
        /// have represented a legal <see langword="null"/> if it had.
        /// </summary>
        /// <typeparam name="TResult">
        /// The type of the result to try to realize. Callers should specify
        /// this explicitly since type inference on a return type is, of
        /// course, not possible.
        /// </typeparam>
        /// <param name="candidate">
        /// Null if not available, another object containing a method to extract
        /// a result of the specified type such as an <see cref="IObjectSource{TObject}"/>,
        /// a raw result type, or, most interestingly, another result option. In
        /// this case, the Some result is treated as present and the Empty result
        /// is treated as though a realization were not possible.
        /// </param>
        /// <param name="result">
        /// The realized result. If the method returns <see langword="true"/>, this
        /// field is guaranteed to contain an exact instance of the specified type
        /// at the time of the method's return. Otherwise it will be <see langword="null"/>.
        /// </param>
        [ContractAnnotation("=> false, result: null; => true, result: notnull")]
        public static bool TryRealize<TResult>
        (
            [CanBeNull] object candidate
          , [CanBeNull] out TResult result
        ) where TResult : class
        {
            // Step 1 -- Check to see if the candidate is actually the result.
            result = candidate as TResult;
            // A direct cast comes first, so a candidate that is both a TResult and a source
            // returns itself rather than its sourced object.
            if (result != null) { return true; }

            // Step 2 -- Check to see if the candidate results in the result by way of
            // source object unwrapping.
            if (candidate is IObjectSource<TResult> source)
            {
                // A source yielding null ends the search as false, and later steps are not tried.
                result = source.GetSourcedObject();
                // The result is true only for a non-null sourced object.
                return result != null;
            }

            // Step 3 -- Check to see if the candidate is a result option.
            if (candidate is IStrictOption<TResult> single)
            {
                // Reading IsNone satisfies the SomeOption check-first rule before Value is read.
                if (single.IsNone) { return false; }

                // This Value cannot be null, because StrictOption.Some rejects null reference
                // values.
                result = single.Value;
                // Success here does not re-check the value for null.
                return true;
            }

            // Step 4 -- Check to see if the candidate results in a result option.
            if (candidate is IObjectSource<IStrictOption<TResult>> sourceResolver)
            {
                // A null option from the resolver falls through to step 5 instead of returning
                // false.
                single = sourceResolver.GetSourcedObject();
                // A non-null option is unwrapped the same way as in step 3.
                if (single != null)
                {
                    // IsNone is read before Value, as step 3 requires.
                    if (single.IsNone) { return false; }

                    // The option's value becomes the result directly.
                    result = single.Value;
                    // Success here does not re-check the value for null.
                    return true;
                }
            }

            // Step 5 -- Check to see if the candidate is an option that itself
            // contains a result source.
            if (candidate is IStrictOption<IObjectSource<TResult>> identityResolver
                && identityResolver.IsSome)
            {
                // IsSome was read in the condition above, so this Value access passes the
                // check-first rule.
                source = identityResolver.Value;
                // The source held by the option supplies the result.
                result = source.GetSourcedObject();
                // The result is true only for a non-null sourced object.
                return result != null;
            }

            // This is reached when no step applies, and result then keeps its last assignment,
            // which is null on every path that gets here.
            return false;
        }
    }
}
