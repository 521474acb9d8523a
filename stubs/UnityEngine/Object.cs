// Stand-in for the Unity engine: the scene objects and components the game's scripts use.
// Messages (Awake, OnEnable, Start, Update...) are sent by the frame loop in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// This tests only for a null reference; Unity's operator also gives false for a destroyed
        /// object.
        /// </summary>
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null);

        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            if (!value) Engine.StopCoroutines(this);
            else if (Engine.awake) Wake();
        }

        // Awake the first time, then OnEnable, for each behaviour in the order it was added.
        internal void Wake()
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Wake();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour b && activeSelf && Engine.awake) b.Wake();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.activeSelf && o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.Objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal void Wake()
        {
            if (!awoken) { awoken = true; Engine.Send(this, "Awake"); }
            if (enabled && gameObject.activeSelf) Engine.Send(this, "OnEnable");
        }

        public void Invoke(string methodName, float time) => Engine.Schedule(this, After(time, methodName), false);

        IEnumerator After(float time, string methodName)
        {
            yield return new WaitForSeconds(time);
            Engine.Send(this, methodName);
        }

        public void StartCoroutine(string methodName) => Engine.Schedule(this, (IEnumerator)Engine.Send(this, methodName), true);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 eulerAngles => rotation.eulerAngles;
        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// This is always the transform's position here, whereas Unity's gives the body's world
        /// centre of mass, which can lie away from it.
        /// </summary>
        public Vector3 worldCenterOfMass => transform.position;
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer { }

    public class Animator : Behaviour { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is discarded and AddComponent never consults this attribute, whereas Unity adds
        /// the required component when the attributed one is added.
        /// </summary>
        public RequireComponent(Type type) { }
    }
}
