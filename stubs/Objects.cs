// A stand-in for the Unity engine's objects (not the engine): game objects, their components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        // A copy of the whole hierarchy; references inside it point at the copy.
        public static GameObject Instantiate(GameObject original) =>
            Engine.Copy(original, original.transform.position, original.transform.rotation);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) =>
            Engine.Copy(original, position, rotation);

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                Engine.doomed.Add(gameObject);
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true, inScene;

        // Like Unity, a new object is put in the scene; the host takes prefabs out with Engine.Remove.
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (inScene && component is MonoBehaviour behaviour)
            {
                Engine.Call(behaviour, "Awake");
            }
            return component;
        }

        // Calls the method of that name on every script of this object, whatever its visibility.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                Engine.Call(behaviour, methodName, value);
            }
        }

        public static GameObject Find(string name) =>
            Engine.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.Objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() where T : Component =>
            GetComponent<T>() ?? transform.children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Engine.After(this, time, () => Engine.Call(this, methodName));

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    // Positions are kept relative to the parent; rotation and scale are the object's own.
    public class Transform : Component
    {
        internal Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        // For the host, which lays out the hierarchy; a child of a prefab is part of the prefab.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                if (value != null && !value.gameObject.inScene)
                {
                    Engine.Remove(gameObject);
                }
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void Rotate(Vector3 axis, float angle) => rotation.eulerAngles += axis * angle;
    }
}
