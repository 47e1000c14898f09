// Stand-in for the Unity engine, not the engine: bodies pushed by forces, box colliders, rays, contact messages.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class Rigidbody : Component
{
    public float mass = 1;
    public Vector3 velocity, centerOfMass;
    Vector3 force;

    public void AddRelativeForce(Vector3 f) { force += transform.rotation * f; }

    // Bodies here do not spin: the torque of a force off the centre, or a torque, moves nothing.
    public void AddForceAtPosition(Vector3 f, Vector3 position) { force += f; }
    public void AddRelativeTorque(Vector3 torque) { }

    internal void Step(float deltaTime)
    {
        velocity += force / mass * deltaTime;
        transform.position += velocity * deltaTime;
        force = Vector3.zero;
    }
}

// A box of the given size, centred on the object and kept axis-aligned.
public class Collider : Component
{
    public Vector3 size = Vector3.one;
    public bool isTrigger;

    public Rigidbody attachedRigidbody
    {
        get
        {
            for (Transform t = transform; t != null; t = t.parent) if (t.rigidbody != null) return t.rigidbody;
            return null;
        }
    }

    internal bool Overlaps(Collider other)
    {
        Vector3 d = transform.position - other.transform.position, reach = (size + other.size) / 2;
        return Math.Abs(d.x) < reach.x && Math.Abs(d.y) < reach.y && Math.Abs(d.z) < reach.z;
    }

    // Distance along the unit direction to the box, or -1; a ray starting inside does not hit it.
    internal float Hit(Vector3 origin, Vector3 direction)
    {
        Vector3 min = transform.position - size / 2, max = transform.position + size / 2;
        float enter = float.MinValue, exit = float.MaxValue;
        for (int i = 0; i < 3; i++)
        {
            float a = (min[i] - origin[i]) / direction[i], b = (max[i] - origin[i]) / direction[i];
            enter = Math.Max(enter, Math.Min(a, b));
            exit = Math.Min(exit, Math.Max(a, b));
        }
        return enter >= 0 && enter <= exit ? enter : -1;
    }
}

public class Collision
{
    public Collider collider;
    public GameObject gameObject => collider.gameObject;
    public Transform transform => collider.transform;
}

public struct RaycastHit
{
    public float distance;
    public Collider collider;
}

public static class Physics
{
    static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
    {
        hitInfo = new RaycastHit { distance = maxDistance };
        foreach (Collider c in Engine.Live<Collider>())
        {
            float d = c.Hit(origin, direction.normalized);
            if (d >= 0 && d <= hitInfo.distance) hitInfo = new RaycastHit { distance = d, collider = c };
        }
        return hitInfo.collider != null;
    }

    // Moves the bodies, then tells both sides of each overlap that has just begun.
    internal static void Step()
    {
        Engine.Live<Rigidbody>().ForEach(b => b.Step(Time.fixedDeltaTime));
        List<Collider> all = Engine.Live<Collider>();
        HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
        for (int i = 0; i < all.Count; i++)
        {
            for (int j = i + 1; j < all.Count; j++)
            {
                Collider a = all[i], b = all[j];
                if (a.attachedRigidbody == b.attachedRigidbody || !a.Overlaps(b)) continue;
                now.Add((a, b));
                if (contacts.Contains((a, b))) continue;
                Touch(a, b);
                Touch(b, a);
            }
        }
        contacts = now;
    }

    static void Touch(Collider self, Collider other)
    {
        bool trigger = self.isTrigger || other.isTrigger;
        string message = trigger ? "OnTriggerEnter" : "OnCollisionEnter";
        object value = trigger ? other : new Collision { collider = other };
        self.gameObject.SendMessage(message, value);
        Rigidbody body = self.attachedRigidbody;
        if (body != null && body.gameObject != self.gameObject) body.gameObject.SendMessage(message, value);
    }
}
