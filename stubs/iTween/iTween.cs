// A small replacement for iTween, an outside tweening library: written from the calls in this game's scripts,
// not from iTween's source. Each running tween is an iTween behaviour on the moved object; every ease is linear here.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }
    public enum LoopType { none, pingPong }

    string kind;
    Vector3[] nodes;
    float time, delay, elapsed;
    bool isLocal, pingPong;
    string onComplete;
    GameObject onCompleteTarget;

    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time) => MoveTo(target, Hash("position", position, "time", time));

    /// <summary>To "position", or through each node of "path" in turn.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        bool local = args["islocal"] is true;
        var from = local ? target.transform.localPosition : target.transform.position;
        var path = args["path"] as Vector3[] ?? new[] { (Vector3)args["position"] };
        var nodes = new Vector3[path.Length + 1];
        nodes[0] = from;
        path.CopyTo(nodes, 1);
        Launch(target, "move", args, nodes).isLocal = local;
    }

    public static void RotateTo(GameObject target, Hashtable args) =>
        Launch(target, "rotate", args, new[] { target.transform.localRotation.eulerAngles, (Vector3)args["rotation"] });

    /// <summary>The amount is in whole turns.</summary>
    public static void RotateBy(GameObject target, Vector3 amount, float time)
    {
        var from = target.transform.localRotation.eulerAngles;
        Launch(target, "rotate", Hash("time", time), new[] { from, from + amount * 360 });
    }

    public static void ScaleTo(GameObject target, Hashtable args) =>
        Launch(target, "scale", args, new[] { target.transform.localScale, (Vector3)args["scale"] });

    public static void ShakePosition(GameObject target, Vector3 amount, float time) =>
        Launch(target, "shakePosition", Hash("time", time), new[] { target.transform.position, amount });

    public static void ShakeRotation(GameObject target, Vector3 amount, float time) =>
        Launch(target, "shakeRotation", Hash("time", time), new[] { target.transform.localRotation.eulerAngles, amount });

    /// <summary>Ends every tween of the object where it stands, with no callback.</summary>
    public static void Stop(GameObject target)
    {
        foreach (var t in target.GetComponents<iTween>()) Destroy(t);
    }

    static iTween Launch(GameObject target, string kind, Hashtable args, Vector3[] nodes)
    {
        foreach (var t in target.GetComponents<iTween>())
            if (t.kind == kind) Destroy(t);
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.nodes = nodes;
        tween.time = System.Convert.ToSingle(args["time"] ?? 1f);
        tween.delay = System.Convert.ToSingle(args["delay"] ?? 0f);
        tween.pingPong = args["looptype"] is LoopType.pingPong;
        tween.onComplete = args["oncomplete"] as string;
        tween.onCompleteTarget = args["oncompletetarget"] as GameObject ?? target;
        return tween;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        float t = time > 0 ? System.Math.Min(1, (elapsed - delay) / time) : 1;
        Apply(t);
        if (t < 1) return;
        if (pingPong)
        {
            System.Array.Reverse(nodes);
            elapsed = delay;
            return;
        }
        Destroy(this);
        if (onComplete != null) onCompleteTarget.SendMessage(onComplete);
    }

    void Apply(float t)
    {
        switch (kind)
        {
            case "move":
                if (isLocal) transform.localPosition = Along(t);
                else transform.position = Along(t);
                break;
            case "rotate": transform.localRotation = Quaternion.Euler(Along(t)); break;
            case "scale": transform.localScale = Along(t); break;
            case "shakePosition": transform.position = Shaken(t); break;
            case "shakeRotation": transform.localRotation = Quaternion.Euler(Shaken(t)); break;
        }
    }

    /// <summary>The start value moved by a random offset up to the amount on each axis; the start value itself at t = 1.</summary>
    Vector3 Shaken(float t)
    {
        var a = nodes[1];
        return t < 1 ? nodes[0] + new Vector3(Random.Range(-1f, 1f) * a.x, Random.Range(-1f, 1f) * a.y, Random.Range(-1f, 1f) * a.z) : nodes[0];
    }

    /// <summary>The point at share t of the way through the nodes, at an even speed; the last node at t = 1.</summary>
    Vector3 Along(float t)
    {
        float total = 0;
        for (int i = 1; i < nodes.Length; i++) total += Vector3.Distance(nodes[i - 1], nodes[i]);
        float d = t * total;
        for (int i = 1; i < nodes.Length; i++)
        {
            float leg = Vector3.Distance(nodes[i - 1], nodes[i]);
            if (d < leg) return Vector3.Lerp(nodes[i - 1], nodes[i], d / leg);
            d -= leg;
        }
        return nodes[nodes.Length - 1];
    }
}
