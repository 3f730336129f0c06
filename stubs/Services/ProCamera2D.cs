// Stand-in for the ProCamera2D plug-in: a camera behaviour with its camera targets.
using System.Collections.Generic;
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    public class ProCamera2D : Behaviour
    {
        public List<Transform> CameraTargets = new List<Transform>();

        public void RemoveAllCameraTargets(float duration = 0f) { CameraTargets.Clear(); }
    }
}
