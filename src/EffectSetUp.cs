/*
 * On Start, if the game manager exists, activates this object and hands it, with its isBattle and
 * isField flags, to the effect manager's SetUIParticleShader.
 */
using UnityEngine;

public class EffectSetUp : MonoBehaviour
{
	public bool isBattle = false;
	public bool isField = false;
	void Start () 
	{
		if(GameMgr.GetIns()!=null)
		{	
			this.gameObject.SetActive(true);
			GameMgr.GetIns().GetEffectMgrIns().SetUIParticleShader(this.gameObject, null, isBattle, isField);
		}
	}	
}
