// Stand-in for the game engine: the object hierarchy (Transform, RectTransform); positions are plain values.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 position
        {
            // World position here ignores the parent's rotation, unlike Unity, which also rotates
            // the local position by every parent's rotation.
            get => _parent == null ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition);
            set => localPosition = _parent == null ? value : Vector3.Scale(value - _parent.position, Inverse(_parent.lossyScale));
        }
        public Vector3 InverseTransformPoint(Vector3 p) => Vector3.Scale(p - position, Inverse(lossyScale));
        public Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);
        /// <summary>
        /// Rotation is only localRotation in this stub, unlike Unity, where it combines the
        /// rotations of all parents.
        /// </summary>
        public Quaternion rotation { get => localRotation; set => localRotation = value; }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        static Vector3 Inverse(Vector3 s) => new Vector3(s.x == 0 ? 0 : 1 / s.x, s.y == 0 ? 0 : 1 / s.y, s.z == 0 ? 0 : 1 / s.z);

        public Transform parent { get => _parent; set => SetParent(value, true); }
        public Transform root => _parent == null ? this : _parent.root;
        public Transform GetChild(int index) => children[index];
        public void DetachChildren() { foreach (var child in children.ToArray()) child.SetParent(null); }
        public void SetAsFirstSibling() => SetSiblingIndex(0);
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);
        void SetSiblingIndex(int index)
        {
            if (_parent == null) return;
            _parent.children.Remove(this);
            _parent.children.Insert(Mathf.Clamp(index, 0, _parent.children.Count), this);
        }

        public void SetParent(Transform parent) => SetParent(parent, true);
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, _parent)) return;
            var wasActive = gameObject.activeInHierarchy;
            var world = position;
            _parent?.children.Remove(this);
            _parent = parent;
            _parent?.children.Add(this);
            if (worldPositionStays) position = world;
            if (wasActive != gameObject.activeInHierarchy && gameObject.activeSelf) gameObject.ActiveChanged(!wasActive);
        }

        public Transform Find(string name)
        {
            var t = this;
            foreach (var part in name.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }
        public Transform FindChild(string name) => Find(name);

        /// <summary>
        /// Translate adds to localPosition directly here, unlike Unity, which by default moves
        /// along the transform's own rotated axes in world units.
        /// </summary>
        public void Translate(Vector3 translation) => localPosition += translation;

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        internal virtual void CopyFrom(Transform t)
        {
            localPosition = t.localPosition;
            localScale = t.localScale;
            localRotation = t.localRotation;
        }

        internal void Replace(Transform t)
        {
            CopyFrom(t);
            _parent = t._parent;
            if (_parent != null) _parent.children[_parent.children.IndexOf(t)] = this;
            children.AddRange(t.children);
            foreach (var c in children) c._parent = this;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        Vector2 _sizeDelta = new Vector2(100, 100);
        public Vector2 sizeDelta
        {
            get => _sizeDelta;
            set
            {
                if (_sizeDelta == value) return;
                _sizeDelta = value;
                foreach (var b in gameObject.GetComponents<MonoBehaviour>()) b.Message("OnRectTransformDimensionsChange");
            }
        }
        public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
        public Vector2 offsetMin
        {
            get => anchoredPosition - Vector2.Scale(sizeDelta, pivot);
            set { var d = value - offsetMin; sizeDelta -= d; anchoredPosition += Vector2.Scale(d, Vector2.one - pivot); }
        }
        public Vector2 offsetMax
        {
            get => anchoredPosition + Vector2.Scale(sizeDelta, Vector2.one - pivot);
            set { var d = value - offsetMax; sizeDelta += d; anchoredPosition += Vector2.Scale(d, pivot); }
        }
        public Rect rect
        {
            get
            {
                var size = sizeDelta;
                if (parent is RectTransform p) size += Vector2.Scale(p.rect.size, anchorMax - anchorMin);
                return new Rect(-size.x * pivot.x, -size.y * pivot.y, size.x, size.y);
            }
        }
        /// <summary>
        /// Corners ignore rotation in this stub, unlike Unity, which rotates them with the
        /// transform.
        /// </summary>
        public void GetWorldCorners(Vector3[] corners)
        {
            var r = rect;
            corners[0] = position + Vector3.Scale(lossyScale, new Vector3(r.xMin, r.yMin));
            corners[1] = position + Vector3.Scale(lossyScale, new Vector3(r.xMin, r.yMax));
            corners[2] = position + Vector3.Scale(lossyScale, new Vector3(r.xMax, r.yMax));
            corners[3] = position + Vector3.Scale(lossyScale, new Vector3(r.xMax, r.yMin));
        }
        internal override void CopyFrom(Transform t)
        {
            base.CopyFrom(t);
            if (t is RectTransform r)
            {
                anchorMin = r.anchorMin; anchorMax = r.anchorMax; pivot = r.pivot; _sizeDelta = r._sizeDelta;
            }
        }

    }
}
