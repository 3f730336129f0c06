// Stand-in for the ProCamera2D camera plug-in: while enabled, it keeps its camera over the
// middle of its camera targets.
using System.Collections.Generic;
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    public class ProCamera2D : MonoBehaviour
    {
        public List<Transform> CameraTargets = new List<Transform>();

        public void RemoveAllCameraTargets(float duration = 0f) { CameraTargets.Clear(); }

        void Update()
        {
            if (CameraTargets.Count == 0) return;
            Vector3 sum = Vector3.zero;
            foreach (Transform t in CameraTargets) sum += t.position;
            Vector3 middle = sum / CameraTargets.Count;
            transform.position = new Vector3(middle.x, middle.y, transform.position.z);
        }
    }
}
