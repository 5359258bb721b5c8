// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform, RectTransform, RequireComponent): only what src/ calls,
// plus AddComponent and SendMessage, by which a host does the engine's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>
        /// This bool conversion and these operators check only the reference, while Unity's also
        /// treat a destroyed object as null.
        /// </summary>
        public static implicit operator bool(Object exists)
        {
            return !ReferenceEquals(exists, null);
        }
        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b)
        {
            return !ReferenceEquals(a, b);
        }
        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Unity clones the original's components and children. This stub makes a bare object with
        /// a Transform and copies only the name plus "(Clone)", the tag, the active flag, the
        /// position and the rotation.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.SetActive(original.activeSelf);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        bool activeSelfFlag = true;
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            AddComponent<Transform>();
            SceneManager.objects.Add(this);
        }

        /// <summary>
        /// Unity calls Awake on a new MonoBehaviour of an active object during AddComponent. This
        /// stub calls nothing, so a host must send Start itself.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            foreach(RequireComponent required in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
            {
                if(!components.Any(c => required.requiredComponent.IsInstanceOfType(c)))
                {
                    Component needed = (Component)Activator.CreateInstance(required.requiredComponent);
                    needed.gameObject = this;
                    components.Add(needed);
                }
            }
            T component = new T();
            component.gameObject = this;
            if(component is Transform)
            {
                components.Remove(transform);
                transform = component as Transform;
            }
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// This stub also searches inactive children, which Unity's default GetComponentInChildren
        /// skips.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T own = GetComponent<T>();
            if(own != null)
                return own;
            return transform.children.Select(child => child.gameObject.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);
        }

        /// <summary>
        /// This only stores the flag; Unity also calls OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelfFlag = value;
        }
        public bool activeSelf { get { return activeSelfFlag; } }
        public bool activeInHierarchy
        {
            get { return activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public static GameObject Find(string name)
        {
            return SceneManager.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        /// <summary>
        /// Calls the named method, public or private, on every MonoBehaviour of this object.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            // With no matching method nothing happens here, while Unity's default SendMessage logs
            // a no-receiver error.
            object[] arguments = value == null ? new object[0] : new[] { value };
            foreach(MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                for(Type type = behaviour.GetType(); type != null; type = type.BaseType)
                {
                    MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == arguments.Length);
                    if(method != null)
                    {
                        method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
                        break;
                    }
                }
            }
        }

        internal IEnumerable<Component> allComponents { get { return components; } }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type requiredComponent;
        public RequireComponent(Type requiredComponent)
        {
            this.requiredComponent = requiredComponent;
        }
    }

    /// <summary>
    /// Holds world values: a child keeps its own position and rotation when its parent moves.
    /// </summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if(parentTransform != null)
                    parentTransform.children.Remove(this);
                parentTransform = value;
                if(value != null)
                    value.children.Add(this);
            }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Rotate(Vector3 axis, float angle)
        {
            rotation = rotation * Quaternion.AngleAxis(angle, axis);
        }
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation = rotation * Quaternion.Euler(new Vector3(xAngle, yAngle, zAngle));
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position, Vector3.up);
        }
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            rotation = Quaternion.LookRotation(worldPosition - position, worldUp);
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }
    }

    public class RectTransform : Transform
    {
    }
}
