// Working replacement for the iTween plug-in: each tween runs as a component on the object it moves,
// frame by frame, and goes with that object. Only the members the game calls; keys in any case.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    string type;
    Hashtable args;
    bool stopped;
    bool begun;
    bool forward = true;
    float elapsed;
    float time;
    bool local;
    List<Vector3> points;
    Vector3 startScale;
    Vector3 endScale;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    // position, or x / y alone, or path (the points in turn); time, islocal, easeType, loopType pingPong
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, "move", args);
    }

    // x, y: the scale to reach
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, "scale", args);
    }

    // random offsets within x and y, back at the start at the end
    public static void ShakePosition(GameObject target, Hashtable args)
    {
        Launch(target, "shake", args);
    }

    static void Launch(GameObject target, string type, Hashtable args)
    {
        // a new tween of a kind replaces the one of that kind already running
        foreach (iTween running in target.GetComponents<iTween>())
        {
            if (running.type == type)
            {
                running.stopped = true;
                Destroy(running);
            }
        }
        iTween tween = target.AddComponent<iTween>();
        tween.type = type;
        tween.args = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
    }

    float Number(string key, float defaultValue) => args.Contains(key) ? Convert.ToSingle(args[key]) : defaultValue;

    Vector3 Position
    {
        get { return local ? transform.localPosition : transform.position; }
        set
        {
            if (local)
            {
                transform.localPosition = value;
            }
            else
            {
                transform.position = value;
            }
        }
    }

    void Begin()
    {
        time = Number("time", 1f);
        local = args.Contains("islocal") && (bool)args["islocal"];
        Vector3 start = Position;
        points = new List<Vector3> { start };
        if (args["path"] is Vector3[] path)
        {
            points.AddRange(path);
        }
        else if (args["position"] is Vector3 position)
        {
            points.Add(position);
        }
        else
        {
            points.Add(new Vector3(Number("x", start.x), Number("y", start.y), start.z));
        }
        startScale = transform.localScale;
        endScale = new Vector3(Number("x", startScale.x), Number("y", startScale.y), startScale.z);
    }

    void Update()
    {
        if (stopped)
        {
            return;
        }
        if (!begun)
        {
            begun = true;
            Begin();
        }
        elapsed += Time.deltaTime;
        float p = time > 0 ? Math.Min(elapsed / time, 1f) : 1f;
        float k = Eased(forward ? p : 1f - p);
        if (type == "move")
        {
            // Path points are joined by straight segments here, unlike iTween, which moves along a
            // smooth curve through them.
            float along = k * (points.Count - 1);
            int segment = Math.Min((int)along, points.Count - 2);
            Position = Vector3.Lerp(points[segment], points[segment + 1], along - segment);
        }
        else if (type == "scale")
        {
            transform.localScale = Vector3.Lerp(startScale, endScale, k);
        }
        else
        {
            float amount = 1f - p;
            Position = points[0] + new Vector3(UnityEngine.Random.Range(-1f, 1f) * Number("x", 0f), UnityEngine.Random.Range(-1f, 1f) * Number("y", 0f), 0f) * amount;
        }
        if (p < 1f)
        {
            return;
        }
        if ("pingPong".Equals(args["looptype"] as string, StringComparison.OrdinalIgnoreCase))
        {
            forward = !forward;
            elapsed = 0f;
            return;
        }
        stopped = true;
        Destroy(this);
    }

    float Eased(float t)
    {
        switch ((args["easetype"] as string ?? "easeOutExpo").ToLowerInvariant())
        {
            case "linear":
                return t;
            case "easeinoutquart":
                return t < 0.5f ? 8 * t * t * t * t : 1 - (float)Math.Pow(2 - 2 * t, 4) / 2;
            // Only linear and easeInOutQuart are told apart here, and every other easeType name
            // falls back to easeOutExpo, unlike iTween, which has its own curve for each of its
            // many ease names.
            default:
                return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
        }
    }
}
