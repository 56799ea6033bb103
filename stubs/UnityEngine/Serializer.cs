// Stand-in for the engine's serializer: the field defaults a freshly created script gets, and the
// field copy that Instantiate makes, with references inside the copied hierarchy pointing into the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    static class Serializer
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static IEnumerable<FieldInfo> AllFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                if (t == typeof(MonoBehaviour) || t == typeof(Component) || t == typeof(Object)) continue;
                foreach (FieldInfo f in t.GetFields(Fields)) yield return f;
            }
        }

        /// <summary>A field the engine saves with a scene: public or [SerializeField], of a type it can hold.</summary>
        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsNotSerialized) return false;
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) return false;
            return IsSerializable(f.FieldType);
        }

        static bool IsSerializable(Type t)
        {
            // Nested arrays and lists such as int[][] or List<List<int>> count as serialized here,
            // though Unity does not serialize such types.
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(t.GetGenericArguments()[0]);
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsValueType) return Engine.IsEngineType(t) || t.IsSerializable;
            return IsSerializableClass(t);
        }

        static bool IsSerializableClass(Type t)
        {
            return t.IsClass && !t.IsAbstract && t.IsSerializable && !typeof(Object).IsAssignableFrom(t)
                && !t.IsGenericType && t != typeof(string) && !t.IsArray && t.GetConstructor(Type.EmptyTypes) != null
                && t.Assembly != typeof(object).Assembly;
        }

        /// <summary>Empty arrays, lists and strings, and created [Serializable] classes, as a new script gets them.</summary>
        internal static void InitFields(object target, int depth)
        {
            // Nesting stops past depth 7 here, where Unity's serialization depth limit is 10.
            if (depth > 7) return;
            foreach (FieldInfo f in AllFields(target.GetType()))
            {
                if (!IsSerialized(f) || f.GetValue(target) != null) continue;
                Type t = f.FieldType;
                if (t == typeof(string)) f.SetValue(target, "");
                else if (t.IsArray) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(t));
                else if (IsSerializableClass(t))
                {
                    object value = Activator.CreateInstance(t);
                    InitFields(value, depth + 1);
                    f.SetValue(target, value);
                }
            }
        }

        /// <summary>Copies a script's fields onto its clone: engine components whole, scripts their serialized fields.</summary>
        internal static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            bool engine = Engine.IsEngineType(from.GetType());
            foreach (FieldInfo f in AllFields(from.GetType()))
            {
                if (f.IsStatic || f.IsInitOnly) continue;
                if (!engine && !IsSerialized(f) && f.DeclaringType != typeof(Behaviour)) continue;
                f.SetValue(to, Copy(f.GetValue(from), map, 0));
            }
        }

        static object Copy(object value, Dictionary<object, object> map, int depth)
        {
            // A struct is returned as it is, so an Object reference inside a serialized struct
            // keeps pointing at the original, where Unity's Instantiate would point it into the
            // copy.
            if (value == null || value is string || value.GetType().IsValueType || depth > 7) return value;
            object mapped;
            if (value is Object) return map.TryGetValue(value, out mapped) ? mapped : value;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Copy(array.GetValue(i), map, depth + 1), i);
                return copy;
            }
            Type t = value.GetType();
            if (value is IDictionary dictionary)
            {
                var copy = (IDictionary)Activator.CreateInstance(t);
                foreach (DictionaryEntry entry in dictionary) copy[entry.Key] = Copy(entry.Value, map, depth + 1);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)value) list.Add(Copy(item, map, depth + 1));
                return list;
            }
            if (IsSerializableClass(t))
            {
                object copy = Activator.CreateInstance(t);
                foreach (FieldInfo f in AllFields(t).Where(IsSerialized)) f.SetValue(copy, Copy(f.GetValue(value), map, depth + 1));
                return copy;
            }
            return value;
        }
    }
}
