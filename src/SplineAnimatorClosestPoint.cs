/*
 * Each frame, places this object on the spline at the parameter nearest to target, shifted by
 * offset, wrapped into 0-1 with wMode and oriented to match the spline; it does nothing while
 * target or spline is unassigned.
 */
using UnityEngine;
using SplineUtilities;

public class SplineAnimatorClosestPoint : MonoBehaviour
{
    public Spline spline;
    public Transform target;
    public float offset;
    public WrapMode wMode = WrapMode.Loop;
    public int iterations = 5;
    public float diff = 0.5f;
    void Update()
    {
        if (target == null || spline == null)
            return;

        float pos = spline.GetClosestPointParam(target.position, iterations, 0, 1, 0.01f);
        pos = SplineUtils.WrapValue(pos + offset, 0, 1, wMode);
        this.transform.position = spline.GetPositionOnSpline(pos);
        this.transform.rotation = spline.GetOrientationOnSpline(pos);

    }
}
