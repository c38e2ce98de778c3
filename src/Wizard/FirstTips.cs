namespace Wizard
{
	/// <summary>
	/// The tips shown the first time the player reaches a feature; each is the prefab
	/// Prefab/UI/FirstTips/(type).
	/// </summary>
	public static class FirstTips
	{
		public enum TipsType
		{
			VideoSharing,
		}
	}
}
