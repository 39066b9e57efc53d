// Replacement for the iTween tween library (not its code), written from the game's calls: MoveTo
// (a world position or a path of nodes) and ScaleTo, with "time", "easetype" and "oncomplete".
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>One running tween, kept as a component on its target and advanced each frame.</summary>
public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutBack }

    Vector3[] nodes;
    bool scale;
    float duration = 1, elapsed;
    EaseType ease = EaseType.easeOutBack;
    string oncomplete;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        List<Vector3> nodes = new List<Vector3> { target.transform.position };
        if (args.ContainsKey("path")) nodes.AddRange((Vector3[])args["path"]);
        else nodes.Add((Vector3)args["position"]);
        Launch(target, args, nodes.ToArray(), false);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, args, new[] { target.transform.localScale, (Vector3)args["scale"] }, true);
    }

    static void Launch(GameObject target, Hashtable args, Vector3[] nodes, bool scale)
    {
        iTween t = target.AddComponent<iTween>();
        t.nodes = nodes;
        t.scale = scale;
        if (args.ContainsKey("time")) t.duration = Convert.ToSingle(args["time"]);
        if (args.ContainsKey("easetype")) t.ease = (EaseType)args["easetype"];
        t.oncomplete = args["oncomplete"] as string;
    }

    static float Ease(EaseType type, float t)
    {
        if (type == EaseType.linear) return t;
        const float s = 1.70158f;
        t -= 1;
        return t * t * ((s + 1) * t + s) + 1;
    }

    /// <summary>The point at fraction f of the way; a path of more nodes is run at even speed.</summary>
    Vector3 PointAt(float f)
    {
        if (nodes.Length == 2) return nodes[0] + (nodes[1] - nodes[0]) * f;
        float total = 0;
        for (int i = 1; i < nodes.Length; i++) total += Vector3.Distance(nodes[i - 1], nodes[i]);
        float want = Mathf.Clamp01(f) * total;
        for (int i = 1; i < nodes.Length; i++)
        {
            float d = Vector3.Distance(nodes[i - 1], nodes[i]);
            if (want <= d && d > 0) return nodes[i - 1] + (nodes[i] - nodes[i - 1]) * (want / d);
            want -= d;
        }
        return nodes[nodes.Length - 1];
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float f = Ease(ease, Mathf.Clamp01(elapsed / duration));
        Vector3 v = PointAt(f);
        if (scale) transform.localScale = v;
        else transform.position = v;
        if (elapsed < duration) return;
        Destroy(this);
        if (oncomplete != null) gameObject.SendMessage(oncomplete, SendMessageOptions.DontRequireReceiver);
    }
}

/// <summary>A named path of world points, found by name while its object lives.</summary>
public class iTweenPath : MonoBehaviour
{
    static readonly List<iTweenPath> paths = new List<iTweenPath>();

    public string pathName = "";
    public Vector3[] nodes = new Vector3[0];

    void Awake() { paths.Add(this); }
    void OnDestroy() { paths.Remove(this); }

    public static Vector3[] GetPath(string requestedName)
    {
        iTweenPath found = paths.Find(p => p && p.pathName == requestedName);
        return found == null ? null : (Vector3[])found.nodes.Clone();
    }
}
