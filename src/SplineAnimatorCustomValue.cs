/*
 * Moves along the spline over time like a timed follower, and tints the renderer's material from
 * the spline's custom value at the current point.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
public class SplineAnimatorCustomValue : MonoBehaviour {
    public Spline spline;
    public float offSet;
    public float passedTime;
    public WrapMode wrapMode = WrapMode.Loop;
    public float speed = 1;
    void Update() {
        passedTime += Time.deltaTime * speed;
        float currentPosition = SplineUtilities.SplineUtils.WrapValue(passedTime + offSet, 0, 1, wrapMode);
        float customValue = spline.GetCustomValueOnSpline(currentPosition);
        this.transform.position = spline.GetPositionOnSpline(currentPosition);
        this.transform.rotation = spline.GetOrientationOnSpline(currentPosition);
        // Blends linearly from red at 0 to blue at 1; for example, 0.25 gives 0.75×red +
        // 0.25×blue.
        GetComponent<Renderer>().material.color = Color.red * (1f - customValue) + Color.blue * customValue;

    }
}
