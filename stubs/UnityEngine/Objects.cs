// A plain stand-in for the Unity engine (not Unity's code): the scene's objects and components that the game's scripts use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// The copy keeps the source's name and always starts active, since Clone copies neither;
        /// Unity adds "(Clone)" to the name and keeps the source's active state.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject copy = source.Clone(position - source.transform.position, null);
            copy.transform.rotation = rotation;
            Runner.Awake(copy);
            if (original is Transform)
                return copy.transform;
            return original is GameObject ? copy : copy.components[source.components.IndexOf((Component)original)];
        }

        public static void Destroy(Object obj, float t = 0)
        {
            // A component passed here is stored as null, since only a GameObject survives the
            // cast; Unity destroys just that component.
            Runner.destroys.Add((obj as GameObject, Runner.After(t)));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true, kept, destroyed;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Runner.objects.Add(this);
        }

        public Transform transform { get; }

        internal bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only sets the flag, unlike Unity, which calls Awake and OnEnable as an object
            // becomes active.
            active = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (activeInHierarchy)
                Runner.Send(component, "Awake");
            return component;
        }

        public static GameObject Find(string name)
        {
            return Runner.Scene().FirstOrDefault(o => o.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            return Runner.Scene().FirstOrDefault(o => o.tag == tag);
        }

        internal GameObject Clone(Vector3 offset, Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag, layer = layer };
            copy.transform.position = transform.position + offset;
            copy.transform.rotation = transform.rotation;
            copy.transform.parent = parent;
            foreach (Component component in components)
                copy.components.Add(component.Copy(copy));
            foreach (Transform child in transform.children)
                child.gameObject.Clone(offset, copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        /// <summary>
        /// Setting a component's name here goes to Object's own property, which this getter
        /// ignores, while Unity renames the GameObject.
        /// </summary>
        public override string name
        {
            get { return gameObject.name; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Copy(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        private Transform m_Parent;
        /// <summary>
        /// A world position held as a plain field: moving a parent moves none of its children,
        /// unlike Unity.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get { return m_Parent; }
            set
            {
                m_Parent?.children.Remove(this);
                m_Parent = value;
                m_Parent?.children.Add(this);
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform FindChild(string name)
        {
            return children.Find(c => c.name == name);
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }

        public Vector3 right
        {
            get { return rotation * Vector3.right; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Runner.Resume(this, routine);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // An axis-aligned box of `size` around its object's position.
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal bool Holds(Vector3 point, Vector3 margin)
        {
            for (int i = 0; i < 3; i++)
                if (System.Math.Abs(point[i] - transform.position[i]) >= (size[i] + margin[i]) / 2)
                    return false;
            return true;
        }

        internal bool Overlaps(Collider other)
        {
            return Holds(other.transform.position, other.size);
        }

        internal bool Intersects(Vector3 origin, Vector3 direction, out float distance)
        {
            float near = 0, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float min = transform.position[i] - size[i] / 2, max = transform.position[i] + size[i] / 2;
                if (direction[i] == 0)
                {
                    if (origin[i] < min || origin[i] > max)
                        far = -1;
                    continue;
                }
                float t1 = (min - origin[i]) / direction[i], t2 = (max - origin[i]) / direction[i];
                near = System.Math.Max(near, System.Math.Min(t1, t2));
                far = System.Math.Min(far, System.Math.Max(t1, t2));
            }
            distance = near;
            return near <= far;
        }
    }

    public class Rigidbody : Component
    {
        internal float mass = 1;
        internal Vector3 velocity;

        public void AddForce(Vector3 force)
        {
            velocity += force * Time.deltaTime / mass;
        }
    }

    // Walks straight to its destination, facing where it walks: there is no nav mesh.
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        private Vector3? m_Destination;

        public Vector3 destination
        {
            get { return m_Destination ?? transform.position; }
            set { SetDestination(value); }
        }

        // From a new destination until the agent's next step.
        public bool pathPending { get; private set; }

        // As of the last step, as Unity's path: 0 until the agent has walked, and once there.
        public float remainingDistance { get; private set; }

        public bool SetDestination(Vector3 target)
        {
            m_Destination = target;
            pathPending = true;
            return true;
        }

        public void Move(Vector3 offset)
        {
            transform.position += offset;
        }

        internal void Walk()
        {
            Vector3 way = destination - transform.position;
            if (!enabled)
                return;
            pathPending = false;
            if (way != Vector3.zero)
            {
                transform.rotation = Quaternion.LookRotation(way);
                transform.position = way.magnitude <= speed * Time.deltaTime ? destination : transform.position + way.normalized * speed * Time.deltaTime;
            }
            remainingDistance = Vector3.Distance(transform.position, destination);
        }
    }

    public class NavMeshObstacle : Behaviour
    {
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The first Camera found in the scene, whatever its tag, where Unity takes the first
        /// enabled one tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get { return Runner.Scene().SelectMany(o => o.components).OfType<Camera>().FirstOrDefault(); }
        }

        // Looks straight down on the ground plane, 20 pixels a unit.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 offset = (position - transform.position) * 20;
            return new Vector3(Screen.width / 2 + offset.x, Screen.height / 2 + offset.z, -offset.y / 20);
        }
    }
}
