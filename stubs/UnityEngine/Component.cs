// Stand-in for Unity's UnityEngine.Component: a part of a GameObject.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return gameObject.GetComponent(type);
        }

        public Component GetComponent(string type)
        {
            return gameObject.GetComponent(type);
        }

        public T GetComponentInParent<T>()
        {
            return gameObject.GetComponentInParent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }

        public void SendMessage(string methodName, object value = null)
        {
            gameObject.SendMessage(methodName, value);
        }

        /// <summary>Called on each copy made by Instantiate, after its references were remapped.</summary>
        protected internal virtual void OnCloned()
        {
        }

        /// <summary>Brings the life cycle in line with the object's state (MonoBehaviour).</summary>
        internal virtual void Refresh()
        {
        }

        /// <summary>Clears the life-cycle state a MemberwiseClone copied.</summary>
        internal virtual void ResetClone()
        {
        }

        internal virtual void DestroyComponent(bool callbacks)
        {
            if (this is Transform)
            {
                Debug.LogError("Destroying the transform of " + gameObject.name + " is not allowed.");
                return;
            }
            gameObject.components.Remove(this);
            destroyed = true;
        }
    }
}
