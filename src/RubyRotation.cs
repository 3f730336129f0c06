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
        // Degrees added each frame are rotSpeed times Time.fixedTime.
        transform.Rotate(Vector3.forward * rotSpeed * Time.fixedTime);
    }
}
