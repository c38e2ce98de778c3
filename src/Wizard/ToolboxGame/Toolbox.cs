namespace Wizard.ToolboxGame
{
	/// <summary>
	/// Systems of the game that other scenes wait for.
	/// </summary>
	public static class Toolbox
	{
		/// <summary>Set by GameMgr when its boot is done.</summary>
		public static GameMgr BootSystem { get; set; }
	}
}
