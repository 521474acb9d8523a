using UnityEngine;

/// <summary>
/// The player's cycle. SplineAnimator's Update moves it; its speed follows the speed button.
/// </summary>
public class PlayerAnimator : SplineAnimator
{
    public float factor = 0.003f;

    void FixedUpdate()
    {
        speed = TouchButtonlogic.speed * factor;
    }
}
