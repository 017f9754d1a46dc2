// Stand-in for Unity: components sit on transforms, transforms form a tree, and SendMessage
// calls a method by name, as Unity calls Awake and OnDestroy.
using System.Reflection;

namespace UnityEngine;

public struct Vector2(float x, float y) { public float x = x, y = y; }

public class Component
{
    public Transform transform;

    public T GetComponent<T>() => transform.component is T found ? found : default;

    // this object first, then up its parents
    public T GetComponentInParent<T>()
    {
        for (Transform t = transform; t != null; t = t.parent)
            if (t.GetComponent<T>() is T found) return found;
        return default;
    }

    public void SendMessage(string methodName) =>
        GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);
}

public class MonoBehaviour : Component
{
    // on a transform of its own, as on a GameObject of its own
    public MonoBehaviour() => (transform = new RectTransform()).component = this;
}

public class Transform : Component
{
    public Transform parent;
    internal Component component;
    private readonly List<Transform> children = [];

    public Transform() => transform = this;

    public int childCount => children.Count;

    public Transform GetChild(int index) => children[index];

    public void SetParent(Transform parent) => (this.parent = parent).children.Add(this);
}

public class RectTransform : Transform { public Vector2 anchoredPosition, sizeDelta; }
