/*
 * Holds one instance per type in a static dictionary keyed by the type argument T, so every caller
 * in the process shares the same mappings. Map must run for a type before GetService is asked for
 * it.
 */
using System.Collections.Generic;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace IXVEVO.BRIBERIX.V4.Common.Services
{
    /// <summary>
    /// Centralized service location
    /// These can both be unit test overridden, and also initialized/modified in adapter
    /// </summary>
    public static class ServiceLocator
    {
        static readonly IDictionary<object, object> Services = new Dictionary<object, object>();

        public static T GetService<T>()
        {
            if (!Services.ContainsKey(typeof (T)))
            {
                throw new KeyNotFoundException(string.Format(CultureInfo.InvariantCulture, "key {0} not found", typeof (T)));
            }

            return (T)Services[typeof (T)];
        }

        public static void Map<T>(T instance)
        {
            // Map replaces an earlier mapping rather than failing on the duplicate key. The key is
            // T itself, so Map<ILogger>(new FileLogger(...)) is found by GetService<ILogger>() but
            // not by GetService<FileLogger>().
            if (Services.ContainsKey(typeof(T)))
            {
                Services.Remove(typeof(T));
            }
            Services.Add(typeof(T),instance);
        }

#pragma warning disable 169
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Needed for unit tests only, don't want it used elsewhere")]
        static void Clear()
        {
            // After this, every GetService call throws until the types are mapped again.
            Services.Clear();
        }
#pragma warning restore 169
    }
}
