/*
 * Spins this object around Z by SpeedRotation degrees per physics step, scaled by
 * PlayerController.TimeFreezeForHour. A factor of 0 holds it still.
 */
using UnityEngine;

public class StoneEnemy : MonoBehaviour
{
    private Transform StoneTr;
    public float SpeedRotation;
    private float AngleRotation;

    private void Start() {
        StoneTr = GetComponent<Transform>();
    }

    private void FixedUpdate() {
        AngleRotation += SpeedRotation * PlayerController.TimeFreezeForHour;
        StoneTr.eulerAngles = new Vector3(0,0,AngleRotation);
    }
}
