/*
 * Evaluates a quadratic Bezier curve with start a, control b and end c.
 */
using UnityEngine;

public class Bezier3 {
    public Vector3 a, b, c;

    public Bezier3(Vector3 a, Vector3 b, Vector3 c) {
        this.a = a;
        this.b = b;
        this.c = c;
    }

    /// <summary>
    /// Uses the weights (1-t)², 2t(1-t) and t²; for example, t = 0.5 gives 0.25, 0.5 and 0.25, so
    /// the point lies halfway between b and the midpoint of a and c.
    /// </summary>
    public virtual Vector3 GetPoint(float t) {
        float u = 1f - t;
        float wa = u * u;
        float wb = 2 * t * u;
        float wc = t * t;
        return new Vector3(
            a.x * wa + b.x * wb + c.x * wc,
            a.y * wa + b.y * wb + c.y * wc,
            a.z * wa + b.z * wb + c.z * wc);
    }
}
