// Stand-in for the Unity engine, not the engine: the scene's objects, their components and
// Engine.Frame, which plays one frame in the engine's order.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public virtual string name { get; set; }

    /// <summary>
    /// Only a GameObject can be copied here, and only its own components, shallowly; Unity also
    /// copies the child objects.
    /// </summary>
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        GameObject source = (GameObject)original, copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
        foreach (Component c in source.components.Skip(1)) copy.Attach((Component)c.MemberwiseClone());
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }

    /// <summary>
    /// Only GameObjects can be passed, unlike Unity, which also destroys components; removal waits
    /// for the frame's end and sends no OnDestroy.
    /// </summary>
    public static void Destroy(Object obj) { Engine.destroyed.Add((GameObject)obj); }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public bool activeSelf = true;
    public Transform transform;
    internal List<Component> components = new List<Component>();
    bool prefab;

    public GameObject(string name) : this(name, false) { }

    internal GameObject(string name, bool prefab)
    {
        this.name = name;
        this.prefab = prefab;
        transform = AddComponent<Transform>();
        if (!prefab) Engine.objects.Add(this);
    }

    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    /// <summary>
    /// Only sets the flag; Unity would also send OnEnable or OnDisable.
    /// </summary>
    public void SetActive(bool value) { activeSelf = value; }

    public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

    internal Component Attach(Component c)
    {
        c.gameObject = this;
        if (c is Behaviour) ((Behaviour)c).started = false;
        components.Add(c);
        if (!prefab) Engine.Send(c, "Awake", null);
        return c;
    }

    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

    public void SendMessage(string methodName, object value = null)
    {
        // A component without the method is skipped silently, where Unity's SendMessage logs an
        // error by default.
        foreach (Component c in components.ToList()) Engine.Send(c, methodName, value);
    }

    /// <summary>
    /// An unknown tag gives an empty array here, unlike Unity, which throws.
    /// </summary>
    public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

    public Rigidbody rigidbody => GetComponent<Rigidbody>();
    public Renderer renderer => GetComponent<Renderer>();
    public Animation animation => GetComponent<Animation>();
    public AudioSource audio => GetComponent<AudioSource>();
}

public class Component : Object
{
    public GameObject gameObject;

    public override string name => gameObject.name;
    public string tag => gameObject.tag;
    public Transform transform => gameObject.transform;
    public Rigidbody rigidbody => gameObject.rigidbody;
    public Renderer renderer => gameObject.renderer;
    public Animation animation => gameObject.animation;
    public AudioSource audio => gameObject.audio;

    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

    public T[] GetComponentsInChildren<T>() where T : Component =>
        gameObject.components.OfType<T>().Concat(transform.children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();

    public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
}

public class Behaviour : Component
{
    public bool enabled = true;
    internal bool started;
}

public class MonoBehaviour : Behaviour { }

public class ExecuteInEditMode : System.Attribute { }

public class Transform : Component
{
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.identity;
    internal List<Transform> children = new List<Transform>();
    Transform up;

    public Transform parent
    {
        get => up;
        set
        {
            up?.children.Remove(this);
            up = value;
            up?.children.Add(this);
        }
    }

    public Vector3 position
    {
        get => up == null ? localPosition : up.TransformPoint(localPosition);
        set { localPosition = up == null ? value : Quaternion.Inverse(up.rotation) * (value - up.position); }
    }

    public Quaternion rotation
    {
        get => up == null ? localRotation : up.rotation * localRotation;
        set { localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value; }
    }

    public Vector3 TransformPoint(Vector3 point) => position + rotation * point;
    public void Translate(Vector3 translation) { position += rotation * translation; }
    public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }

    public void RotateAround(Vector3 point, Vector3 axis, float angle)
    {
        Quaternion q = Quaternion.AngleAxis(angle, axis);
        position = point + q * (position - point);
        rotation = q * rotation;
    }
}

public static class Engine
{
    internal static List<GameObject> objects = new List<GameObject>(), destroyed = new List<GameObject>();
    static float fixedTime;

    // A prefab: a GameObject kept out of the scene until it is instantiated.
    public static GameObject Prefab(string name) => new GameObject(name, true);

    public static void Reset()
    {
        objects.Clear();
        Time.timeScale = 1;
        Time.timeSinceLevelLoad = fixedTime = 0;
        Application.isEditor = false;
        Input.acceleration = Input.mousePosition = Vector3.zero;
        Input.axes.Clear();
        Input.keys.Clear();
        Input.mouseButtons[0] = false;
    }

    /// <summary>
    /// Unlike Unity, there is no LateUpdate, and OnGUI runs once a frame instead of once per GUI
    /// event.
    /// </summary>
    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime * Time.timeScale;
        Time.timeSinceLevelLoad += Time.deltaTime;
        foreach (Behaviour b in Live<Behaviour>().Where(b => b.enabled && !b.started))
        {
            b.started = true;
            Send(b, "Start", null);
        }
        // Each fixed step that the frame's time completes.
        for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime)
        {
            Each("FixedUpdate");
            Physics.Step();
        }
        Each("Update");
        GUI.drawn.Clear();
        Each("OnGUI");
        destroyed.ForEach(Remove);
        destroyed.Clear();
    }

    static void Each(string message)
    {
        foreach (Behaviour b in Live<Behaviour>().Where(b => b.enabled && b.started)) Send(b, message, null);
    }

    static void Remove(GameObject o)
    {
        objects.Remove(o);
        o.transform.children.ForEach(c => Remove(c.gameObject));
    }

    internal static List<T> Live<T>() where T : Component =>
        objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

    internal static void Send(Component c, string method, object value)
    {
        MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (m != null) m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
    }
}
