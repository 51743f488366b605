// Stand-in for the Unity engine (Canvas, CanvasRenderer, CanvasGroup) and UnityEngine.UI.Extensions: not the engine; they hold order and state, nothing is drawn.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public int sortingOrder;
        public int renderOrder => sortingOrder; // canvases draw in sorting order
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true, blocksRaycasts = true;
    }

    public class CanvasRenderer : Component
    {
        // Draw order inside the nearest canvas: the index in a depth-first walk of the hierarchy from the canvas.
        public int relativeDepth
        {
            get
            {
                var root = transform;
                while (root != null && root.GetComponent<Canvas>() == null) root = root.parent;
                var index = 0;
                return root != null && Walk(root, transform, ref index) ? index : -1;
            }
        }

        static bool Walk(Transform node, Transform target, ref int index)
        {
            if (node == target) return true;
            index++;
            foreach (Transform child in node)
                if (Walk(child, target, ref index)) return true;
            return false;
        }
    }
}

namespace UnityEngine.UI.Extensions
{
    public static class RectTransformExtension
    {
        // The nearest Canvas up the hierarchy, this object included.
        public static Canvas GetParentCanvas(this RectTransform rectTransform)
        {
            for (Transform t = rectTransform; t != null; t = t.parent)
            {
                var canvas = t.GetComponent<Canvas>();
                if (canvas != null) return canvas;
            }
            return null;
        }
    }
}
