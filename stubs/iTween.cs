// Stand-in for the iTween plugin: MoveTo and MoveBy move the object there over "time", in a straight line
// (easing is drawing), as a component that the frames step.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from, to;
    float time, done;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Vector3 p = target.transform.position;
        Move(target, new Vector3(Get(args, "x", p.x), Get(args, "y", p.y), p.z), args);
    }

    public static void MoveBy(GameObject target, Hashtable args) =>
        Move(target, target.transform.position + new Vector3(Get(args, "x", 0), Get(args, "y", 0)), args);

    static float Get(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    static void Move(GameObject target, Vector3 to, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.from = target.transform.position;
        tween.to = to;
        tween.time = Get(args, "time", 1);
    }

    void Update()
    {
        done = Math.Min(done + Time.deltaTime / time, 1);
        transform.position = from + (to - from) * done;
        if (done == 1) Destroy(this);
    }
}
