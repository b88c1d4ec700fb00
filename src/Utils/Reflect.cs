/*
 * Finds concrete classes in the assembly that contains Reflect, excluding the given type itself,
 * and can return their full names instead of the types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Utils
{
    public static class Reflect
    {
        public static IEnumerable<Type> AllTypesFrom<T>(bool checkInterfaces = false)
        {
            return AllTypesFrom(typeof(T), checkInterfaces);
        }

        public static IEnumerable<Type> AllTypesFrom(Type type, bool checkInterfaces = false)
        {
            var scriptsAssembly = Assembly.GetAssembly(typeof(Reflect));
            // && binds tighter than ||, so a type matches when it is assignable to type, or, with
            // checkInterfaces, when one of its interfaces is.
            return scriptsAssembly.GetTypes().Where(
                t => !t.IsInterface && !t.IsAbstract && t != type && (
                    checkInterfaces && t.GetInterfaces().Any(i => type.IsAssignableFrom(i)) ||
                    type.IsAssignableFrom(t)));
        }

        public static IEnumerable<string> AllTypeStringsFrom<T>(bool checkInterfaces = false)
        {
            return AllTypeStringsFrom(typeof(T), checkInterfaces);
        }

        public static IEnumerable<string> AllTypeStringsFrom(Type type, bool checkInterfaces = false)
        {
            // Each FullName includes the namespace and follows the order of the types yielded
            // here.
            var allTypes = AllTypesFrom(type);
            var allTypeStrings = new List<string>();
            foreach (var t in allTypes)
            {
                allTypeStrings.Add(t.FullName);
            }

            return allTypeStrings;
        }
    }
}
