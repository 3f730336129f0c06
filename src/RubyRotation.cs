/*
 * Spins its object about its local z axis at a rate set in the inspector.
 */
using UnityEngine;

public class RubyRotation : MonoBehaviour
{
    [Header("RotationSpeed")]
    public float rotSpeed;
    private void Start()
    {

    }
    private void Update()
    {
        // Turns rotSpeed degrees per second.
        transform.Rotate(Vector3.forward * rotSpeed * Time.deltaTime);
    }
}
