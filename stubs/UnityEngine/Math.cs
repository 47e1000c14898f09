// Stand-in for the Unity engine, not the engine: its vectors, rotations, colours, rects and numbers.
using System;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) { this.x = x; this.y = y; }

    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

    public static readonly Vector3 zero = new Vector3(0, 0, 0), one = new Vector3(1, 1, 1), up = new Vector3(0, 1, 0),
        forward = new Vector3(0, 0, 1), left = new Vector3(-1, 0, 0), right = new Vector3(1, 0, 0);

    /// <summary>
    /// Any index but 0 or 1 gives z, where Unity throws for an index outside 0 to 2.
    /// </summary>
    public float this[int i] => i == 0 ? x : i == 1 ? y : z;
    public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
    public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
    public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator *(float d, Vector3 a) => a * d;
    public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
    public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
    public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        Vector3 d = target - current;
        return d.magnitude <= maxDistanceDelta ? target : current + d.normalized * maxDistanceDelta;
    }
}

public struct Quaternion
{
    public float x, y, z, w;

    public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

    public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

    public static Quaternion AngleAxis(float angle, Vector3 axis)
    {
        float half = angle * Mathf.Deg2Rad / 2;
        Vector3 v = axis.normalized * (float)Math.Sin(half);
        return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
    }

    // Around z, then x, then y, as the engine orders them.
    public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);

    public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

    public Vector3 eulerAngles => new Vector3(Degrees(Math.Asin(Mathf.Clamp(2 * (w * x - y * z), -1, 1))),
                Degrees(Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y))),
                Degrees(Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z))));

    static float Degrees(double radians) => (float)((radians * Mathf.Rad2Deg % 360 + 360) % 360);

    public static Quaternion operator *(Quaternion a, Quaternion b)
    {
        return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
            a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
    }

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
        return new Vector3(r.x, r.y, r.z);
    }
}

public struct Color
{
    public float r, g, b, a;

    public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

    public static readonly Color black = new Color(0, 0, 0, 1), clear = new Color(0, 0, 0, 0), white = new Color(1, 1, 1, 1);

    public static Color Lerp(Color a, Color b, float t)
    {
        t = Mathf.Clamp(t, 0, 1);
        return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
    }
}

public struct Rect
{
    public float x, y, width, height;

    public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

    public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
}

public struct Bounds
{
    public Vector3 center;
}

public static class Mathf
{
    public const float Deg2Rad = (float)Math.PI / 180, Rad2Deg = 180 / (float)Math.PI;

    public static float Abs(float f) => Math.Abs(f);
    public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
}

public static class Random
{
    static System.Random random = new System.Random();

    public static int Range(int min, int max) => min < max ? random.Next(min, max) : min;
}
