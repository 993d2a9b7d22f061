// Stand-in for the Unity engine's Transform and RectTransform: a parent chain of local
// position, rotation and scale, written from what the scripts under src/ call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Finds world position and rotation by walking up the parent chain.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        [NonSerialized] Transform parentTransform;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        // Setting the parent keeps the world position and rotation.
        public Transform parent
        {
            get => parentTransform;
            // Unlike Unity, local scale is left as it is, so the world scale changes under a
            // scaled parent.
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Transform root => parentTransform == null ? this : parentTransform.root;

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.ToWorld(localPosition);
            set => localPosition = parentTransform == null ? value : parentTransform.ToLocal(value);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        // Moves in local space: the object's rotation turns the step.
        public void Translate(Vector3 translation) => position += rotation * translation;

        Vector3 ToWorld(Vector3 p)
        {
            Vector3 q = localPosition + localRotation * new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
            return parentTransform == null ? q : parentTransform.ToWorld(q);
        }

        Vector3 ToLocal(Vector3 p)
        {
            Vector3 q = Quaternion.Inverse(localRotation) * ((parentTransform == null ? p : parentTransform.ToLocal(p)) - localPosition);
            return new Vector3(q.x / localScale.x, q.y / localScale.y, q.z / localScale.z);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }
}
