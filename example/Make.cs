// Make: helpers for the scene builders: they make the objects that a scene's scripts find by name, with
// the components they get from them, as Unity's scene files would hold them. Missing art is a blank
// placeholder (an empty texture, a mesh with only its name). No game logic goes here.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Make
{
    /// <summary>A scene object, optionally under a parent, at a position, with a tag and a layer.</summary>
    public static GameObject Obj(string name, GameObject parent = null, Vector3? pos = null, string tag = null, int layer = 0)
    {
        var go = new GameObject(name) { layer = layer };
        if (tag != null) go.tag = tag;
        if (parent != null) go.transform.parent = parent.transform;
        if (pos.HasValue) go.transform.position = pos.Value;
        return go;
    }

    /// <summary>Adds a component and lets the builder set its inspector fields.</summary>
    public static T Add<T>(this GameObject go, Action<T> inspector = null) where T : Component
    {
        T c = go.AddComponent<T>();
        inspector?.Invoke(c);
        return c;
    }

    /// <summary>Marks an object (with its children) as a prefab: kept outside the scene.</summary>
    public static GameObject Prefab(this GameObject go) { return Host.Prefab(go); }

    public static GameObject Inactive(this GameObject go) { go.SetActive(false); return go; }

    /// <summary>A UI button wired to the method that the scene's inspector would call.</summary>
    public static GameObject Button(string name, GameObject parent, Action onClick)
    {
        GameObject go = Obj(name, parent);
        go.Add<Image>();
        go.Add<Button>().onClick.AddListener(() => onClick());
        return go;
    }

    /// <summary>The game menu: its backdrop and the play, resume, retry and next buttons, hidden until
    /// the controller shows them.</summary>
    public static (GameObject btnBg, GameObject play, GameObject resume, GameObject retry, GameObject next) Menu(
        GameObject parent, Action play, Action resume, Action retry, Action next)
    {
        GameObject btnBg = Obj("btnBg", parent).Inactive();
        btnBg.Add<Image>();
        return (btnBg, Button("playBtn", parent, play).Inactive(), Button("resBtn", parent, resume).Inactive(),
            Button("retBtn", parent, retry).Inactive(), Button("nxtBtn", parent, next).Inactive());
    }

    public static GameObject Text(string name, GameObject parent = null, string text = "")
    {
        GameObject go = Obj(name, parent);
        go.Add<Text>(t => t.text = text);
        return go;
    }

    /// <summary>A screen picture whose pixelInset the scripts hit-test; a blank placeholder texture.</summary>
    public static GameObject Picture(string name, GameObject parent, Rect inset)
    {
        GameObject go = Obj(name, parent);
        go.Add<GUITexture>(g => { g.pixelInset = inset; g.texture = Blank(); });
        return go;
    }

    public static GameObject Sound(string name, GameObject parent = null)
    {
        GameObject go = Obj(name, parent);
        go.Add<AudioSource>();
        return go;
    }

    /// <summary>A visible object: a renderer and a mesh filter holding a named placeholder mesh.</summary>
    public static GameObject Model(string name, GameObject parent = null, Vector3? pos = null, string mesh = null)
    {
        GameObject go = Obj(name, parent, pos);
        go.Add<MeshFilter>(m => m.sharedMesh = new Mesh(mesh ?? name));
        go.Add<MeshRenderer>();
        return go;
    }

    public static Texture2D Blank() { return new Texture2D(2, 2) { name = "blank" }; }

    /// <summary>The main camera, looking along the given rotation.</summary>
    public static GameObject Camera(string name, Vector3 pos, Vector3 euler)
    {
        GameObject go = Obj(name, null, pos, "MainCamera");
        go.transform.rotation = Quaternion.Euler(euler);
        go.Add<Camera>();
        return go;
    }
}
