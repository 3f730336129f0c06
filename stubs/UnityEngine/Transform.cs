// Stand-in for the Unity engine: Transform with parent and children; world values follow the
// parent through real quaternion math.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        [EngineState] internal readonly List<Transform> children = new List<Transform>();
        [EngineState] Transform parentTr;
        [EngineState] public Vector3 localPosition;
        [EngineState] public Quaternion localRotation = Quaternion.identity;
        [EngineState] public Vector3 localScale = Vector3.one;

        public Transform parent { get { return parentTr; } set { SetParent(value, true); } }
        public Transform root { get { return parentTr == null ? this : parentTr.root; } }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position; Quaternion rot = rotation;
            parentTr?.children.Remove(this);
            // No check stops a transform from becoming its own ancestor, which Unity refuses with
            // an error.
            parentTr = p;
            p?.children.Add(this);
            // Only world position and rotation are kept here, while Unity also adjusts localScale
            // to keep the world scale as near as it can.
            if (worldPositionStays) { position = pos; rotation = rot; }
        }

        internal Vector3 lossyScale { get { return parentTr == null ? localScale : Vector3.Scale(parentTr.lossyScale, localScale); } }

        public Vector3 position
        {
            get { return parentTr == null ? localPosition : parentTr.position + parentTr.rotation * Vector3.Scale(parentTr.lossyScale, localPosition); }
            set
            {
                if (parentTr == null) { localPosition = value; return; }
                Vector3 s = parentTr.lossyScale;
                Vector3 v = Quaternion.Inverse(parentTr.rotation) * (value - parentTr.position);
                localPosition = new Vector3(s.x != 0 ? v.x / s.x : 0, s.y != 0 ? v.y / s.y : 0, s.z != 0 ? v.z / s.z : 0);
            }
        }

        public Quaternion rotation
        {
            get { return parentTr == null ? localRotation : parentTr.rotation * localRotation; }
            set { localRotation = parentTr == null ? value : Quaternion.Inverse(parentTr.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.World ? translation : rotation * translation;
        }
        public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up); }
    }
}
