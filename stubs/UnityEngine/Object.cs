// Stands in for the Unity engine (UnityEngine): Object, its null semantics, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Only two flags are declared here, with Unity's values; Unity's enum has more members.
    /// </summary>
    [Flags]
    public enum HideFlags { DontSave = 52, HideAndDontSave = 61 }

    public class Object
    {
        static int s_nextId;
        [NonSerialized] readonly int _id = ++s_nextId;
        [NonSerialized] internal bool _destroyed;
        internal string _name = "";
        internal HideFlags _hideFlags;

        public virtual string name { get { return _name; } set { _name = value; } }
        public HideFlags hideFlags { get { return _hideFlags; } set { _hideFlags = value; } }
        public int GetInstanceID() { return _id; }

        #region Null semantics: a destroyed object equals null
        static bool Alive(Object o) { return (object)o != null && !o._destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if ((object)a == null || (object)b == null) return !Alive(a) && !Alive(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && !Alive(this); }
        public override int GetHashCode() { return _id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
        #endregion

        #region Destroy
        public static void Destroy(Object p_object) { Destroy(p_object, 0f); }
        /// <summary>Destroyed at the end of the frame (or the first frame end after the delay, in game time).</summary>
        public static void Destroy(Object p_object, float p_delay)
        {
            if ((object)p_object != null) Engine.QueueDestroy(p_object, Time.time + p_delay);
        }
        public static void DestroyImmediate(Object p_object) { if ((object)p_object != null) Engine.DestroyNow(p_object); }
        #endregion

        #region Find
        public static Object FindObjectOfType(Type p_type)
        {
            Object[] l_all = FindObjectsOfType(p_type);
            return l_all.Length > 0 ? l_all[0] : null;
        }
        /// <summary>Components (or GameObjects) of that type on active scene objects, but those flagged DontSave.</summary>
        public static Object[] FindObjectsOfType(Type p_type)
        {
            List<Object> l_found = new List<Object>();
            foreach (GameObject l_go in Engine.Objects)
            {
                if (!l_go.activeInHierarchy) continue;
                if (p_type.IsInstanceOfType(l_go) && Saved(l_go)) l_found.Add(l_go);
                foreach (Component l_c in l_go._components)
                    if (p_type.IsInstanceOfType(l_c) && Saved(l_c)) l_found.Add(l_c);
            }
            return l_found.ToArray();
        }
        static bool Saved(Object p_o) { return (p_o._hideFlags & HideFlags.DontSave) != HideFlags.DontSave; }
        #endregion

        #region Instantiate
        public static Object Instantiate(Object original) { return Clone(original, false, Vector3.zero, Quaternion.identity); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, true, position, rotation); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }

        /// <summary>
        /// Deep copy as Unity's: the GameObject tree with its components; their public and [SerializeField]
        /// fields (engine components: all their state) copied, references into the copied tree pointing at the
        /// copies; the copy is awoken when it is first active in the hierarchy.
        /// </summary>
        static Object Clone(Object p_original, bool p_place, Vector3 p_position, Quaternion p_rotation)
        {
            if (p_original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject l_source = p_original as GameObject ?? (p_original is Component ? ((Component)p_original).gameObject : null);
            Dictionary<object, object> l_map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            if (l_source == null)
            {
                Object l_asset = (Object)New(p_original.GetType());
                CopyFields(p_original, l_asset, l_map, 0);
                l_asset.name = p_original.name + "(Clone)";
                return l_asset;
            }
            List<KeyValuePair<Component, Component>> l_pairs = new List<KeyValuePair<Component, Component>>();
            GameObject l_copy = CopyTree(l_source, l_map, l_pairs);
            l_copy._activeSelf = false;
            l_copy.name = l_source.name + "(Clone)";
            foreach (KeyValuePair<Component, Component> l_pair in l_pairs) CopyFields(l_pair.Key, l_pair.Value, l_map, 0);
            Transform l_t = l_copy.transform;
            if (p_place) { l_t.position = p_position; l_t.rotation = p_rotation; }
            else { l_t.localPosition = l_source.transform.position; l_t.localRotation = l_source.transform.rotation; }
            l_copy.SetActive(l_source._activeSelf);
            return (Object)l_map[p_original];
        }

        static GameObject CopyTree(GameObject p_source, Dictionary<object, object> p_map, List<KeyValuePair<Component, Component>> p_pairs)
        {
            GameObject l_go = new GameObject(p_source.name);
            l_go._activeSelf = p_source._activeSelf;
            l_go.tag = p_source.tag;
            l_go.layer = p_source.layer;
            l_go.hideFlags = p_source.hideFlags;
            p_map[p_source] = l_go;
            foreach (Component l_c in p_source._components)
            {
                Component l_new = l_c is Transform ? l_go.transform : l_go.Attach((Component)Activator.CreateInstance(l_c.GetType(), true));
                p_map[l_c] = l_new;
                p_pairs.Add(new KeyValuePair<Component, Component>(l_c, l_new));
            }
            foreach (Transform l_child in p_source.transform._children)
            {
                Transform l_t = CopyTree(l_child.gameObject, p_map, p_pairs).transform;
                l_t._parent = l_go.transform;
                l_go.transform._children.Add(l_t);
            }
            return l_go;
        }

        static object New(Type p_type)
        {
            return p_type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(p_type, true) : RuntimeHelpers.GetUninitializedObject(p_type);
        }

        static readonly Assembly s_engine = typeof(Object).Assembly;

        /// <summary>Unity's serialisation rules for scripts; every stored field for the engine's own types.</summary>
        static void CopyFields(object p_from, object p_to, Dictionary<object, object> p_map, int p_depth)
        {
            for (Type l_t = p_from.GetType(); l_t != null && l_t != typeof(object); l_t = l_t.BaseType)
            {
                bool l_engine = l_t.Assembly == s_engine;
                foreach (FieldInfo l_f in l_t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (l_f.IsDefined(typeof(NonSerializedAttribute), false) || l_f.IsInitOnly) continue;
                    if (!l_engine && (!(l_f.IsPublic || l_f.IsDefined(typeof(SerializeField), false)) || !Serializable(l_f.FieldType))) continue;
                    l_f.SetValue(p_to, CopyValue(l_f.GetValue(p_from), p_map, p_depth));
                }
            }
        }

        static bool Serializable(Type p_t)
        {
            if (p_t.IsPrimitive || p_t.IsEnum || p_t == typeof(string) || typeof(Object).IsAssignableFrom(p_t)) return true;
            if (p_t.IsArray) return p_t.GetArrayRank() == 1 && Serializable(p_t.GetElementType());
            if (p_t.IsGenericType && p_t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(p_t.GetGenericArguments()[0]);
            if (p_t.Assembly == s_engine) return p_t.IsValueType;
            return p_t.Assembly != typeof(object).Assembly && !p_t.IsAbstract && !p_t.IsInterface
                && p_t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(p_t);
        }

        static object CopyValue(object p_value, Dictionary<object, object> p_map, int p_depth)
        {
            // A null field of a plain serializable class stays null in the copy, whereas Unity's
            // serialization fills such a field with a new instance.
            if (p_value == null || p_value is string || p_value.GetType().IsValueType) return p_value;
            object l_mapped;
            if (p_value is Object) return p_map.TryGetValue(p_value, out l_mapped) ? l_mapped : p_value;
            if (p_value is Array)
            {
                Array l_from = (Array)p_value;
                Array l_array = Array.CreateInstance(l_from.GetType().GetElementType(), l_from.Length);
                for (int l_i = 0; l_i < l_from.Length; l_i++) l_array.SetValue(CopyValue(l_from.GetValue(l_i), p_map, p_depth), l_i);
                return l_array;
            }
            if (p_value is IList)
            {
                IList l_list = (IList)Activator.CreateInstance(p_value.GetType());
                foreach (object l_item in (IList)p_value) l_list.Add(CopyValue(l_item, p_map, p_depth));
                return l_list;
            }
            // Nested plain class copies stop after seven levels and come back null, where Unity's
            // serialization depth limit is ten.
            if (p_depth >= 7) return null;
            // One plain object reached through several fields maps to one shared copy, unlike
            // Unity, which gives each such field its own separate copy.
            if (p_map.TryGetValue(p_value, out l_mapped)) return l_mapped;
            Type l_type = p_value.GetType();
            object l_copy = New(l_type);
            p_map[p_value] = l_copy;
            CopyFields(p_value, l_copy, p_map, p_depth + 1);
            return l_copy;
        }
        #endregion
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type type { get; }
        public RequireComponent(Type p_type) { type = p_type; }
    }
}
