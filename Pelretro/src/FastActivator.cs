/*
 * Creates objects through constructor delegates that are built once per target type and then
 * reused, for constructors taking one to four arguments. Each generic class keeps its own static
 * dictionary from target type to a typed Func. CreateInstance builds the argument type array from
 * the type parameters, asks GetConstructor for the delegate and invokes it. On a cache miss
 * GetConstructor calls FastActivator.BuildConstructorDelegate and stores the result, so only the
 * first call for a type pays for building it.
 */
namespace Pelretro
{
    using System;
    using System.Collections.Generic;

    public static class FastActivator<T1>
    {
        /// <summary>
        /// There is one dictionary per closed generic type, so FastActivator&lt;string&gt; and
        /// FastActivator&lt;int&gt; never share entries. The key is only the target type, so the
        /// argument types and includeNonPublic of the first call for a type decide the delegate
        /// every later call gets.
        /// </summary>
        private static Dictionary<Type, Func<T1, object>> constructorCache = new Dictionary<Type, Func<T1, object>>();

        public static object CreateInstance(bool includeNonPublic, Type objType, T1 arg1)
        {
            // The argument types come from T1, not from arg1's runtime type, so a derived argument
            // still selects the constructor declared for T1.
            return GetConstructor(includeNonPublic, objType, new Type[] { typeof(T1) })(arg1);
        }

        /// <summary>
        /// argTypes and includeNonPublic are used only on a miss; a hit returns the stored delegate
        /// whatever they are. The cast throws InvalidCastException if the built delegate is not a
        /// Func&lt;T1, object&gt;.
        /// </summary>
        public static Func<T1, object> GetConstructor(bool includeNonPublic, Type objType, Type[] argTypes)
        {
            Func<T1, object> foundConstructor;
            lock (constructorCache)
            {
                if (!constructorCache.TryGetValue(objType, out foundConstructor))
                {
                    foundConstructor = (Func<T1, object>)FastActivator.BuildConstructorDelegate(includeNonPublic, objType, typeof(Func<T1, object>), argTypes);
                    constructorCache.Add(objType, foundConstructor);
                }
            }
            return foundConstructor;
        }
    }

    /// <summary>
    /// Same scheme as the one-argument class but with two constructor arguments, and with its own
    /// cache, separate from the other arities.
    /// </summary>
    public static class FastActivator<T1, T2>
    {
        private static Dictionary<Type, Func<T1, T2, object>> constructorCache = new Dictionary<Type, Func<T1, T2, object>>();

        public static object CreateInstance(bool includeNonPublic, Type objType, T1 arg1, T2 arg2)
        {
            return GetConstructor(includeNonPublic, objType, new Type[] { typeof(T1), typeof(T2) })(arg1, arg2);
        }

        public static Func<T1, T2, object> GetConstructor(bool includeNonPublic, Type objType, Type[] argTypes)
        {
            Func<T1, T2, object> foundConstructor;
            lock (constructorCache)
            {
                if (!constructorCache.TryGetValue(objType, out foundConstructor))
                {
                    foundConstructor = (Func<T1, T2, object>)FastActivator.BuildConstructorDelegate(includeNonPublic, objType, typeof(Func<T1, T2, object>), argTypes);
                    constructorCache.Add(objType, foundConstructor);
                }
            }
            return foundConstructor;
        }
    }

    /// <summary>
    /// Three-argument variant of the same cached delegate lookup, keyed by target type alone.
    /// </summary>
    public static class FastActivator<T1, T2, T3>
    {
        private static Dictionary<Type, Func<T1, T2, T3, object>> constructorCache = new Dictionary<Type, Func<T1, T2, T3, object>>();

        public static object CreateInstance(bool includeNonPublic, Type objType, T1 arg1, T2 arg2, T3 arg3)
        {
            return GetConstructor(includeNonPublic, objType, new Type[] { typeof(T1), typeof(T2), typeof(T3) })(arg1, arg2, arg3);
        }

        public static Func<T1, T2, T3, object> GetConstructor(bool includeNonPublic, Type objType, Type[] argTypes)
        {
            Func<T1, T2, T3, object> foundConstructor;
            lock (constructorCache)
            {
                if (!constructorCache.TryGetValue(objType, out foundConstructor))
                {
                    foundConstructor = (Func<T1, T2, T3, object>)FastActivator.BuildConstructorDelegate(includeNonPublic, objType, typeof(Func<T1, T2, T3, object>), argTypes);
                    constructorCache.Add(objType, foundConstructor);
                }
            }
            return foundConstructor;
        }
    }

    /// <summary>
    /// Four-argument variant; the argument order of CreateInstance must match the constructor's
    /// parameter order given by T1 to T4.
    /// </summary>
    public static class FastActivator<T1, T2, T3, T4>
    {
        private static Dictionary<Type, Func<T1, T2, T3, T4, object>> constructorCache = new Dictionary<Type, Func<T1, T2, T3, T4, object>>();

        public static object CreateInstance(bool includeNonPublic, Type objType, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            return GetConstructor(includeNonPublic, objType, new Type[] { typeof(T1), typeof(T2), typeof(T3), typeof(T4) })(arg1, arg2, arg3, arg4);
        }

        public static Func<T1, T2, T3, T4, object> GetConstructor(bool includeNonPublic, Type objType, Type[] argTypes)
        {
            Func<T1, T2, T3, T4, object> foundConstructor;
            lock (constructorCache)
            {
                if (!constructorCache.TryGetValue(objType, out foundConstructor))
                {
                    foundConstructor = (Func<T1, T2, T3, T4, object>)FastActivator.BuildConstructorDelegate(includeNonPublic, objType, typeof(Func<T1, T2, T3, T4, object>), argTypes);
                    constructorCache.Add(objType, foundConstructor);
                }
            }
            return foundConstructor;
        }
    }
}
