/*
 * Loads the game's master data tables and exposes each one as a read-only property of a single
 * MonoBehaviour singleton. SetupMasterGroup takes a group name, picks a source for that group and
 * fills the group's properties. In asset bundle mode, a .bytes file becomes a database object
 * opened from its local path, while a .bdb file or the fallback name leads to CSV tables parsed
 * one per table. Outside asset bundle mode the CSV text assets are used directly. Only database
 * objects built from .bytes files are kept in _databases, which UnloadDatabases walks and
 * ForceResetDatabases empties; ForceResetDatabases also runs from OnDestroy, and
 * SetupAllMasterGroups drives SetupMasterGroup over every known group name.
 */
using UnityEngine;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Cute;
using Cute.Toolbox;

namespace Wizard
{
	/// <summary>マスターデータの管理用。</summary>
	public class MasterDataManager : SingletonMonoBehaviour<MasterDataManager>
	{
		/// <summary>マスターデータベース。</summary>
		private Dictionary<string, AbstractMasterDatabase> _databases = new Dictionary<string, AbstractMasterDatabase>();
	
		/// <summary>MasterAiCommonにアクセスする。</summary>
		public MasterAiCommon masterAiCommon { get; private set; }
		/// <summary>MasterAiDeckElfNexusにアクセスする。</summary>
		public MasterAiDeckElfNexus masterAiDeckElfNexus { get; private set; }
		/// <summary>MasterAiDeckElfWeakにアクセスする。</summary>
		public MasterAiDeckElfWeak masterAiDeckElfWeak { get; private set; }
		/// <summary>MasterAiDeckWitchWeakにアクセスする。</summary>
		public MasterAiDeckWitchWeak masterAiDeckWitchWeak { get; private set; }
		/// <summary>MasterAiDeckRoyalWeakにアクセスする。</summary>
		public MasterAiDeckRoyalWeak masterAiDeckRoyalWeak { get; private set; }
		/// <summary>MasterAiDeckDragonWeakにアクセスする。</summary>
		public MasterAiDeckDragonWeak masterAiDeckDragonWeak { get; private set; }
		/// <summary>MasterAiDeckNecromanceWeakにアクセスする。</summary>
		public MasterAiDeckNecromanceWeak masterAiDeckNecromanceWeak { get; private set; }
		/// <summary>MasterAiDeckVampireWeakにアクセスする。</summary>
		public MasterAiDeckVampireWeak masterAiDeckVampireWeak { get; private set; }
		/// <summary>MasterAiDeckCrericWeakにアクセスする。</summary>
		public MasterAiDeckCrericWeak masterAiDeckCrericWeak { get; private set; }
		/// <summary>MasterAiDeckElfMiddleにアクセスする。</summary>
		public MasterAiDeckElfMiddle masterAiDeckElfMiddle { get; private set; }
		/// <summary>MasterAiDeckWitchMiddleにアクセスする。</summary>
		public MasterAiDeckWitchMiddle masterAiDeckWitchMiddle { get; private set; }
		/// <summary>MasterAiDeckRoyalMiddleにアクセスする。</summary>
		public MasterAiDeckRoyalMiddle masterAiDeckRoyalMiddle { get; private set; }
		/// <summary>MasterAiDeckDragonMiddleにアクセスする。</summary>
		public MasterAiDeckDragonMiddle masterAiDeckDragonMiddle { get; private set; }
		/// <summary>MasterAiDeckNecromanceMiddleにアクセスする。</summary>
		public MasterAiDeckNecromanceMiddle masterAiDeckNecromanceMiddle { get; private set; }
		/// <summary>MasterAiDeckVampireMiddleにアクセスする。</summary>
		public MasterAiDeckVampireMiddle masterAiDeckVampireMiddle { get; private set; }
		/// <summary>MasterAiDeckCrericMiddleにアクセスする。</summary>
		public MasterAiDeckCrericMiddle masterAiDeckCrericMiddle { get; private set; }
		/// <summary>MasterAiDeckElfStrongにアクセスする。</summary>
		public MasterAiDeckElfStrong masterAiDeckElfStrong { get; private set; }
		/// <summary>MasterAiDeckWitchStrongにアクセスする。</summary>
		public MasterAiDeckWitchStrong masterAiDeckWitchStrong { get; private set; }
		/// <summary>MasterAiDeckRoyalStrongにアクセスする。</summary>
		public MasterAiDeckRoyalStrong masterAiDeckRoyalStrong { get; private set; }
		/// <summary>MasterAiDeckDragonStrongにアクセスする。</summary>
		public MasterAiDeckDragonStrong masterAiDeckDragonStrong { get; private set; }
		/// <summary>MasterAiDeckNecromanceStrongにアクセスする。</summary>
		public MasterAiDeckNecromanceStrong masterAiDeckNecromanceStrong { get; private set; }
		/// <summary>MasterAiDeckVampireStrongにアクセスする。</summary>
		public MasterAiDeckVampireStrong masterAiDeckVampireStrong { get; private set; }
		/// <summary>MasterAiDeckCrericStrongにアクセスする。</summary>
		public MasterAiDeckCrericStrong masterAiDeckCrericStrong { get; private set; }
		/// <summary>MasterAiDeckRoyalMostStrongにアクセスする。</summary>
		public MasterAiDeckRoyalMostStrong masterAiDeckRoyalMostStrong { get; private set; }
		/// <summary>MasterAiDeckWitchMostStrongにアクセスする。</summary>
		public MasterAiDeckWitchMostStrong masterAiDeckWitchMostStrong { get; private set; }
		/// <summary>MasterAiDeckDragonMostStrongにアクセスする。</summary>
		public MasterAiDeckDragonMostStrong masterAiDeckDragonMostStrong { get; private set; }
		/// <summary>MasterAiDeckVampireMostStrongにアクセスする。</summary>
		public MasterAiDeckVampireMostStrong masterAiDeckVampireMostStrong { get; private set; }
		/// <summary>MasterCardMasterにアクセスする。</summary>
		public MasterCardMaster masterCardMaster { get; private set; }
		/// <summary>MasterClassCharaMasterにアクセスする。</summary>
		public MasterClassCharaMaster masterClassCharaMaster { get; private set; }
		/// <summary>MasterEmotemasterにアクセスする。</summary>
		public MasterEmotemaster masterEmotemaster { get; private set; }
		/// <summary>MasterDefaultDeckにアクセスする。</summary>
		public MasterDefaultDeck masterDefaultDeck { get; private set; }
		/// <summary>MasterEnemyDeckにアクセスする。</summary>
		public MasterEnemyDeck masterEnemyDeck { get; private set; }
		/// <summary>MasterDegreeDataにアクセスする。</summary>
		public MasterDegreeData masterDegreeData { get; private set; }
		/// <summary>MasterEmblemDataにアクセスする。</summary>
		public MasterEmblemData masterEmblemData { get; private set; }
		/// <summary>MasterFirsttipsにアクセスする。</summary>
		public MasterFirsttips masterFirsttips { get; private set; }
		/// <summary>MasterCountryDataにアクセスする。</summary>
		public MasterCountryData masterCountryData { get; private set; }
		/// <summary>MasterGachaDataにアクセスする。</summary>
		public MasterGachaData masterGachaData { get; private set; }
		/// <summary>MasterRankDataにアクセスする。</summary>
		public MasterRankData masterRankData { get; private set; }
		/// <summary>MasterShopにアクセスする。</summary>
		public MasterShop masterShop { get; private set; }
		/// <summary>MasterSleeveMasterにアクセスする。</summary>
		public MasterSleeveMaster masterSleeveMaster { get; private set; }
		/// <summary>MasterStoryMasterにアクセスする。</summary>
		public MasterStoryMaster masterStoryMaster { get; private set; }
		/// <summary>MasterTutorialMasterにアクセスする。</summary>
		public MasterTutorialMaster masterTutorialMaster { get; private set; }

