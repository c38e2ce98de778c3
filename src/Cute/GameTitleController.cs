/*
 * Start runs as a coroutine, waiting frame by frame until Toolbox.BootSystem is set, then has the
 * UIManager singleton switch to the Splash view scene as a simple change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

using Wizard;
using Wizard.ToolboxGame;

namespace Cute
{
	/// <summary>
	/// ゲームタイトルシーン制御.
	/// </summary>
	public class GameTitleController : MonoBehaviour
	{
		IEnumerator Start()
		{
			while(Wizard.ToolboxGame.Toolbox.BootSystem==null)yield return 0;

			UIManager.ChangeViewSceneParam par=new UIManager.ChangeViewSceneParam();
			par.IsSimpleChange=true;
			UIManager.GetInstance().ChangeViewScene(UIManager.ViewScene.Splash,par);			
		}
	}
}
