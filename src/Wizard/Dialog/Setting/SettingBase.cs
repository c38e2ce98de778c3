using UnityEngine;

namespace Wizard.Dialog.Setting
{
	/// <summary>
	/// The content of a settings dialog; its type says which settings it holds.
	/// </summary>
	public class SettingBase : MonoBehaviour
	{
		public enum Type
		{
			VIDEOHOSTING_SETTING_PUBLISH,
		}

		public Type m_Type;
	}
}