		/// <summary>
		/// Unity calls OnDestroy when this component or its GameObject is destroyed. Going through
		/// ForceResetDatabases unloads every database registered by a .bytes branch and empties
		/// _databases. The table properties are not reset here and keep whatever they last pointed
		/// at.
		/// </summary>
		void OnDestroy()
		{
			// 自動リソース解放がされない場合でも、明示的にアンロードを試行する
			ForceResetDatabases();
		}

		/// <summary>
		/// データベースアセット一覧を取得。
		/// </summary>
		/// <returns>データベースアセット一覧。</returns>
		protected string[] GetDatabaseAssetList()
		{
			// Builds a new array on each call, so a caller may change it freely. It holds one .mdb
			// name per group, thirteen in all, in the same order as the names in
			// GetKnownMasterGroups. SetupMasterGroup probes .bytes, .bdb and .unity3d names
			// instead and does not read this list.
			return new string[]
			{
				"master_ai.mdb",
				"master_card.mdb",
				"master_chara.mdb",
				"master_deck.mdb",
				"master_degree.mdb",
				"master_emblem.mdb",
				"master_etc.mdb",
				"master_gacha.mdb",
				"master_rank.mdb",
				"master_shop.mdb",
				"master_sleeve.mdb",
				"master_story.mdb",
				"master_tutorial.mdb",
			};
		}
		/// <summary>
		/// Returns the group names that SetupAllMasterGroups walks. Each one matches a case label
		/// in SetupMasterGroup, so the default branch that reports an unknown group is not reached
		/// through this set.
		/// </summary>
		protected HashSet<string> GetKnownMasterGroups()
		{
			// A new HashSet is built per call, so changes a caller makes to the returned set do
			// not affect later calls. HashSet does not promise an enumeration order, so code that
			// needs groups set up in a given order must not rely on iterating this set.
			return new HashSet<string>() {
				"master_ai",
				"master_card",
				"master_chara",
				"master_deck",
				"master_degree",
				"master_emblem",
				"master_etc",
				"master_gacha",
				"master_rank",
				"master_shop",
				"master_sleeve",
				"master_story",
				"master_tutorial",
			};
		}
		/// <summary>
		/// Chooses the file name for a group by probing AssetManager in a fixed order of preference
		/// and returns the first match. For example, 'master_card' yields 'master_card.bytes' if a
		/// handle for it exists, else 'master_card.bdb' if that exists, else 'master_card.unity3d'.
		/// SetupMasterGroup branches on the suffix of the returned name.
		/// </summary>
		protected string GetMasterAssetFileName(string groupName)
		{
			// The suffix is appended here, so callers pass the bare group name; 'master_rank'
			// becomes 'master_rank.bytes' for the first probe.
			string fileName = groupName + ".bytes";
			// A non-null handle is taken as proof the .bytes file is available, and this format
			// wins even when a .bdb file for the same group also exists.
			if (AssetManager.GetAssetHandle(fileName, true) != null) {
				return fileName;
			}
			string legacyFileName = groupName + ".bdb";
			// The .bdb name is checked only when no .bytes handle was found. Choosing it writes a
			// deprecation line to the Unity log but otherwise proceeds normally.
			if (AssetManager.GetAssetHandle(legacyFileName, true) != null) {
				Debug.Log("DEPRECATED: legacy bdb format used with " + groupName);
				return legacyFileName;
			}
			// The .unity3d name is returned without any lookup, so it is the result whenever
			// neither probe finds a handle, even if no such asset exists. SetupMasterGroup treats
			// it as the cue to load CSV text assets.
			return (groupName + ".unity3d");
		}
		/// <summary>
		/// Reads one table's CSV as raw bytes through AssetManager, decodes it as UTF-8 and hands
		/// the text to Utility.ConvertCSV, returning its ArrayList unchanged. csvName is a
		/// per-table resource path such as 'Master/card/card_master', not the group's .bdb file
		/// name.
		/// </summary>
		protected ArrayList ParseCsvFromBdb(string csvName)
		{
			// The explicit cast throws InvalidCastException if the loaded object is not a byte
			// array. If LoadObjectByte returns null, the cast keeps null and Encoding.GetString
			// then throws ArgumentNullException, so a missing table ends the whole setup call with
			// an exception.
			var data = (byte[])AssetManager.LoadObjectByte(csvName, typeof(byte[]), false);
			// The bytes are always decoded as UTF-8. Encoding.UTF8.GetString does not strip a
			// leading byte order mark, so if the file has one it reaches ConvertCSV as a character
			// at the start of the text.
			var content = Encoding.UTF8.GetString(data);
			var decoded = Utility.ConvertCSV(content, true);
			return decoded;
		}
		/// <summary>
		/// Loads one table as a Unity TextAsset through ResourcesManager and parses its text with
		/// the same ConvertCSV call as ParseCsvFromBdb. Both CSV sources therefore hand the table
		/// constructors data parsed the same way.
		/// </summary>
		protected ArrayList ParseCsvFromTextAsset(string csvName)
		{
			// The 'as' cast gives null when nothing is found or the object is not a TextAsset. The
			// ToString call on the next line then throws NullReferenceException instead of
			// returning empty data.
			var asset = ResourcesManager.LoadObject(csvName, true, false) as TextAsset;
			// TextAsset.ToString returns the asset's text, so content is the whole CSV file as one
			// string.
			var content = asset.ToString();
			var decoded = Utility.ConvertCSV(content, true);
			return decoded;
		}
		/// <summary>
		/// Loads one group's tables into their properties and returns false only for a name no case
		/// handles, after logging an error. Errors from loading or parsing are not caught and leave
		/// the method as exceptions. A new group needs a case here, a name in GetKnownMasterGroups
		/// and its properties declared above.
		/// </summary>
		protected bool SetupMasterGroup(string groupName)
		{
			// result stays true through every named case; only the default branch clears it.
			bool result = true;
			// A string switch compares names exactly and case-sensitively, so 'Master_AI' or a
			// name with a suffix such as 'master_ai.bytes' lands in the default branch.
			switch (groupName) {
			// This group fills 27 properties: a common table, an ElfNexus table, and Weak, Middle,
			// Strong and MostStrong deck tables, numbering 7, 7, 7 and 4.
			case "master_ai":
				// In asset bundle mode the source is chosen by the suffix GetMasterAssetFileName
				// returns. Outside it, the text assets are loaded directly and no file name is
				// probed.
				if (ResourcesManager.IsUseAssetBundle()) {
					string assetName = GetMasterAssetFileName("master_ai");
					// A .bytes name means a whole-group database file: one MasterAiDatabase object
					// is opened and every AI table property is copied from it rather than parsed
					// here.
					if (assetName.EndsWith(".bytes")) {
						// The handle is fetched again with the same name and arguments as the
						// probe in GetMasterAssetFileName that just found it, rather than being
						// passed back from there.
						AssetHandle assetHandle = AssetManager.GetAssetHandle(assetName, true);
						// The database constructor is given the local path built from that handle,
						// not the asset name.
						string localPath = assetHandle.BuildLocalPath();
						MasterAiDatabase database = new MasterAiDatabase(localPath);
						this.masterAiCommon = database.masterAiCommon;
						this.masterAiDeckElfNexus = database.masterAiDeckElfNexus;
						this.masterAiDeckElfWeak = database.masterAiDeckElfWeak;
						this.masterAiDeckWitchWeak = database.masterAiDeckWitchWeak;
						this.masterAiDeckRoyalWeak = database.masterAiDeckRoyalWeak;
						this.masterAiDeckDragonWeak = database.masterAiDeckDragonWeak;
						this.masterAiDeckNecromanceWeak = database.masterAiDeckNecromanceWeak;
						this.masterAiDeckVampireWeak = database.masterAiDeckVampireWeak;
						this.masterAiDeckCrericWeak = database.masterAiDeckCrericWeak;
						this.masterAiDeckElfMiddle = database.masterAiDeckElfMiddle;
						this.masterAiDeckWitchMiddle = database.masterAiDeckWitchMiddle;
						this.masterAiDeckRoyalMiddle = database.masterAiDeckRoyalMiddle;
						this.masterAiDeckDragonMiddle = database.masterAiDeckDragonMiddle;
						this.masterAiDeckNecromanceMiddle = database.masterAiDeckNecromanceMiddle;
						this.masterAiDeckVampireMiddle = database.masterAiDeckVampireMiddle;
						this.masterAiDeckCrericMiddle = database.masterAiDeckCrericMiddle;
						this.masterAiDeckElfStrong = database.masterAiDeckElfStrong;
						this.masterAiDeckWitchStrong = database.masterAiDeckWitchStrong;
						this.masterAiDeckRoyalStrong = database.masterAiDeckRoyalStrong;
						this.masterAiDeckDragonStrong = database.masterAiDeckDragonStrong;
						this.masterAiDeckNecromanceStrong = database.masterAiDeckNecromanceStrong;
						this.masterAiDeckVampireStrong = database.masterAiDeckVampireStrong;
						this.masterAiDeckCrericStrong = database.masterAiDeckCrericStrong;
						this.masterAiDeckRoyalMostStrong = database.masterAiDeckRoyalMostStrong;
						this.masterAiDeckWitchMostStrong = database.masterAiDeckWitchMostStrong;
						this.masterAiDeckDragonMostStrong = database.masterAiDeckDragonMostStrong;
						this.masterAiDeckVampireMostStrong = database.masterAiDeckVampireMostStrong;
						// Registering the database object is what lets UnloadDatabases reach it
						// later. Dictionary.Add throws ArgumentException on a key that is already
						// present, so setting this group up again from a .bytes file needs
						// ForceResetDatabases first.
						this._databases.Add("master_ai", database);
					} else if (assetName.EndsWith(".bdb")) {
						// The .bdb branch builds each table from its own CSV path through
						// ParseCsvFromBdb and registers nothing in _databases, so UnloadDatabases
						// has nothing to release for this group. Tables are assigned one by one,
						// so if one path fails to load, the properties set before it already hold
						// new tables while those after it keep their earlier values.
						this.masterAiCommon = new MasterAiCommon(ParseCsvFromBdb("Master/ai/ai_common"));
						this.masterAiDeckElfNexus = new MasterAiDeckElfNexus(ParseCsvFromBdb("Master/ai/ai_deck_elf_Nexus"));
						this.masterAiDeckElfWeak = new MasterAiDeckElfWeak(ParseCsvFromBdb("Master/ai/ai_deck_elf_Weak"));
						this.masterAiDeckWitchWeak = new MasterAiDeckWitchWeak(ParseCsvFromBdb("Master/ai/ai_deck_witch_Weak"));
						this.masterAiDeckRoyalWeak = new MasterAiDeckRoyalWeak(ParseCsvFromBdb("Master/ai/ai_deck_royal_Weak"));
						this.masterAiDeckDragonWeak = new MasterAiDeckDragonWeak(ParseCsvFromBdb("Master/ai/ai_deck_dragon_Weak"));
						this.masterAiDeckNecromanceWeak = new MasterAiDeckNecromanceWeak(ParseCsvFromBdb("Master/ai/ai_deck_necromance_Weak"));
						this.masterAiDeckVampireWeak = new MasterAiDeckVampireWeak(ParseCsvFromBdb("Master/ai/ai_deck_vampire_Weak"));
						this.masterAiDeckCrericWeak = new MasterAiDeckCrericWeak(ParseCsvFromBdb("Master/ai/ai_deck_creric_Weak"));
						this.masterAiDeckElfMiddle = new MasterAiDeckElfMiddle(ParseCsvFromBdb("Master/ai/ai_deck_elf_Middle"));
						this.masterAiDeckWitchMiddle = new MasterAiDeckWitchMiddle(ParseCsvFromBdb("Master/ai/ai_deck_witch_Middle"));
						this.masterAiDeckRoyalMiddle = new MasterAiDeckRoyalMiddle(ParseCsvFromBdb("Master/ai/ai_deck_royal_Middle"));
						this.masterAiDeckDragonMiddle = new MasterAiDeckDragonMiddle(ParseCsvFromBdb("Master/ai/ai_deck_dragon_Middle"));
						this.masterAiDeckNecromanceMiddle = new MasterAiDeckNecromanceMiddle(ParseCsvFromBdb("Master/ai/ai_deck_necromance_Middle"));
						this.masterAiDeckVampireMiddle = new MasterAiDeckVampireMiddle(ParseCsvFromBdb("Master/ai/ai_deck_vampire_Middle"));
						this.masterAiDeckCrericMiddle = new MasterAiDeckCrericMiddle(ParseCsvFromBdb("Master/ai/ai_deck_creric_Middle"));
						this.masterAiDeckElfStrong = new MasterAiDeckElfStrong(ParseCsvFromBdb("Master/ai/ai_deck_elf_Strong"));
						this.masterAiDeckWitchStrong = new MasterAiDeckWitchStrong(ParseCsvFromBdb("Master/ai/ai_deck_witch_Strong"));
						this.masterAiDeckRoyalStrong = new MasterAiDeckRoyalStrong(ParseCsvFromBdb("Master/ai/ai_deck_royal_Strong"));
						this.masterAiDeckDragonStrong = new MasterAiDeckDragonStrong(ParseCsvFromBdb("Master/ai/ai_deck_dragon_Strong"));
						this.masterAiDeckNecromanceStrong = new MasterAiDeckNecromanceStrong(ParseCsvFromBdb("Master/ai/ai_deck_necromance_Strong"));
						this.masterAiDeckVampireStrong = new MasterAiDeckVampireStrong(ParseCsvFromBdb("Master/ai/ai_deck_vampire_Strong"));
						this.masterAiDeckCrericStrong = new MasterAiDeckCrericStrong(ParseCsvFromBdb("Master/ai/ai_deck_creric_Strong"));
						this.masterAiDeckRoyalMostStrong = new MasterAiDeckRoyalMostStrong(ParseCsvFromBdb("Master/ai/ai_deck_royal_Most_Strong"));
						this.masterAiDeckWitchMostStrong = new MasterAiDeckWitchMostStrong(ParseCsvFromBdb("Master/ai/ai_deck_witch_Most_Strong"));
						this.masterAiDeckDragonMostStrong = new MasterAiDeckDragonMostStrong(ParseCsvFromBdb("Master/ai/ai_deck_dragon_Most_Strong"));
						this.masterAiDeckVampireMostStrong = new MasterAiDeckVampireMostStrong(ParseCsvFromBdb("Master/ai/ai_deck_vampire_Most_Strong"));
					} else {
						// Reached in asset bundle mode when neither .bytes nor .bdb was found,
						// which means the .unity3d fallback. The tables come from ResourcesManager
						// text assets with the same paths as the .bdb branch, and the returned
						// file name is not used further.
						this.masterAiCommon = new MasterAiCommon(ParseCsvFromTextAsset("Master/ai/ai_common"));
						this.masterAiDeckElfNexus = new MasterAiDeckElfNexus(ParseCsvFromTextAsset("Master/ai/ai_deck_elf_Nexus"));
						this.masterAiDeckElfWeak = new MasterAiDeckElfWeak(ParseCsvFromTextAsset("Master/ai/ai_deck_elf_Weak"));
						this.masterAiDeckWitchWeak = new MasterAiDeckWitchWeak(ParseCsvFromTextAsset("Master/ai/ai_deck_witch_Weak"));
						this.masterAiDeckRoyalWeak = new MasterAiDeckRoyalWeak(ParseCsvFromTextAsset("Master/ai/ai_deck_royal_Weak"));
						this.masterAiDeckDragonWeak = new MasterAiDeckDragonWeak(ParseCsvFromTextAsset("Master/ai/ai_deck_dragon_Weak"));
						this.masterAiDeckNecromanceWeak = new MasterAiDeckNecromanceWeak(ParseCsvFromTextAsset("Master/ai/ai_deck_necromance_Weak"));
						this.masterAiDeckVampireWeak = new MasterAiDeckVampireWeak(ParseCsvFromTextAsset("Master/ai/ai_deck_vampire_Weak"));
						this.masterAiDeckCrericWeak = new MasterAiDeckCrericWeak(ParseCsvFromTextAsset("Master/ai/ai_deck_creric_Weak"));
						this.masterAiDeckElfMiddle = new MasterAiDeckElfMiddle(ParseCsvFromTextAsset("Master/ai/ai_deck_elf_Middle"));
						this.masterAiDeckWitchMiddle = new MasterAiDeckWitchMiddle(ParseCsvFromTextAsset("Master/ai/ai_deck_witch_Middle"));
						this.masterAiDeckRoyalMiddle = new MasterAiDeckRoyalMiddle(ParseCsvFromTextAsset("Master/ai/ai_deck_royal_Middle"));
						this.masterAiDeckDragonMiddle = new MasterAiDeckDragonMiddle(ParseCsvFromTextAsset("Master/ai/ai_deck_dragon_Middle"));
						this.masterAiDeckNecromanceMiddle = new MasterAiDeckNecromanceMiddle(ParseCsvFromTextAsset("Master/ai/ai_deck_necromance_Middle"));
						this.masterAiDeckVampireMiddle = new MasterAiDeckVampireMiddle(ParseCsvFromTextAsset("Master/ai/ai_deck_vampire_Middle"));
						this.masterAiDeckCrericMiddle = new MasterAiDeckCrericMiddle(ParseCsvFromTextAsset("Master/ai/ai_deck_creric_Middle"));
						this.masterAiDeckElfStrong = new MasterAiDeckElfStrong(ParseCsvFromTextAsset("Master/ai/ai_deck_elf_Strong"));
						this.masterAiDeckWitchStrong = new MasterAiDeckWitchStrong(ParseCsvFromTextAsset("Master/ai/ai_deck_witch_Strong"));
						this.masterAiDeckRoyalStrong = new MasterAiDeckRoyalStrong(ParseCsvFromTextAsset("Master/ai/ai_deck_royal_Strong"));
						this.masterAiDeckDragonStrong = new MasterAiDeckDragonStrong(ParseCsvFromTextAsset("Master/ai/ai_deck_dragon_Strong"));
						this.masterAiDeckNecromanceStrong = new MasterAiDeckNecromanceStrong(ParseCsvFromTextAsset("Master/ai/ai_deck_necromance_Strong"));
						this.masterAiDeckVampireStrong = new MasterAiDeckVampireStrong(ParseCsvFromTextAsset("Master/ai/ai_deck_vampire_Strong"));
						this.masterAiDeckCrericStrong = new MasterAiDeckCrericStrong(ParseCsvFromTextAsset("Master/ai/ai_deck_creric_Strong"));
						this.masterAiDeckRoyalMostStrong = new MasterAiDeckRoyalMostStrong(ParseCsvFromTextAsset("Master/ai/ai_deck_royal_Most_Strong"));
						this.masterAiDeckWitchMostStrong = new MasterAiDeckWitchMostStrong(ParseCsvFromTextAsset("Master/ai/ai_deck_witch_Most_Strong"));
						this.masterAiDeckDragonMostStrong = new MasterAiDeckDragonMostStrong(ParseCsvFromTextAsset("Master/ai/ai_deck_dragon_Most_Strong"));
						this.masterAiDeckVampireMostStrong = new MasterAiDeckVampireMostStrong(ParseCsvFromTextAsset("Master/ai/ai_deck_vampire_Most_Strong"));
					}
				} else {
					// Without asset bundles every table is read as a text asset, using the same
					// list as the fallback branch. A change to a table path has to be made in all
					// three CSV lists of this case.
					this.masterAiCommon = new MasterAiCommon(ParseCsvFromTextAsset("Master/ai/ai_common"));
					this.masterAiDeckElfNexus = new MasterAiDeckElfNexus(ParseCsvFromTextAsset("Master/ai/ai_deck_elf_Nexus"));
					this.masterAiDeckElfWeak = new MasterAiDeckElfWeak(ParseCsvFromTextAsset("Master/ai/ai_deck_elf_Weak"));
					this.masterAiDeckWitchWeak = new MasterAiDeckWitchWeak(ParseCsvFromTextAsset("Master/ai/ai_deck_witch_Weak"));
					this.masterAiDeckRoyalWeak = new MasterAiDeckRoyalWeak(ParseCsvFromTextAsset("Master/ai/ai_deck_royal_Weak"));
					this.masterAiDeckDragonWeak = new MasterAiDeckDragonWeak(ParseCsvFromTextAsset("Master/ai/ai_deck_dragon_Weak"));
					this.masterAiDeckNecromanceWeak = new MasterAiDeckNecromanceWeak(ParseCsvFromTextAsset("Master/ai/ai_deck_necromance_Weak"));
					this.masterAiDeckVampireWeak = new MasterAiDeckVampireWeak(ParseCsvFromTextAsset("Master/ai/ai_deck_vampire_Weak"));
					this.masterAiDeckCrericWeak = new MasterAiDeckCrericWeak(ParseCsvFromTextAsset("Master/ai/ai_deck_creric_Weak"));
					this.masterAiDeckElfMiddle = new MasterAiDeckElfMiddle(ParseCsvFromTextAsset("Master/ai/ai_deck_elf_Middle"));
					this.masterAiDeckWitchMiddle = new MasterAiDeckWitchMiddle(ParseCsvFromTextAsset("Master/ai/ai_deck_witch_Middle"));
					this.masterAiDeckRoyalMiddle = new MasterAiDeckRoyalMiddle(ParseCsvFromTextAsset("Master/ai/ai_deck_royal_Middle"));
					this.masterAiDeckDragonMiddle = new MasterAiDeckDragonMiddle(ParseCsvFromTextAsset("Master/ai/ai_deck_dragon_Middle"));
					this.masterAiDeckNecromanceMiddle = new MasterAiDeckNecromanceMiddle(ParseCsvFromTextAsset("Master/ai/ai_deck_necromance_Middle"));
					this.masterAiDeckVampireMiddle = new MasterAiDeckVampireMiddle(ParseCsvFromTextAsset("Master/ai/ai_deck_vampire_Middle"));
					this.masterAiDeckCrericMiddle = new MasterAiDeckCrericMiddle(ParseCsvFromTextAsset("Master/ai/ai_deck_creric_Middle"));
					this.masterAiDeckElfStrong = new MasterAiDeckElfStrong(ParseCsvFromTextAsset("Master/ai/ai_deck_elf_Strong"));
					this.masterAiDeckWitchStrong = new MasterAiDeckWitchStrong(ParseCsvFromTextAsset("Master/ai/ai_deck_witch_Strong"));
					this.masterAiDeckRoyalStrong = new MasterAiDeckRoyalStrong(ParseCsvFromTextAsset("Master/ai/ai_deck_royal_Strong"));
					this.masterAiDeckDragonStrong = new MasterAiDeckDragonStrong(ParseCsvFromTextAsset("Master/ai/ai_deck_dragon_Strong"));
					this.masterAiDeckNecromanceStrong = new MasterAiDeckNecromanceStrong(ParseCsvFromTextAsset("Master/ai/ai_deck_necromance_Strong"));
					this.masterAiDeckVampireStrong = new MasterAiDeckVampireStrong(ParseCsvFromTextAsset("Master/ai/ai_deck_vampire_Strong"));
					this.masterAiDeckCrericStrong = new MasterAiDeckCrericStrong(ParseCsvFromTextAsset("Master/ai/ai_deck_creric_Strong"));
					this.masterAiDeckRoyalMostStrong = new MasterAiDeckRoyalMostStrong(ParseCsvFromTextAsset("Master/ai/ai_deck_royal_Most_Strong"));
					this.masterAiDeckWitchMostStrong = new MasterAiDeckWitchMostStrong(ParseCsvFromTextAsset("Master/ai/ai_deck_witch_Most_Strong"));
					this.masterAiDeckDragonMostStrong = new MasterAiDeckDragonMostStrong(ParseCsvFromTextAsset("Master/ai/ai_deck_dragon_Most_Strong"));
					this.masterAiDeckVampireMostStrong = new MasterAiDeckVampireMostStrong(ParseCsvFromTextAsset("Master/ai/ai_deck_vampire_Most_Strong"));
				}
				break;
			// The remaining cases repeat the AI pattern with one database class each. In every
			// case only the .bytes branch adds an entry to _databases, always under the group name
			// as key, and the CSV branches parse each table separately.
			case "master_card":
				if (ResourcesManager.IsUseAssetBundle()) {
					string assetName = GetMasterAssetFileName("master_card");
					if (assetName.EndsWith(".bytes")) {
						AssetHandle assetHandle = AssetManager.GetAssetHandle(assetName, true);
						string localPath = assetHandle.BuildLocalPath();
						// This database supplies a single table, masterCardMaster, which is the
						// only property this group sets.
						MasterCardDatabase database = new MasterCardDatabase(localPath);
						this.masterCardMaster = database.masterCardMaster;
						this._databases.Add("master_card", database);
					} else if (assetName.EndsWith(".bdb")) {
						this.masterCardMaster = new MasterCardMaster(ParseCsvFromBdb("Master/card/card_master"));
					} else {
						this.masterCardMaster = new MasterCardMaster(ParseCsvFromTextAsset("Master/card/card_master"));
					}
				} else {
					this.masterCardMaster = new MasterCardMaster(ParseCsvFromTextAsset("Master/card/card_master"));
				}
				break;
			case "master_chara":
				if (ResourcesManager.IsUseAssetBundle()) {
					string assetName = GetMasterAssetFileName("master_chara");
					if (assetName.EndsWith(".bytes")) {
						AssetHandle assetHandle = AssetManager.GetAssetHandle(assetName, true);
						string localPath = assetHandle.BuildLocalPath();
						// One chara database supplies both the class chara and emote tables, so
						// this case sets both properties in every branch.
						MasterCharaDatabase database = new MasterCharaDatabase(localPath);
						this.masterClassCharaMaster = database.masterClassCharaMaster;
						this.masterEmotemaster = database.masterEmotemaster;
						this._databases.Add("master_chara", database);
					} else if (assetName.EndsWith(".bdb")) {
						this.masterClassCharaMaster = new MasterClassCharaMaster(ParseCsvFromBdb("Master/chara/class_chara_master"));
						this.masterEmotemaster = new MasterEmotemaster(ParseCsvFromBdb("Master/chara/emotemaster"));
					} else {
						this.masterClassCharaMaster = new MasterClassCharaMaster(ParseCsvFromTextAsset("Master/chara/class_chara_master"));
						this.masterEmotemaster = new MasterEmotemaster(ParseCsvFromTextAsset("Master/chara/emotemaster"));
					}
				} else {
					this.masterClassCharaMaster = new MasterClassCharaMaster(ParseCsvFromTextAsset("Master/chara/class_chara_master"));
					this.masterEmotemaster = new MasterEmotemaster(ParseCsvFromTextAsset("Master/chara/emotemaster"));
				}
				break;
			case "master_deck":
				if (ResourcesManager.IsUseAssetBundle()) {
					string assetName = GetMasterAssetFileName("master_deck");
					if (assetName.EndsWith(".bytes")) {
						AssetHandle assetHandle = AssetManager.GetAssetHandle(assetName, true);
						string localPath = assetHandle.BuildLocalPath();
						// The deck group sets default and enemy deck tables together; in the CSV
						// branches they are parsed separately, so a failure on enemy_deck leaves
						// masterDefaultDeck already replaced.
						MasterDeckDatabase database = new MasterDeckDatabase(localPath);
						this.masterDefaultDeck = database.masterDefaultDeck;
						this.masterEnemyDeck = database.masterEnemyDeck;
						this._databases.Add("master_deck", database);
					} else if (assetName.EndsWith(".bdb")) {
						this.masterDefaultDeck = new MasterDefaultDeck(ParseCsvFromBdb("Master/deck/default_deck"));
						this.masterEnemyDeck = new MasterEnemyDeck(ParseCsvFromBdb("Master/deck/enemy_deck"));
					} else {
						this.masterDefaultDeck = new MasterDefaultDeck(ParseCsvFromTextAsset("Master/deck/default_deck"));
						this.masterEnemyDeck = new MasterEnemyDeck(ParseCsvFromTextAsset("Master/deck/enemy_deck"));
					}
				} else {
					this.masterDefaultDeck = new MasterDefaultDeck(ParseCsvFromTextAsset("Master/deck/default_deck"));
					this.masterEnemyDeck = new MasterEnemyDeck(ParseCsvFromTextAsset("Master/deck/enemy_deck"));
				}
				break;
			case "master_degree":
				if (ResourcesManager.IsUseAssetBundle()) {
					string assetName = GetMasterAssetFileName("master_degree");
					if (assetName.EndsWith(".bytes")) {
						AssetHandle assetHandle = AssetManager.GetAssetHandle(assetName, true);
						string localPath = assetHandle.BuildLocalPath();
						MasterDegreeDatabase database = new MasterDegreeDatabase(localPath);
						this.masterDegreeData = database.masterDegreeData;
						this._databases.Add("master_degree", database);
					} else if (assetName.EndsWith(".bdb")) {
						this.masterDegreeData = new MasterDegreeData(ParseCsvFromBdb("Master/degree/degree_data"));
					} else {
						this.masterDegreeData = new MasterDegreeData(ParseCsvFromTextAsset("Master/degree/degree_data"));
					}
				} else {
					this.masterDegreeData = new MasterDegreeData(ParseCsvFromTextAsset("Master/degree/degree_data"));
				}
				break;
			case "master_emblem":
				if (ResourcesManager.IsUseAssetBundle()) {
					string assetName = GetMasterAssetFileName("master_emblem");
					if (assetName.EndsWith(".bytes")) {
						AssetHandle assetHandle = AssetManager.GetAssetHandle(assetName, true);
						string localPath = assetHandle.BuildLocalPath();
						MasterEmblemDatabase database = new MasterEmblemDatabase(localPath);
						this.masterEmblemData = database.masterEmblemData;
						this._databases.Add("master_emblem", database);
					} else if (assetName.EndsWith(".bdb")) {
						this.masterEmblemData = new MasterEmblemData(ParseCsvFromBdb("Master/emblem/emblem_data"));
					} else {
						this.masterEmblemData = new MasterEmblemData(ParseCsvFromTextAsset("Master/emblem/emblem_data"));
					}
				} else {
					this.masterEmblemData = new MasterEmblemData(ParseCsvFromTextAsset("Master/emblem/emblem_data"));
				}
				break;
			case "master_etc":
				if (ResourcesManager.IsUseAssetBundle()) {
					string assetName = GetMasterAssetFileName("master_etc");
					if (assetName.EndsWith(".bytes")) {
						AssetHandle assetHandle = AssetManager.GetAssetHandle(assetName, true);
						string localPath = assetHandle.BuildLocalPath();
						// The etc group carries two tables, masterFirsttips and masterCountryData,
						// under one database object and one registration key.
						MasterEtcDatabase database = new MasterEtcDatabase(localPath);
						this.masterFirsttips = database.masterFirsttips;
						this.masterCountryData = database.masterCountryData;
						this._databases.Add("master_etc", database);
					} else if (assetName.EndsWith(".bdb")) {
						this.masterFirsttips = new MasterFirsttips(ParseCsvFromBdb("Master/etc/firsttips"));
						this.masterCountryData = new MasterCountryData(ParseCsvFromBdb("Master/etc/country_data"));
					} else {
						this.masterFirsttips = new MasterFirsttips(ParseCsvFromTextAsset("Master/etc/firsttips"));
						this.masterCountryData = new MasterCountryData(ParseCsvFromTextAsset("Master/etc/country_data"));
					}
				} else {
					this.masterFirsttips = new MasterFirsttips(ParseCsvFromTextAsset("Master/etc/firsttips"));
					this.masterCountryData = new MasterCountryData(ParseCsvFromTextAsset("Master/etc/country_data"));
				}
				break;
			case "master_gacha":
				if (ResourcesManager.IsUseAssetBundle()) {
					string assetName = GetMasterAssetFileName("master_gacha");
					if (assetName.EndsWith(".bytes")) {
						AssetHandle assetHandle = AssetManager.GetAssetHandle(assetName, true);
						string localPath = assetHandle.BuildLocalPath();
						// Like every .bytes branch, this keeps the database object referenced from
						// _databases until ForceResetDatabases clears it, while the property keeps
						// the table itself.
						MasterGachaDatabase database = new MasterGachaDatabase(localPath);
						this.masterGachaData = database.masterGachaData;
						this._databases.Add("master_gacha", database);
					} else if (assetName.EndsWith(".bdb")) {
						this.masterGachaData = new MasterGachaData(ParseCsvFromBdb("Master/gacha/gacha_data"));
					} else {
						this.masterGachaData = new MasterGachaData(ParseCsvFromTextAsset("Master/gacha/gacha_data"));
					}
				} else {
					this.masterGachaData = new MasterGachaData(ParseCsvFromTextAsset("Master/gacha/gacha_data"));
				}
				break;
			case "master_rank":
				if (ResourcesManager.IsUseAssetBundle()) {
					string assetName = GetMasterAssetFileName("master_rank");
					if (assetName.EndsWith(".bytes")) {
						AssetHandle assetHandle = AssetManager.GetAssetHandle(assetName, true);
						string localPath = assetHandle.BuildLocalPath();
						MasterRankDatabase database = new MasterRankDatabase(localPath);
						this.masterRankData = database.masterRankData;
						this._databases.Add("master_rank", database);
					} else if (assetName.EndsWith(".bdb")) {
						this.masterRankData = new MasterRankData(ParseCsvFromBdb("Master/rank/rank_data"));
					} else {
						this.masterRankData = new MasterRankData(ParseCsvFromTextAsset("Master/rank/rank_data"));
					}
				} else {
					this.masterRankData = new MasterRankData(ParseCsvFromTextAsset("Master/rank/rank_data"));
				}
				break;
			case "master_shop":
				if (ResourcesManager.IsUseAssetBundle()) {
					string assetName = GetMasterAssetFileName("master_shop");
					if (assetName.EndsWith(".bytes")) {
						AssetHandle assetHandle = AssetManager.GetAssetHandle(assetName, true);
						string localPath = assetHandle.BuildLocalPath();
						MasterShopDatabase database = new MasterShopDatabase(localPath);
						this.masterShop = database.masterShop;
						this._databases.Add("master_shop", database);
					} else if (assetName.EndsWith(".bdb")) {
						this.masterShop = new MasterShop(ParseCsvFromBdb("Master/shop/shop"));
					} else {
						this.masterShop = new MasterShop(ParseCsvFromTextAsset("Master/shop/shop"));
					}
				} else {
					this.masterShop = new MasterShop(ParseCsvFromTextAsset("Master/shop/shop"));
				}
				break;
			case "master_sleeve":
				if (ResourcesManager.IsUseAssetBundle()) {
					string assetName = GetMasterAssetFileName("master_sleeve");
					if (assetName.EndsWith(".bytes")) {
						AssetHandle assetHandle = AssetManager.GetAssetHandle(assetName, true);
						string localPath = assetHandle.BuildLocalPath();
						MasterSleeveDatabase database = new MasterSleeveDatabase(localPath);
						this.masterSleeveMaster = database.masterSleeveMaster;
						this._databases.Add("master_sleeve", database);
					} else if (assetName.EndsWith(".bdb")) {
						this.masterSleeveMaster = new MasterSleeveMaster(ParseCsvFromBdb("Master/sleeve/sleeve_master"));
					} else {
						this.masterSleeveMaster = new MasterSleeveMaster(ParseCsvFromTextAsset("Master/sleeve/sleeve_master"));
					}
				} else {
					this.masterSleeveMaster = new MasterSleeveMaster(ParseCsvFromTextAsset("Master/sleeve/sleeve_master"));
				}
				break;
			case "master_story":
				if (ResourcesManager.IsUseAssetBundle()) {
					string assetName = GetMasterAssetFileName("master_story");
					if (assetName.EndsWith(".bytes")) {
						AssetHandle assetHandle = AssetManager.GetAssetHandle(assetName, true);
						string localPath = assetHandle.BuildLocalPath();
						MasterStoryDatabase database = new MasterStoryDatabase(localPath);
						this.masterStoryMaster = database.masterStoryMaster;
						this._databases.Add("master_story", database);
					} else if (assetName.EndsWith(".bdb")) {
						this.masterStoryMaster = new MasterStoryMaster(ParseCsvFromBdb("Master/story/story_master"));
					} else {
						this.masterStoryMaster = new MasterStoryMaster(ParseCsvFromTextAsset("Master/story/story_master"));
					}
				} else {
					this.masterStoryMaster = new MasterStoryMaster(ParseCsvFromTextAsset("Master/story/story_master"));
				}
				break;
			case "master_tutorial":
				if (ResourcesManager.IsUseAssetBundle()) {
					string assetName = GetMasterAssetFileName("master_tutorial");
					if (assetName.EndsWith(".bytes")) {
						AssetHandle assetHandle = AssetManager.GetAssetHandle(assetName, true);
						string localPath = assetHandle.BuildLocalPath();
						MasterTutorialDatabase database = new MasterTutorialDatabase(localPath);
						this.masterTutorialMaster = database.masterTutorialMaster;
						this._databases.Add("master_tutorial", database);
					} else if (assetName.EndsWith(".bdb")) {
						this.masterTutorialMaster = new MasterTutorialMaster(ParseCsvFromBdb("Master/tutorial/tutorial_master"));
					} else {
						this.masterTutorialMaster = new MasterTutorialMaster(ParseCsvFromTextAsset("Master/tutorial/tutorial_master"));
					}
				} else {
					this.masterTutorialMaster = new MasterTutorialMaster(ParseCsvFromTextAsset("Master/tutorial/tutorial_master"));
				}
				break;
			default:
				// Any name not listed above is reported here; no property is touched and nothing
				// is registered.
				Debug.LogError("Unknown database group: " + groupName);
				result = false;
				break;
			}
			
			// A false result therefore means an unknown name. A known group that failed to load
			// never reaches this line, because its exception propagates instead.
			return result;
		}

