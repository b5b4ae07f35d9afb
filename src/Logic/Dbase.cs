using System;
using System.Collections.Generic;
using Logic.LPC;

namespace Logic
{
    /// <summary>
    /// 数据库：一个映射，按 "a/b/c" 这样的路径读写嵌套的映射。
    /// Trigger fields watch top-level fields: when Set, Delete, Aborb, Clear or ReplaceEntireDbase
    /// changes one of them, the registered Task runs once with the names of the changed fields.
    /// </summary>
    public class Dbase
    {
        private LPCMapping data;

        private class TriggerField
        {
            public string id;
            public string[] fields;
            public Task cb;
        }

        private List<TriggerField> triggers = new List<TriggerField>();

        /// <summary>
        /// Called on any change; the baggage that carries the owner listens to it.
        /// </summary>
        internal Action onChange;

        public Dbase()
            : this(new LPCMapping())
        {
        }

        /// <summary>
        /// The mapping is kept as it is, not copied.
        /// </summary>
        public Dbase(LPCMapping data)
        {
            this.data = data ?? new LPCMapping();
        }

        public Dbase(LPCValue data)
            : this(data.AsMapping)
        {
        }

        public LPCMapping QueryEntireDbase()
        {
            return data;
        }

        public void ReplaceEntireDbase(LPCMapping m)
        {
            List<object> changed = data.Keys;
            data = m ?? new LPCMapping();
            foreach (object key in data.Keys)
            {
                if (!changed.Contains(key))
                    changed.Add(key);
            }
            Fire(changed);
        }

        public LPCValue Query(string path)
        {
            return ExpressQuery(path, data);
        }

        /// <summary>
        /// A bare dbase has no class template, so the flag makes no difference here (see
        /// Property.Query).
        /// </summary>
        public LPCValue Query(string path, bool raw)
        {
            return ExpressQuery(path, data);
        }

        public T Query<T>(string path)
        {
            return Convert<T>(Query(path), Default<T>());
        }

        public T Query<T>(string path, T def)
        {
            return Convert<T>(Query(path), def);
        }

        public T Query<T>(string path, bool raw)
        {
            return Convert<T>(Query(path, raw), Default<T>());
        }

        public void Set(string path, LPCValue v)
        {
            ExpressSet(path, data, v);
            Fire(TopField(path));
        }

        public void Set(string path, int v)
        {
            Set(path, LPCValueFactory.Create(v));
        }

        public void Set(string path, float v)
        {
            Set(path, LPCValueFactory.Create(v));
        }

        public void Set(string path, string v)
        {
            Set(path, v == null ? null : LPCValueFactory.Create(v));
        }

        public void Delete(string path)
        {
            ExpressSet(path, data, (LPCValue)null);
            Fire(TopField(path));
        }

        public void Clear()
        {
            List<object> changed = data.Keys;
            data.Clear();
            Fire(changed);
        }

        /// <summary>
        /// 吸收：merges a server update. Each top-level key of m replaces the one here.
        /// </summary>
        public void Aborb(LPCMapping m)
        {
            if (m == null)
                return;
            List<object> changed = m.Keys;
            foreach (object key in changed)
            {
                if (key is int)
                    data[(int)key] = m[(int)key];
                else
                    data[(string)key] = m[(string)key];
            }
            Fire(changed);
        }

        /// <summary>
        /// A new registration under the same id and fields replaces the old one; one id may hold
        /// triggers of several fields, which RemoveTriggerField removes together.
        /// </summary>
        public void RegisterTriggerField(string id, string[] fields, Task cb)
        {
            triggers.RemoveAll(t => t.id == id && string.Join(",", t.fields) == string.Join(",", fields));
            TriggerField t = new TriggerField();
            t.id = id;
            t.fields = fields;
            t.cb = cb;
            triggers.Add(t);
        }

        public void RemoveTriggerField(string id)
        {
            triggers.RemoveAll(t => t.id == id);
        }

        private static List<object> TopField(string path)
        {
            List<object> result = new List<object>();
            result.Add(path.Split('/')[0]);
            return result;
        }

