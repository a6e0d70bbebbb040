using System;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Common.ActiveServices.ActiveObjects
{
    /// <summary>
    /// Creation methods for <see cref="IActiveObject"/>s.
    /// In general these methods take a lambda that checks that the active object has been constructed
    /// with the correct constructor. (The base activeObject or the <see cref="ActiveObject{TStartParameter}"/>, and the subclass.
    /// </summary>
    public static class ActiveObjectCreationExtensions
    {
        /// <summary>
        /// Create a child activeObject of a certain type
        /// </summary>
        /// <typeparam name="TInterface">The interface to return (based on the supervision strategy)</typeparam>
        /// <typeparam name="TObject">The type of activeObject</typeparam>
        /// <param name="activeObject">The parent activeObject</param>
        /// <param name="name">The name of the created activeObject</param>
        /// <returns>An awaitable typed with <typeparamref name="TInterface"/></returns>
        public static Task<TInterface> CreateChildActiveObjectAsync<TInterface, TObject>(
            this ActiveObjectBase activeObject,
            string name)
            where TInterface : class, IActiveObject
            where TObject : ActiveObject, new()
            => activeObject.InternalCreateChildActiveObjectAsync<TInterface>(ActiveObjectBase.Create<TObject>, name, null);

        /// <summary>
        /// Create a child activeObject of a certain type with a start parameter
        /// </summary>
        /// <typeparam name="TInterface">The interface to return (based on the supervision strategy)</typeparam>
        /// <typeparam name="TObject">The type of activeObject</typeparam>
        /// <typeparam name="TParameter">The parameter type</typeparam>
        /// <param name="activeObject">The parent activeObject</param>
        /// <param name="name">The name of the created activeObject</param>
        /// <param name="startParameter">The start parameter <typeparamref name="TParameter"/></param>
        /// <returns>An awaitable typed with <typeparamref name="TInterface"/></returns>
        public static Task<TInterface> CreateChildActiveObjectAsync<TInterface, TObject, TParameter>(
            this ActiveObjectBase activeObject,
            string name,
            TParameter startParameter)
            where TInterface : class, IActiveObject
            where TObject : ActiveObject<TParameter>, new()
            => activeObject.InternalCreateChildActiveObjectAsync<TInterface>(ActiveObjectBase.Create<TObject>, name, startParameter);

        /// <summary>
        /// Create a child activeObject of a certain type
        /// </summary>
        /// <typeparam name="TInterface">The interface to return (based on the supervision strategy)</typeparam>
        /// <param name="activeObject">The parent activeObject</param>
        /// <param name="objectType">The type of activeObject</param>
        /// <param name="name">The name of the created activeObject</param>
        /// <returns>An awaitable typed with <typeparamref name="TInterface"/></returns>
        public static Task<TInterface> CreateChildActiveObjectAsync<TInterface>(
            this ActiveObjectBase activeObject,
            Type objectType,
            string name)
            where TInterface : class, IActiveObject
            => activeObject.InternalCreateChildActiveObjectAsync<TInterface>(() => ActiveObjectBase.Create(objectType), name, null);

        /// <summary>
        /// Create a child activeObject of a certain type with a start parameter
        /// </summary>
        /// <typeparam name="TInterface">The interface to return (based on the supervision strategy)</typeparam>
        /// <typeparam name="TParameter">The parameter type</typeparam>
        /// <param name="activeObject">The parent activeObject</param>
        /// <param name="objectType">The type of activeObject</param>
        /// <param name="name">The name of the created activeObject</param>
        /// <param name="startParameter">The start parameter <typeparamref name="TParameter"/></param>
        /// <returns>An awaitable typed with <typeparamref name="TInterface"/></returns>
        [NotNull]
        [ItemNotNull]
        public static Task<TInterface> CreateChildActiveObjectAsync<TInterface, TParameter>(
            [NotNull] this ActiveObjectBase activeObject,
            [NotNull] Type objectType,
            string name,
            TParameter startParameter)
            where TInterface : class, IActiveObject
            => activeObject.InternalCreateChildActiveObjectAsync<TInterface>(() => ActiveObjectBase.Create(objectType), name, startParameter);

        /// <summary>
        /// Create a child activeObject of a certain type
        /// </summary>
        /// <typeparam name="TInterface">The interface to return (based on the supervision strategy)</typeparam>
        /// <typeparam name="TObject">The type of activeObject</typeparam>
        /// <param name="activeObject">The parent activeObject</param>
        /// <param name="name">The name of the created activeObject</param>
        /// <returns>An <typeparamref name="TInterface"/></returns>
        [NotNull]
        public static TInterface CreateChildActiveObject<TInterface, TObject>(
            [NotNull] this ActiveObjectBase activeObject,
            [NotNull] string name)
            where TInterface : class, IActiveObject
            where TObject : ActiveObject, new()
            => activeObject.InternalCreateChildActiveObjectAsync<TInterface>(ActiveObjectBase.Create<TObject>, name, null).Result;

        /// <summary>
        /// Create a child activeObject of a certain type with a start parameter
        /// </summary>
        /// <typeparam name="TInterface">The interface to return (based on the supervision strategy)</typeparam>
        /// <typeparam name="TObject">The type of activeObject (cf. <see cref="CreateChildActiveObjectAsync{TInterface,TObject}"/>.</typeparam>
        /// <typeparam name="TParameter">The parameter type</typeparam>
        /// <param name="activeObject">The parent activeObject</param>
        /// <param name="name">The name of the created activeObject</param>
        /// <param name="startParameter">The start parameter <typeparamref name="TParameter"/></param>
        /// <returns>An <typeparamref name="TInterface"/></returns>
        public static TInterface CreateChildActiveObject<TInterface, TObject, TParameter>(
            this ActiveObjectBase activeObject,
            string name,
            TParameter startParameter)
            where TInterface : class, IActiveObject
            where TObject : ActiveObject<TParameter>, new()
            => activeObject.InternalCreateChildActiveObjectAsync<TInterface>(ActiveObjectBase.Create<TObject>, name, startParameter).Result;

        /// <summary>
        /// Create a child activeObject of a certain type
        /// </summary>
        /// <typeparam name="TInterface">The interface to return (based on the supervision strategy)</typeparam>
        /// <param name="activeObject">The parent activeObject</param>
        /// <param name="objectType">The type of activeObject</param>
        /// <param name="name">The name of the created activeObject</param>
        /// <returns>An <typeparamref name="TInterface"/></returns>
        public static TInterface CreateChildActiveObject<TInterface>(
            this ActiveObjectBase activeObject,
            Type objectType,
            string name)
            where TInterface : class, IActiveObject
            => activeObject.InternalCreateChildActiveObjectAsync<TInterface>(() => ActiveObjectBase.Create(objectType), name, null).Result;

        /// <summary>
        /// Create a child activeObject of a certain type with a start parameter
        /// </summary>
        /// <typeparam name="TInterface">The interface to return (based on the supervision strategy)</typeparam>
        /// <typeparam name="TParameter">The parameter type</typeparam>
        /// <param name="activeObject">The parent activeObject</param>
        /// <param name="objectType">The type of activeObject</param>
        /// <param name="name">The name of the created activeObject</param>
        /// <param name="startParameter">The start parameter <typeparamref name="TParameter"/></param>
        /// <returns>An <typeparamref name="TInterface"/></returns>
        public static TInterface CreateChildActiveObject<TInterface, TParameter>(
            this ActiveObjectBase activeObject,
            Type objectType,
            string name,
            TParameter startParameter)
            where TInterface : class, IActiveObject
            => activeObject.InternalCreateChildActiveObjectAsync<TInterface>(() => ActiveObjectBase.Create(objectType), name, startParameter).Result;
    }
}
