/*
 * Makes sure the GameMgr scene is present. If no object named GameMgr exists, Start runs as a
 * coroutine that loads that scene additively and logs the progress at each end of frame until the
 * load is done. In either case the seed object then destroys itself.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class GameManagerSeed : MonoBehaviour
{
	IEnumerator Start()
	{
		if (GameObject.Find ("GameMgr") == null) {
			AsyncOperation async = SceneManager.LoadSceneAsync ("GameMgr", LoadSceneMode.Additive);
			do {
				Debug.Log ("GameMgr load progress: " + async.progress + " isDone: " + async.isDone);
				// Check the Load
				yield return new WaitForEndOfFrame ();
			} while (!async.isDone);

			Debug.Log ("GameMgr Loading complete");
			Debug.Log ("final progress: " + async.progress + "isDone: " + async.isDone);
		}
		Destroy (this.gameObject);
	}
}
