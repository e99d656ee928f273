// Stands in for the Unity engine (UnityEngine): GameObject, Component, Behaviour, MonoBehaviour and Transform.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _activeSelf = true;
        readonly Transform _transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            _transform = (Transform)Attach(new Transform());
            Engine.Register(this);
        }

        public Transform transform { get { return _transform; } }
        public GameObject gameObject { get { return this; } }
        public string tag = "Untagged";
        public int layer;
        /// <summary>
        /// A tag that is not defined just compares unequal here, unlike Unity, which reports an
        /// undefined tag as an error.
        /// </summary>
        public bool CompareTag(string p_tag) { return tag == p_tag; }

        #region Activity
        public bool activeSelf { get { return _activeSelf; } }
        public bool activeInHierarchy
        {
            get { return _activeSelf && !_destroyed && (_transform._parent == null || _transform._parent.gameObject.activeInHierarchy); }
        }
        /// <summary>Awake / OnEnable / OnDisable follow, as the object's activity in the hierarchy changes.</summary>
        public void SetActive(bool p_value)
        {
            if (_activeSelf == p_value) return;
            bool l_was = activeInHierarchy;
            _activeSelf = p_value;
            if (l_was != activeInHierarchy) Engine.Activation(this);
        }
        #endregion

        #region Components
        internal Component Attach(Component p_component)
        {
            p_component._gameObject = this;
            _components.Add(p_component);
            Engine.Register(p_component);
            return p_component;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type p_type)
        {
            foreach (RequireComponent l_require in p_type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!l_require.type.IsAbstract && GetComponent(l_require.type) == null) AddComponent(l_require.type);
            Component l_component = Attach((Component)Activator.CreateInstance(p_type, true));
            if (l_component is MonoBehaviour) Engine.Refresh((MonoBehaviour)l_component);
            return l_component;
        }

        public Component GetComponent(Type p_type)
        {
            foreach (Component l_c in _components) if (p_type.IsInstanceOfType(l_c)) return l_c;
            return null;
        }
        public T GetComponent<T>()
        {
            foreach (Component l_c in _components) if (l_c is T) return (T)(object)l_c;
            return default(T);
        }
        /// <summary>Depth first over this object and its children; only active ones unless asked.</summary>
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] l_all = GetComponentsInChildren<T>(includeInactive);
            return l_all.Length > 0 ? l_all[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> l_found = new List<T>();
            Collect(this, includeInactive, l_found);
            return l_found.ToArray();
        }
        static void Collect<T>(GameObject p_go, bool p_inactive, List<T> p_found)
        {
            if (!p_inactive && !p_go.activeInHierarchy) return;
            foreach (Component l_c in p_go._components) if (l_c is T) p_found.Add((T)(object)l_c);
            foreach (Transform l_child in p_go._transform._children) Collect(l_child.gameObject, p_inactive, p_found);
        }
        public T GetComponentInParent<T>()
        {
            // Inactive objects are searched too, unlike Unity, whose GetComponentInParent by
            // default looks only at active objects.
            for (Transform l_t = _transform; l_t != null; l_t = l_t._parent)
            {
                T l_c = l_t.gameObject.GetComponent<T>();
                if (l_c != null) return l_c;
            }
            return default(T);
        }
        #endregion

        #region Messages
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        /// <summary>Calls the method of that name on every script of this object (not when inactive).</summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Receive(methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        internal bool Receive(string p_method, object p_value)
        {
            bool l_received = false;
            if (activeInHierarchy)
                foreach (Component l_c in _components.ToArray())
                    if (l_c is MonoBehaviour && !l_c._destroyed) l_received |= Engine.Send((MonoBehaviour)l_c, p_method, p_value);
            return l_received;
        }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
        /// <summary>SendMessage to this object and every active child.</summary>
        public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
        {
            bool l_received = false;
            foreach (Transform l_t in GetComponentsInChildren<Transform>()) l_received |= l_t.gameObject.Receive(methodName, value);
            if (!l_received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }
        #endregion

        /// <summary>The first active object of that name; "a/b" names b under a.</summary>
        public static GameObject Find(string name)
        {
            string[] l_path = name.Trim('/').Split('/');
            foreach (GameObject l_go in Engine.Objects)
            {
                if (!l_go.activeInHierarchy) continue;
                Transform l_t = l_go.transform;
                int l_i = l_path.Length - 1;
                while (l_i >= 0 && l_t != null && l_t.name == l_path[l_i]) { l_t = l_t._parent; l_i--; }
                if (l_i < 0 && (!name.StartsWith("/") || l_t == null)) return l_go;
            }
            return null;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject _gameObject;
        public GameObject gameObject { get { return _gameObject; } }
        public Transform transform { get { return _gameObject.transform; } }
        public override string name { get { return _gameObject.name; } set { _gameObject.name = value; } }
        public string tag { get { return _gameObject.tag; } set { _gameObject.tag = value; } }
        public bool CompareTag(string p_tag) { return _gameObject.tag == p_tag; }
        public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return _gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return _gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return _gameObject.GetComponentInParent<T>(); }
        public void SendMessage(string methodName, SendMessageOptions options) { _gameObject.SendMessage(methodName, options); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { _gameObject.BroadcastMessage(methodName, options); }
    }

    public class Behaviour : Component
    {
        internal bool _enabled = true;
        /// <summary>For a script, OnEnable / OnDisable follow when this changes on an active object.</summary>
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (this is MonoBehaviour) Engine.Refresh((MonoBehaviour)this);
            }
        }
        public bool isActiveAndEnabled { get { return _enabled && _gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool _awoken, _started, _onEnabled;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public void StopAllCoroutines() { Engine.StopCoroutines(this); }
    }

    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform _parent;
        [NonSerialized] internal readonly List<Transform> _children = new List<Transform>();
        internal Vector3 _localPosition;
        internal Quaternion _localRotation = Quaternion.identity;
        internal Vector3 _localScale = Vector3.one;

        #region Local and world placement (through the parents' position, rotation and scale)
        public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }
        public Quaternion localRotation { get { return _localRotation; } set { _localRotation = value; } }
        public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }
        public Vector3 localEulerAngles { get { return _localRotation.eulerAngles; } set { _localRotation = Quaternion.Euler(value); } }
        public Vector3 position
        {
            get { return _parent == null ? _localPosition : _parent.TransformPoint(_localPosition); }
            set { _localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return _parent == null ? _localRotation : _parent.rotation * _localRotation; }
            set { _localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }
        public Vector3 lossyScale { get { return _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 TransformPoint(Vector3 p_point)
        {
            Vector3 l_p = _localPosition + _localRotation * Vector3.Scale(_localScale, p_point);
            return _parent == null ? l_p : _parent.TransformPoint(l_p);
        }
        public Vector3 InverseTransformPoint(Vector3 p_point)
        {
            Vector3 l_p = _parent == null ? p_point : _parent.InverseTransformPoint(p_point);
            return Divide(Quaternion.Inverse(_localRotation) * (l_p - _localPosition), _localScale);
        }

        static Vector3 Divide(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
        }
        #endregion

        #region Hierarchy
        public Transform parent { get { return _parent; } set { SetParent(value, true); } }
        public void SetParent(Transform p_parent) { SetParent(p_parent, true); }
        /// <summary>Moves under p_parent (keeping the world placement when asked); activity messages follow.</summary>
        public void SetParent(Transform p_parent, bool worldPositionStays)
        {
            if (p_parent == _parent || (p_parent != null && p_parent.IsChildOf(this))) return;
            bool l_was = gameObject.activeInHierarchy;
            Vector3 l_position = position, l_scale = lossyScale;
            Quaternion l_rotation = rotation;
            if (_parent != null) _parent._children.Remove(this);
            _parent = p_parent;
            if (p_parent != null) p_parent._children.Add(this);
            if (worldPositionStays)
            {
                position = l_position;
                rotation = l_rotation;
                _localScale = p_parent == null ? l_scale : Divide(l_scale, p_parent.lossyScale);
            }
            if (l_was != gameObject.activeInHierarchy) Engine.Activation(gameObject);
        }
        public bool IsChildOf(Transform p_parent)
        {
            for (Transform l_t = this; l_t != null; l_t = l_t._parent) if (l_t == p_parent) return true;
            return false;
        }
        public int childCount { get { return _children.Count; } }
        public Transform GetChild(int index) { return _children[index]; }
        public IEnumerator GetEnumerator() { return _children.ToArray().GetEnumerator(); }
        #endregion
    }
}
