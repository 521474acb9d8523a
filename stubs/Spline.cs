// Replacement for the spline package the scripts were written against (Spline and
// SplineUtilities.SplineUtils): a polyline through the nodes in order, t from 0 at the first node
// to 1 at the last, with one custom value per node.
using System;
using UnityEngine;

public class Spline : MonoBehaviour
{
    public Transform[] nodes;
    public float[] customValues;

    // The segment that holds t and how far along it t lies.
    int Segment(float t, out float along)
    {
        float u = Math.Clamp(t, 0, 1) * (nodes.Length - 1);
        int i = Math.Min((int)u, nodes.Length - 2);
        along = u - i;
        return i;
    }

    public Vector3 GetPositionOnSpline(float t)
    {
        int i = Segment(t, out float along);
        return nodes[i].position + (nodes[i + 1].position - nodes[i].position) * along;
    }

    public float GetCustomValueOnSpline(float t)
    {
        int i = Segment(t, out float along);
        return Mathf.Lerp(customValues[i], customValues[i + 1], along);
    }

    public Quaternion GetOrientationOnSpline(float t)
    {
        int i = Segment(t, out _);
        return Quaternion.LookRotation(nodes[i + 1].position - nodes[i].position);
    }

    // Samples start..end every step, then narrows around the best sample, iterations times.
    public float GetClosestPointParam(Vector3 point, int iterations, float start, float end, float step)
    {
        float best = start;
        for (int pass = 0; pass <= iterations; pass++)
        {
            for (float t = start; t <= end + step / 2; t += step)
                if (Distance(t, point) < Distance(best, point)) best = t;
            start = Math.Max(best - step, 0);
            end = Math.Min(best + step, 1);
            step /= 5;
        }
        return best;
    }

    float Distance(float t, Vector3 point)
    {
        Vector3 d = GetPositionOnSpline(t) - point;
        return d.x * d.x + d.y * d.y + d.z * d.z;
    }
}

namespace SplineUtilities
{
    public static class SplineUtils
    {
        // Loop repeats value into start..end, PingPong goes back and forth, the other modes clamp.
        public static float WrapValue(float value, float start, float end, WrapMode wrapMode)
        {
            float length = end - start, v = value - start;
            switch (wrapMode)
            {
                case WrapMode.Loop:
                    return start + v - MathF.Floor(v / length) * length;
                case WrapMode.PingPong:
                    return start + length - Math.Abs(v - MathF.Floor(v / (2 * length)) * 2 * length - length);
                default:
                    return Math.Clamp(value, start, end);
            }
        }
    }
}
