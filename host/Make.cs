/*
 * Builds GameObjects the way a scene or prefab holds them; most of the builders return the object,
 * so calls chain, as in Obj(...).At(x, y).Off().
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// Builds objects as a scene or a prefab holds them: a name, a parent and components.
public static class Make
{
    public static GameObject Obj(string name, GameObject parent = null, params Type[] components)
    {
        GameObject go = new GameObject(name);
        // Passing false for worldPositionStays keeps the new object's local position at zero under
        // its parent.
        if (parent != null) go.transform.SetParent(parent.transform, false);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    public static T Get<T>(this GameObject go) { return go.GetComponent<T>(); }

    public static GameObject At(this GameObject go, float x, float y)
    {
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    public static GameObject Off(this GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>A button whose inspector OnClick calls the target's method.</summary>
    public static GameObject Button(string name, GameObject parent, UnityEngine.Object target, string method, object arg = null)
    {
        GameObject go = Obj(name, parent, typeof(Button));
        // With a null target nothing is wired; most callers pass null for both the target and the
        // method.
        if (target != null) Engine.Wire(go.Get<Button>().onClick, target, method, arg);
        return go;
    }

    public static GameObject Label(string name, GameObject parent, string text = "")
    {
        GameObject go = Obj(name, parent, typeof(Text));
        go.Get<Text>().text = text;
        return go;
    }
}
