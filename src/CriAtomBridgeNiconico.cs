/*
 * Bridges a native plugin's recording calls to a shared NicoNico instance's publishing events and
 * the app's pause state. Awake passes the CRI Atom output sampling rate to setup before Start
 * subscribes the handlers.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class CriAtomBridgeNiconico : MonoBehaviour {
	public const string pluginName = "cri_atom_bridge_niconico";

	[DllImport(pluginName)]
	public static extern void criAtomBridge_Setup_NICONICO(int asr_output_sampling_rate);

	[DllImport(pluginName)]
	public static extern void criAtomBridge_StartRecording_NICONICO();

	[DllImport(pluginName)]
	public static extern void criAtomBridge_StopRecording_NICONICO();

	void Start () {
		NicoNico.SharedInstance.StartedPublishing += StartRecording;
		NicoNico.SharedInstance.StoppedPublishing += StopRecording;
		// A publishing pause is handled like a stop.
		NicoNico.SharedInstance.PausedPublishing += StopRecording;
	}

	void OnDestroy () {
		// Removes the handlers Start added, so they stop firing once this component is destroyed.
		NicoNico.SharedInstance.PausedPublishing -= StopRecording;
		NicoNico.SharedInstance.StoppedPublishing -= StopRecording;
		NicoNico.SharedInstance.StartedPublishing -= StartRecording;
	}

	void OnEnable () {}

	void OnApplicationPause(bool pauseStatus) {
		if (pauseStatus) {
			// Only pausing stops recording; resuming does not restart it here.
			StopRecording();
		} else {
		}
	}

	void Awake() {
		if (!CriWareInitializer.IsInitialized()) {
			Debug.Log("CriWareInitializer.IsInitialized() is false.");
			Debug.Log("Check 'execution order...', and set CriWareInitializer and CriAtomBridgeNiconico.");
		}

		// The rate comes from the first CriWareInitializer found, even when the check above
		// failed, since that check only logs.
		CriWareInitializer criInit = GameObject.FindObjectOfType<CriWareInitializer>();
		criAtomBridge_Setup_NICONICO(criInit.atomConfig.outputSamplingRate);
	}

	public static void StartRecording() {
		criAtomBridge_StartRecording_NICONICO();
	}
	public static void StopRecording() {
		criAtomBridge_StopRecording_NICONICO();
	}
}