        private void Fire(List<object> changed)
        {
            if (changed.Count == 0)
                return;
            if (onChange != null)
                onChange();
            // A callback may register or remove triggers, so a copy is walked.
            foreach (TriggerField t in triggers.ToArray())
            {
                List<object> hit = new List<object>();
                foreach (object key in changed)
                {
                    if (Array.IndexOf(t.fields, key.ToString()) >= 0)
                        hit.Add(key.ToString());
                }
                if (hit.Count > 0 && t.cb != null)
                    t.cb.Run(hit.ToArray());
            }
        }

        internal static T Default<T>()
        {
            if (typeof(T) == typeof(string))
                return (T)(object)string.Empty;
            return default(T);
        }

        /// <summary>
        /// An LPC value as T: int and float take either number, bool is an int other than 0,
        /// string a string, LPCValue and object the value itself. A missing value, or one of
        /// another kind, gives def.
        /// </summary>
        internal static T Convert<T>(LPCValue v, T def)
        {
            if (v == null)
                return def;
            Type t = typeof(T);
            bool number = v.IsInt || v.IsFloat;
            if (t == typeof(int))
                return number ? (T)(object)v.AsInt : def;
            if (t == typeof(float))
                return number ? (T)(object)v.AsFloat : def;
            if (t == typeof(bool))
                return number ? (T)(object)(v.AsInt != 0) : def;
            if (t == typeof(string))
                return v.IsString ? (T)(object)v.AsString : def;
            if (t == typeof(LPCValue) || t == typeof(object))
                return (T)(object)v;
            if (t == typeof(LPCMapping))
                return v.IsMapping ? (T)(object)v.AsMapping : def;
            if (t == typeof(LPCArray))
                return v.IsArray ? (T)(object)v.AsArray : def;
            return def;
        }

        /// <summary>
        /// One step of a path: the string key, or else the int key that the segment spells.
        /// </summary>
        private static LPCValue Step(LPCMapping m, string segment)
        {
            LPCValue v = m[segment];
            int i;
            if (v == null && int.TryParse(segment, out i))
                v = m[i];
            return v;
        }

        public static LPCValue ExpressQuery(string path, LPCMapping m)
        {
            if (path == null || m == null)
                return null;
            // A trailing '/' ("score_table/attrib_bonus/") names the same value.
            string[] segments = path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            LPCValue v = null;
            for (int n = 0; n < segments.Length; n++)
            {
                if (n > 0)
                {
                    if (!v.IsMapping)
                        return null;
                    m = v.AsMapping;
                }
                v = Step(m, segments[n]);
                if (v == null)
                    return null;
            }
            return v;
        }

        public static T ExpressQuery<T>(string path, LPCMapping m, T def)
        {
            return Convert<T>(ExpressQuery(path, m), def);
        }

        /// <summary>
        /// Sets the value at path, making the mappings on the way; a value that is in the way and
        /// is no mapping is replaced by one. A null value removes the last key.
        /// </summary>
        public static void ExpressSet(string path, LPCMapping m, LPCValue v)
        {
            string[] segments = path.Split('/');
            for (int n = 0; n < segments.Length - 1; n++)
            {
                LPCValue next = Step(m, segments[n]);
                if (next == null || !next.IsMapping)
                {
                    if (v == null)
                        return;
                    next = LPCValueFactory.CreateMapping();
                    Put(m, segments[n], next);
                }
                m = next.AsMapping;
            }
            Put(m, segments[segments.Length - 1], v);
        }

        public static void ExpressSet(string path, LPCMapping m, string v)
        {
            ExpressSet(path, m, v == null ? null : LPCValueFactory.Create(v));
        }

        // A segment that names an existing int key writes that key.
        private static void Put(LPCMapping m, string segment, LPCValue v)
        {
            int i;
            if (!m.ContainsKey(segment) && int.TryParse(segment, out i) && m.ContainsKey(i))
                m[i] = v;
            else
                m[segment] = v;
        }
    }
}
