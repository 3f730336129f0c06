/*
 * Spins its object around local Z at ten times SpeedRotation degrees per second, so 3 gives 30.
 */
using UnityEngine;

public class RotationPointOpora : MonoBehaviour
{

   private Transform Tr;

    public float SpeedRotation;

    private void Start()
    {
         Tr = GetComponent<Transform>();
    }

    private void Update () {

        Tr.Rotate(Vector3.forward * (SpeedRotation * 10f * Time.deltaTime));

	}
}
