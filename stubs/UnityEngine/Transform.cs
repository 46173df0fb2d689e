// Stand-in for UnityEngine's Transform (Unity engine is not on this machine): plain, nothing drawn.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Transform : Component, IEnumerable
    {
        internal Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; } = Vector3.zero;
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Vector3 position
        {
            get { return parentField == null ? localPosition : parentField.TransformPoint(localPosition); }
            set { localPosition = parentField == null ? value : parentField.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentField == null ? localRotation : parentField.rotation * localRotation; }
            set { localRotation = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        // Scales multiplied down the parents, rotations left out.
        public Vector3 lossyScale
        {
            get { return parentField == null ? localScale : Vector3.Scale(parentField.lossyScale, localScale); }
        }

        // Setting it turns the object the shortest way so that its x axis points that way.
        public Vector3 right
        {
            get { return rotation * Vector3.right; }
            set
            {
                Vector3 from = rotation * Vector3.right;
                Vector3 to = value.normalized;
                Vector3 axis = Vector3.Cross(from, to);
                float angle = Vector3.Angle(from, to);
                if (axis.sqrMagnitude < 1e-12f)
                {
                    axis = rotation * Vector3.forward;
                }
                // Unity sets rotation to the shortest turn from world x to the value. This stub
                // turns the current rotation instead, so an object already turned about its own x
                // axis keeps that turn and can end up oriented differently than in Unity.
                rotation = Quaternion.AngleAxis(angle, axis) * rotation;
            }
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = localPosition + localRotation * Vector3.Scale(localScale, p);
            return parentField == null ? v : parentField.TransformPoint(v);
        }

        public Vector3 TransformPoint(float x, float y, float z)
        {
            return TransformPoint(new Vector3(x, y, z));
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(localRotation) * ((parentField == null ? p : parentField.InverseTransformPoint(p)) - localPosition);
            return new Vector3(Div(v.x, localScale.x), Div(v.y, localScale.y), Div(v.z, localScale.z));
        }

        static float Div(float a, float b)
        {
            return b == 0f ? 0f : a / b;
        }

        // Setting it keeps the world position, rotation and scale.
        public Transform parent
        {
            get { return parentField; }
            set
            {
                if (value == parentField)
                {
                    return;
                }
                Vector3 pos = position, scale = lossyScale;
                Quaternion rot = rotation;
                EngineHost.ChangeHierarchy(this, () =>
                {
                    if (parentField != null)
                    {
                        parentField.children.Remove(this);
                    }
                    parentField = value;
                    if (value != null)
                    {
                        value.children.Add(this);
                    }
                });
                position = pos;
                rotation = rot;
                Vector3 ps = value == null ? Vector3.one : value.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.parentField != null)
                {
                    t = t.parentField;
                }
                return t;
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        // "a/b" looks for a child a, then its child b; inactive children count.
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children)
                {
                    if (c.name == part)
                    {
                        next = c;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                t = next;
            }
            return t;
        }

        public Transform FindChild(string name)
        {
            return Find(name);
        }

        public void DetachChildren()
        {
            foreach (Transform c in children.ToArray())
            {
                c.parent = null;
            }
        }

        // In the object's own axes.
        public void Rotate(Vector3 eulerAngles)
        {
            localRotation = localRotation * Quaternion.Euler(eulerAngles);
        }

        public IEnumerator GetEnumerator()
        {
            return children.GetEnumerator();
        }
    }
}
