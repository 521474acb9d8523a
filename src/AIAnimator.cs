/// <summary>
/// An AI cycle riding the spline at the speed and offset its scene gives it.
/// </summary>
public class AIAnimator : SplineAnimator { }
