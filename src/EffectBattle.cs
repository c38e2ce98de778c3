/*
 * Battle effect that prepares itself on Start by engine type: FLATOUT looks up the FlRoot on the
 * child named MOT_root, and SOLID fills AnimationObj from its children.
 */
using UnityEngine;

public class EffectBattle : EffectIdx {

	// 移動タイプ
	[HideInInspector]
	public EffectMgr.MoveType moveType;

	// エフェクトエンジンのタイプ
	[HideInInspector]
	public EffectMgr.EngineType engineType { get; set; }

	[HideInInspector]
	public CriAtomSource ECriAtomSource;

	Vector3 FromPos;

	void Start () 
	{
		switch(engineType)
		{
		case EffectMgr.EngineType.FLATOUT:
			// カードスプラッシュ
			FLATOUT.Main.FlRoot EFlRoot = base.gameObject.transform.FindChild("MOT_root").GetComponent<FLATOUT.Main.FlRoot>(); 
			break;

		case EffectMgr.EngineType.SOLID:
			// カードスプラッシュ	
			if(AnimationObj == null)
			{
				// Searched only when the inspector left it empty; the search includes this object
				// itself.
				AnimationObj = this.transform.GetComponentInChildren<Animation>();
			}

			break;
		}
	}

	// アニメーション使用オブジェクト
	public Animation AnimationObj;
	[System.Obsolete]
	public void PlaySummon(BattleCardBase card, Vector3 p0)
	{
		FromPos = p0;
		this.gameObject.transform.position = FromPos;
	}
}
