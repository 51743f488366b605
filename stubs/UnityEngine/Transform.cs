// Stand-in for the Unity engine (UnityEngine.Transform, RectTransform): not the engine, just enough for the game's scripts to run.
// World position is kept simple: parent position + localPosition (no parent rotation or scale in it).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] Transform parentTransform;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent { get => parentTransform; set => SetParent(value); }
        public Transform root => parentTransform == null ? this : parentTransform.root;
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Inverse(parentTransform.rotation) * value;
        }

        public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

        static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        public void SetParent(Transform parent) => SetParent(parent, true);

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            if (parent == null) go.sceneRef = go.scene; // a new root stays in its scene
            Attach(parent);
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
            }
            Engine.Refresh(go);
        }

        // Links without life-cycle calls.
        internal void Attach(Transform parent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = parent;
            parent?.children.Add(this);
        }

        public void SetSiblingIndex(int index)
        {
            // Here a root object is left where it is, while Unity reorders root objects within
            // their scene.
            if (parentTransform == null) return;
            var siblings = parentTransform.children;
            siblings.Remove(this);
            siblings.Insert(Mathf.Clamp(index, 0, siblings.Count), this);
        }

        // A name, or a path of names separated by '/'.
        public Transform Find(string name)
        {
            var found = this;
            foreach (var part in name.Split('/'))
                if ((found = found.children.Find(c => c.name == part)) == null) return null;
            return found;
        }

        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation *= Quaternion.Euler(xAngle, yAngle, zAngle);

        // AddComponent<RectTransform>() swaps the plain Transform for one, keeping its place and state.
        internal Transform ReplaceWith(Type type)
        {
            var t = (Transform)Activator.CreateInstance(type, true);
            t.go = go;
            t.localPosition = localPosition;
            t.localRotation = localRotation;
            t.localScale = localScale;
            t.parentTransform = parentTransform;
            if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(this)] = t;
            t.children = children;
            foreach (var child in children) child.parentTransform = t;
            destroyed = true;
            return t;
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// Only sizeDelta is held, and nothing lays out the rect, while Unity's RectTransform also
        /// has anchors and a pivot that place it.
        /// </summary>
        public Vector2 sizeDelta { get; set; }
    }
}
