/*
 * Defines the asset bundle categories, their lowercase names in enum order, and the card status
 * types.
 */
using UnityEngine;

/// <summary>
/// アセットバンドルのタグ定義.
/// </summary>
public class AssetBundleEditorTag
{
	// アセットバンドルカテゴリ
    public enum BUNDLE_CATEGORY : int
    {
		BG = 0,
		CARD,
		EFFECT,
		MASTER,
		STORY,
		UI,
		ANIMATION,
		TUTORIAL,
		PACKBOX,
		
        /// <summary>
        /// MAX is 9, the category count and the length of categoryNameList, so it bounds both.
        /// </summary>
        MAX,
    }

	// アセットバンドルのカテゴリ名リスト
	public static string[] categoryNameList = {
		"bg",
		"card",
		"effect",
		"master",
		"story",
		"ui",
		"animation",
		"tutorial",
		"packbox",
	};

	// カードステータスタイプ
	public enum CardStatType : int
	{
		CARD_STAT_NORMAL = 0,	// ノーマル.
		CARD_STAT_FOIL,			// ホログラム.
		CARD_STAT_PROMOTION,	// プロモーション.
	};
}
