// Stand-in for the audio middleware's sound source component (CriAtomSource): nothing is heard;
// each cue played is kept, as "cueSheet/cueName", so that the host can see what played.
using System.Collections.Generic;
using UnityEngine;

public class CriAtomSource : Behaviour
{
	public string cueSheet;
	public string cueName;

	/// <summary>Stand-in only: the cues played, oldest first.</summary>
	public readonly List<string> Played = new List<string>();

	public void Play(string cueName)
	{
		this.cueName = cueName;
		Played.Add(cueSheet + "/" + cueName);
	}
}
