// Stand-in for the audio middleware's initializer component (CriWareInitializer) and its Atom
// configuration: the library counts as set up from the component's Awake to its OnDestroy.
using UnityEngine;

public class CriAtomConfig
{
	public int outputSamplingRate = 48000;
}

public class CriWareInitializer : MonoBehaviour
{
	private static bool s_IsInitialized;

	public CriAtomConfig atomConfig = new CriAtomConfig();

	public static bool IsInitialized()
	{
		return s_IsInitialized;
	}

	new void Awake()
	{
		s_IsInitialized = true;
	}

	void OnDestroy()
	{
		s_IsInitialized = false;
	}
}
