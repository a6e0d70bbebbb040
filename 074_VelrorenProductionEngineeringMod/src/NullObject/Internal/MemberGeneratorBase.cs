using System;
using System.Linq;
using System.Reflection.Emit;

namespace Velroren.Production.Engineering.Model.Infrastructure.NullObject.Internal
{
    /// <summary>
    /// The common infrastructure for all member generators. Returning from a null object method
    /// is the same regardless of null object implementation so we abstract this here.
    /// </summary>
    internal abstract class MemberGeneratorBase
    {
        protected static void GenerateReturn(ILGenerator generator, Type type)
        {
            // The callback always leaves an object on the stack, which is converted here to match
            // the declared return type.
            if (type != typeof(void))
            {
                //Have to unbox object type if we are dealing with a valuetype
                if (type.IsValueType)
                {
                    // Unboxing requires a non-null object of that type. The default callbacks
                    // substitute a default value when they would otherwise return null for a value
                    // type.
                    generator.Emit(OpCodes.Unbox, type);
                    generator.Emit(OpCodes.Ldobj, type);
                }
                else
                    //hard code in the cast which we currently don't want to
                    //let do runtime resolvation of.
                    generator.Emit(OpCodes.Castclass, type);
            }
            else
                //Since we are returning void, if there's an object sitting
                //on the stack from our callback, pop it.
                generator.Emit(OpCodes.Pop);
            // Every generated body ends here, so the stack must hold exactly the return value, or
            // nothing for void.
            generator.Emit(OpCodes.Ret);
        }
    }
}
