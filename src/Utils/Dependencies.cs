/*
 * A static registry keeping one lazily created instance per requested type. Get returns the stored
 * instance, or constructs, stores and returns a new one. Dispose calls Dispose on every stored
 * instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Utils
{
	public class Dependencies
	{
		private static Dictionary<Type, IDependency> dependencies;

		static Dependencies()
		{
			dependencies = new Dictionary<Type, IDependency>();
		}

        /// <summary>
        /// Entries stay in the dictionary, so later Get calls return the same, already disposed
        /// instances.
        /// </summary>
        public static void Dispose()
        {
            foreach (var pair in dependencies)
            {
                pair.Value.Dispose();
            }
        }

		/// <summary>
		/// Keyed by the exact requested type; for example, every Get&lt;AudioManager&gt;() call
		/// returns one shared AudioManager.
		/// </summary>
		public static T Get<T>() where T : IDependency, new()
		{
			var type = typeof(T);

			if (dependencies.ContainsKey(type)) {
				return (T) dependencies[type];
			}

			var t = new T();
			dependencies.Add(type, t);
			return t;
		}
	}
}
