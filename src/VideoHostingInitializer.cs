/*
 * At scene start, loads the NicoNico prefab from Resources, instantiates it under that name and
 * keeps it across scene loads.
 */
using UnityEngine;
using Wizard;

public class VideoHostingInitializer : MonoBehaviour {

	void Start()
    {
        var res = Resources.Load("Prefab/VideoHosting/NicoNico") as GameObject;

        var go = Instantiate(res);
        go.name = "NicoNico";

        DontDestroyOnLoad(go);
    }
}
