namespace Pelretro
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;

    /// <summary>
    /// Builds the compiled constructor delegates that the generic FastActivator classes cache.
    /// </summary>
    public static class FastActivator
    {
        public static Delegate BuildConstructorDelegate(bool includeNonPublic, Type objType, Type delegateType, Type[] argTypes)
        {
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | (includeNonPublic ? BindingFlags.NonPublic : 0);
            ConstructorInfo constructor = objType.GetConstructor(flags, null, argTypes, null);
            if (constructor == null)
            {
                throw new MissingMethodException(string.Format("{0} has no constructor ({1})", objType.FullName, string.Join(", ", argTypes.Select(t => t.Name))));
            }
            ParameterExpression[] parameters = argTypes.Select(t => Expression.Parameter(t)).ToArray();
            Expression body = Expression.Convert(Expression.New(constructor, parameters), typeof(object));
            return Expression.Lambda(delegateType, body, parameters).Compile();
        }
    }
}
