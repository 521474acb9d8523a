/*
 * Moves and rotates this object along a spline over time: passedTime grows by speed per second,
 * offSet shifts it, and WrapValue maps the sum into 0-1 with wrapMode before sampling.
 */
using UnityEngine;

public class SplineAnimator : MonoBehaviour
{
    public Spline spline;   
    public float offSet;   
    public float passedTime;
    public WrapMode wrapMode = WrapMode.Loop;
    public float speed = 1;   
    void Update()
    {
        passedTime += Time.deltaTime * speed;
        float currentPosition = SplineUtilities.SplineUtils.WrapValue(passedTime + offSet, 0, 1, wrapMode);
        this.transform.position = spline.GetPositionOnSpline(currentPosition);
        this.transform.rotation = spline.GetOrientationOnSpline(currentPosition);
    }
}