		/// <summary>
		/// Sets up every group of GetKnownMasterGroups; true when each one was set up.
		/// </summary>
		public bool SetupAllMasterGroups()
		{
			// Combining with &= does not short-circuit, so a false from one group does not stop
			// the loop and later groups are still set up. With the current set every name has a
			// case, so the value returned is true whenever the loop completes.
			bool result = true;
			foreach (string groupName in GetKnownMasterGroups()) {
				// An exception from any group stops the loop at that group: groups already done
				// keep their tables and registrations, and groups not yet reached keep their
				// previous values. Calling this a second time when any group came from .bytes
				// throws on the duplicate key unless ForceResetDatabases ran in between.
				result &= SetupMasterGroup(groupName);
			}
			return result;
		}

		/// <summary>
		/// データベースのアンロード。
		/// </summary>
		public void UnloadDatabases()
		{
			// Only database objects from .bytes branches are in the dictionary, so CSV-built
			// tables get no Unload call. Entries stay in the dictionary after this loop, and the
			// table properties still point at the tables taken from these objects.
			foreach (var db in this._databases)
			{
				// Unload is called once per registered group, in the dictionary's enumeration
				// order. An exception here stops the loop and leaves the later databases without
				// their Unload call.
				db.Value.Unload();
			}
		}

		/// <summary>
		/// アンロード漏れがあった場合にアンロード処理を実行する。
		/// </summary>
		public void ForceResetDatabases()
		{
			// すべてのデータベースをアンロードしたあと初期化
			UnloadDatabases();
			// Clear runs after UnloadDatabases so each registered object gets its Unload call
			// before its reference is dropped. Emptying the dictionary is what lets
			// SetupMasterGroup register the same group names again. If an Unload call throws, this
			// line is skipped and the entries remain.
			this._databases.Clear();
		}
	}
}
