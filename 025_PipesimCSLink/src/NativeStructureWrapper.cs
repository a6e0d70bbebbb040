namespace PipesimCSLink
{
    /// <summary>
    /// Base of the managed views over one native record. The record is held as a field, so a view
    /// over a value-type record can write into it; ToNativeStructure hands the record to the engine
    /// calls.
    /// </summary>
    public abstract class NativeStructureWrapper<T>
    {
        protected T NativeStructure;

        protected NativeStructureWrapper(T nativeStructure)
        {
            NativeStructure = nativeStructure;
        }

        internal virtual T ToNativeStructure()
        {
            return NativeStructure;
        }
    }
}
