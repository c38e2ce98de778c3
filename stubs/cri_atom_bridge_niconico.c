/* Stand-in for the audio middleware's native bridge to the NicoNico SDK (cri_atom_bridge_niconico):
   nothing is recorded; the exported globals keep the output sampling rate it was set up with and
   whether the game's sound is being fed to the broadcast, for the host to read. */
int criAtomBridge_samplingRate_NICONICO = 0;
int criAtomBridge_isRecording_NICONICO = 0;

void criAtomBridge_Setup_NICONICO(int asr_output_sampling_rate)
{
	criAtomBridge_samplingRate_NICONICO = asr_output_sampling_rate;
	criAtomBridge_isRecording_NICONICO = 0;
}

void criAtomBridge_StartRecording_NICONICO(void)
{
	criAtomBridge_isRecording_NICONICO = 1;
}

void criAtomBridge_StopRecording_NICONICO(void)
{
	criAtomBridge_isRecording_NICONICO = 0;
}
