/*
 * General-purpose extension methods over sequences, dictionaries, strings, regexes, dates, JSON
 * tokens and functions, plus an asynchronous whole-file line reader. Most helpers are standalone
 * wrappers around LINQ or base-library calls. A few depend on each other: Chunk pads each group
 * through RightPad, SelectAsync awaits its tasks through WhenAll, and getCredId and getUserId use
 * IsNullOrEmpty to reject blank fields. Memoize gives each returned function its own private
 * cache.
 */
using Obsavio.Data;
using Obsavio.Data.Credentials;
using Grpc.Core;
using log4net;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Obsavio.Utilities
{
    static class Extensions {

        /// <summary>
        /// Groups elements by index / chunkLength, so five items with chunkLength 2 give [a,b],
        /// [c,d], [e], and with pad set the last becomes [e, default]. Evaluation is lazy, so a
        /// chunkLength of zero throws DivideByZeroException only when the result is enumerated.
        /// </summary>
        internal static IEnumerable<IEnumerable<T>> Chunk<T>(this IEnumerable<T> list, int chunkLength, bool pad = true) {
            return list.Select((x, i) => new {Index = i, Value = x})
                .GroupBy(x => x.Index / chunkLength)
                .Select(x => x.Select(v => v.Value))
                .Select(l => pad ? l.RightPad(chunkLength) : l);
        }

        /// <summary>
        /// Works on a copy, so the input is never changed; a sequence already at or above size
        /// comes back unchanged, not truncated.
        /// </summary>
        internal static IEnumerable<T> RightPad<T>(this IEnumerable<T> list, int size) {
            var baseList = list.ToList();
            while(baseList.Count < size) {
                baseList.Add(default(T));
            }
            return baseList;
        }

        /// <summary>
        /// Fisher–Yates shuffle of a copy: walking down from the end, each slot n-1 is swapped with
        /// a random index below n, which may be the slot itself.
        /// </summary>
        internal static IEnumerable<T> Shuffle<T>(this IEnumerable<T> list) {
            var array = list.ToArray();
            var random = new Random();
            for(var n = array.Length; n > 1; n -= 1) {
                var k = random.Next(n);
                var tmp = array[n - 1];
                array[n - 1] = array[k];
                array[k] = tmp;
            }
            return array;
        }

        public static int? NullableIndexOf<T>(this IList<T> items, T thing)
        {
            var index = items.IndexOf(thing);
            return index == -1 ? null : (int?) index;
        }

        /// <summary>
        /// Returns the index of the first element the predicate accepts, or null when none does or
        /// the list is empty.
        /// </summary>
        public static int? NullableIndexOf<T>(this IList<T> items, Func<T, bool> predicate)
        {
            for (var i = 0; i < items.Count; i++)
            {
                if (predicate(items[i])) return i;
            }
            return null;
        }

        /// <summary>
        /// Checks for null first, so the dictionary is never queried with a null key.
        /// </summary>
        public static bool NullableContainsKey<TKey, TVal>(this IDictionary<TKey, TVal> dict, TKey key) {
            return key != null && dict.ContainsKey(key);
        }

        /// <summary>
        /// Only a null key yields null; a non-null key still goes through the indexer, so a missing
        /// key fails there rather than returning null.
        /// </summary>
        public static TVal? NullableGet<TKey, TVal>(this IDictionary<TKey, TVal> dict, TKey key) where TVal : struct {
            return key != null ? dict[key] : (TVal?) null;
        }

        internal static bool TryRemove<TKey, TValue>(this ConcurrentDictionary<TKey, TValue> self, TKey key) {
            return self.TryRemove(key, out var _);
        }

        /// <summary>
        /// Folds from 1 as 31 * hash + element hash; for example [2,3] gives 31*(31*1+2)+3 = 1026,
        /// and an empty array gives 0.
        /// </summary>
        static internal int DeepHashCode<T>(this T[] a) {
            if(a.Any()) {
                return a.Aggregate(1, (int current, T b) => 31 * current + b.GetHashCode());
            } else {
                return 0;
            }
        }

        /// <summary>
        /// A new Regex is built on every call, and IsMatch succeeds on a match anywhere in s, not
        /// only a whole-string match.
        /// </summary>
        static internal bool Matches(this string s, string regexString) {
            var regex = new Regex(regexString);
            return regex.IsMatch(s);
        }

        public static bool ContainsCaseInsensitive(this string source, string toCheck)
        {
            return source.Contains(toCheck, StringComparison.OrdinalIgnoreCase);
        }

        public static bool Contains(this string source, string toCheck, StringComparison comp)
        {
            // With a null source the ?. yields null, and null >= 0 is false, so the result is
            // false.
            return source?.IndexOf(toCheck, comp) >= 0;
        }

        /// <summary>
        /// endIndex is exclusive: Slice(2,5) yields elements 2, 3 and 4. endIndex at or below
        /// startIndex yields nothing.
        /// </summary>
        public static IEnumerable<T> Slice<T>(this IEnumerable<T> e, int startIndex, int endIndex) {
            return e.Skip(startIndex).Take(endIndex - startIndex);
        }

        public static string Join(this IEnumerable<string> e, string separator) {
            return string.Join(separator, e);
        }

        /// <summary>
        /// Only the first match is checked, so the result is false when the leftmost match is
        /// shorter than the string, even if another match could cover all of it.
        /// </summary>
        public static bool IsFullMatch(this Regex pattern, string toValidate) {
            return pattern.IsMatch(toValidate) && pattern.Match(toValidate).Length == toValidate.Length;
        }

        /// <summary>
        /// self's pairs come first and DistinctBy keeps the first occurrence, so on a duplicate key
        /// self's value wins over other's. Both inputs are left unchanged.
        /// </summary>
        static internal Dictionary<TKey, TValue> AddRange<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> self, IReadOnlyDictionary<TKey, TValue> other) {
            var kvpList = self.ToList();
            kvpList.AddRange(other);
            return kvpList
                .DistinctBy(kvp => kvp.Key)
                .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
        }

        public static IEnumerable<T> Concat<T>(this IEnumerable<T> e, T item) {
            return e.Concat(new List<T>() { item });
        }

        /// <summary>
        /// Unlike ToDictionary, a repeated key overwrites the earlier value instead of throwing, so
        /// the last element wins.
        /// </summary>
        static internal Dictionary<TKey, TValue> ToDictClobber<TIn, TKey, TValue>(this IEnumerable<TIn> self, Func<TIn, TKey> keySelector, Func<TIn, TValue> valueSelector) {
            var ret = new Dictionary<TKey, TValue>();
            foreach(var value in self) {
                ret[keySelector(value)] = valueSelector(value);
            }
            return ret;
        }

        static internal IEnumerable<T> NotNulls<T>(this IEnumerable<T> enu) where T : class {
            return enu.Where(v => v != null);
        }

        /// <summary>
        /// Drops a pair when either its key or its value is null.
        /// </summary>
        static internal IEnumerable<KeyValuePair<TKey, TVal>> NotNulls<TKey, TVal>(this IEnumerable<KeyValuePair<TKey, TVal>> enu)
            where TKey : class
            where TVal : class
        {
            return enu.Where(v => v.Key != null && v.Value != null);
        }

        /// <summary>
        /// All selector calls start before any is awaited, so they run concurrently. Results keep
        /// input order, and a failed task makes the await throw.
        /// </summary>
        internal static async Task<IEnumerable<TOut>> SelectAsync<TIn, TOut>(this IEnumerable<TIn> enumer, Func<TIn, Task<TOut>> selector) {
            return await enumer.Select(selector).WhenAll();
        }

        internal static async Task<IEnumerable<T>> WhenAll<T>(this IEnumerable<Task<T>> e) {
            return await Task.WhenAll(e);
        }

        /// <summary>
        /// Only files directly in the directory are checked, and only their names are matched.
        /// </summary>
        static internal bool ContainsFile(this DirectoryInfo di, Regex matcher) {
            return di.EnumerateFiles().Any(f => matcher.IsMatch(f.Name));
        }

        /// <summary>
        /// An empty sequence gives default(T), which is 0 for numbers and null for reference types.
        /// </summary>
        static internal T MaxOrDefault<T>(this IEnumerable<T> enumerable) {
            var list = enumerable.ToList();
            if (list.Any())
            {
                return list.Max();
            } else
            {
                return default(T);
            }
        }

        /// <summary>
        /// DateTime.MinValue maps to 0; any other time before 1970 throws. The subtraction ignores
        /// DateTime.Kind, and the cast truncates, so 1970-01-01 00:00:01.5 gives 1500 and a
        /// fraction of a millisecond is dropped.
        /// </summary>
        public static long ToUnixTimeMilli(this DateTime self) {
            if(self == DateTime.MinValue) {
                return 0L;
            }
            var start = new DateTime(1970, 1, 1);
            var time = self - start;
            if(time.TotalSeconds < 0.0) {
                throw new ArgumentOutOfRangeException("Unix epoc starts January 1st, 1970");
            } else {
                return (long)time.TotalMilliseconds;
            }
        }

        /// <summary>
        /// The result has an Unspecified kind, since the 1970 start is built without one.
        /// </summary>
        public static DateTime FromUnixTimeMilli(this long self) {
            var start = new DateTime(1970, 1, 1);
            return start.AddMilliseconds(self);
        }

        /// <summary>
        /// Counts null, JSON null, empty arrays, empty objects and empty strings as empty; 0, false
        /// and whitespace strings are not.
        /// </summary>
        public static bool IsNullOrEmpty(this JToken token) {
            return (token == null) || 
                   (token.Type == JTokenType.Array && !token.HasValues) ||
                   (token.Type == JTokenType.Object && !token.HasValues) ||
                   (token.Type == JTokenType.String && token.ToString() == String.Empty) ||
                   (token.Type == JTokenType.Null);
        }

        /// <summary>
        /// An absent or empty credId yields null rather than a CredID.
        /// </summary>
        public static CredID getCredId(this JObject jObject) {
            if (!jObject.ContainsKey("credId") || IsNullOrEmpty(jObject["credId"]))
                return null;
            
            return new CredID(jObject["credId"]);
        }

        public static UserID getUserId(this JObject jObject) {
            if (!jObject.ContainsKey("userId") || IsNullOrEmpty(jObject["userId"]))
                return null;
            
            return new UserID(jObject["userId"]);
        }

        /// <summary>
        /// The cache lives in the closure, so each distinct input calls f once for the life of the
        /// returned function.
        /// </summary>
        public static Func<TIn, TOut> Memoize<TIn, TOut>(this Func<TIn, TOut> f) {
            Dictionary<TIn, TOut> cache = new Dictionary<TIn, TOut>();
            return (input) => {
                if(!cache.ContainsKey(input)) {
                    cache[input] = f(input);
                }
                return cache[input];
            };
        }

    }

    public static class FileEx {
        const int DefaultBufferSize = 4096;
        const FileOptions DefaultOptions = FileOptions.Asynchronous | FileOptions.SequentialScan;

        public static Task<string[]> ReadAllLinesAsync(string path) {
            return ReadAllLinesAsync(path, Encoding.UTF8);
        }

        /// <summary>
        /// FileShare.Read lets other readers open the file but not writers, and FileMode.Open
        /// throws if the file is absent. Lines come back without their terminators.
        /// </summary>
        public static async Task<string[]> ReadAllLinesAsync(string path, Encoding encoding) {
            var lines = new List<string>();

            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read, DefaultBufferSize, DefaultOptions))
            using (var reader = new StreamReader(stream, encoding)) {
                string line;
                while ((line = await reader.ReadLineAsync()) != null) {
                    lines.Add(line);
                }
            }

            return lines.ToArray();
        }
    }
}
