// A small replacement for iTween's path component, written from this game's calls: a named list of nodes
// that registers itself on Awake, for iTween.MoveTo's "path".
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
    public string pathName = "";
    public List<Vector3> nodes = new List<Vector3>();
    static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

    void Awake()
    {
        paths[pathName] = this;
    }

    public static Vector3[] GetPath(string requestedName) => paths.TryGetValue(requestedName, out var p) ? p.nodes.ToArray() : null;
}
