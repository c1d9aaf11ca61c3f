// Stand-in for iTween, a third-party tween script: ValueTo alone, as SubtitlePlay calls it.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Hashtable args;
    float elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>From the next frame on, sends onupdate to onupdatetarget with a value going
    /// linearly from "from" to "to" over "time" seconds, the last one exactly "to".</summary>
    public static void ValueTo(GameObject target, Hashtable args)
    {
        target.AddComponent<iTween>().args = args;
    }

    void Update()
    {
        float from = (float)args["from"], to = (float)args["to"], time = (float)args["time"];
        elapsed += Time.deltaTime;
        float value = elapsed >= time ? to : Mathf.Lerp(from, to, elapsed / time);
        ((GameObject)args["onupdatetarget"]).SendMessage((string)args["onupdate"], value);
        if (elapsed >= time)
            Destroy(this);
    }
}
