using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The sound cues of a field's gimmicks, kept on the field's root.
/// </summary>
public class AudioList : MonoBehaviour
{
	public List<string> GimicAudioList;
}
