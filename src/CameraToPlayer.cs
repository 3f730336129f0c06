/*
 * While Act is set, each physics step eases the camera toward the player on one axis and the road
 * target on the other, keeping its own z.
 */
using UnityEngine;

public class CameraToPlayer : MonoBehaviour
{
    [HideInInspector]
    public bool Act;
    [HideInInspector]
    public bool Side;//сторона
    [HideInInspector]
    public bool Up;//спереди
    [HideInInspector]
    public Transform TargetRoad;
    [HideInInspector]
    public Transform CameraTr;
    public Transform TargetPlayer;
    [Range(0.01f, 1f)]
    public float Smooth;
    void Start()
    {
        CameraTr = transform;
    }
    private void FixedUpdate()
    {
        if(Act)
        {
            // Side wins over Up; Smooth is the fraction of the gap closed per step, so at 0.1 a
            // 10-unit gap shrinks by 1 unit.
            if(Side)
                CameraTr.position = Vector3.Lerp(CameraTr.position, new Vector3(TargetPlayer.position.x,TargetRoad.position.y,CameraTr.position.z), Smooth);
            else if(Up)
                CameraTr.position = Vector3.Lerp(CameraTr.position, new Vector3(TargetRoad.position.x, TargetPlayer.position.y, CameraTr.position.z), Smooth);
        }
    }
}
