using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Data.Sqlite;
using UnityEngine;
using Wizard;
using Xunit;

public class MasterDataTests : EngineTest, IDisposable
{
	readonly string m_DefaultFolder = AssetManager.LocalFolder;
	readonly string m_Folder = Path.Combine(Path.GetTempPath(), "masterdata-" + Guid.NewGuid().ToString("N"));

	static bool Setup(string groupName)
	{
		MethodInfo setup = typeof(MasterDataManager).GetMethod("SetupMasterGroup", BindingFlags.Instance | BindingFlags.NonPublic);
		return (bool)setup.Invoke(MasterDataManager.instance, BindingFlags.DoNotWrapExceptions, null, new object[] { groupName }, null);
	}

	/// <summary>Stores assets under a temp folder and turns asset bundles on until the test ends.</summary>
	void StoreAsset(string name, string csv = "")
	{
		Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(m_Folder, name)));
		File.WriteAllText(Path.Combine(m_Folder, name), csv);
		AssetManager.LocalFolder = m_Folder;
		ResourcesManager.UseAssetBundle = true;
	}

	void StoreDatabase(string name, string sql, params object[] values)
	{
		StoreAsset(name);
		using (SqliteConnection connection = new SqliteConnection("Data Source=" + Path.Combine(m_Folder, name) + ";Pooling=False"))
		{
			connection.Open();
			SqliteCommand command = connection.CreateCommand();
			command.CommandText = sql;
			for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("$" + i, values[i]);
			command.ExecuteNonQuery();
		}
	}

	public new void Dispose()
	{
		base.Dispose();
		ResourcesManager.UseAssetBundle = false;
		AssetManager.LocalFolder = m_DefaultFolder;
		if (Directory.Exists(m_Folder)) Directory.Delete(m_Folder, true);
	}

	[Fact]
	public void BootLoadsEveryGroupFromTheTextAssets()
	{
		StartTests.Boot();
		MasterDataManager master = MasterDataManager.instance;
		PropertyInfo[] tables = typeof(MasterDataManager).GetProperties().Where(p => typeof(AbstractMasterTable).IsAssignableFrom(p.PropertyType)).ToArray();
		Assert.Equal(42, tables.Length);
		Assert.All(tables, p => Assert.NotNull(p.GetValue(master)));
		Assert.Empty(Get<Dictionary<string, AbstractMasterDatabase>>(master, "_databases"));

		DataMgr data = GameMgr.GetIns().GetDataMgrIns();
		Assert.Equal(new[] { 1, 2, 3 }, data.m_DefaultDeckDataDict.Keys.OrderBy(k => k));
		DeckData deck = data.m_DefaultDeckDataDict[2];
		Assert.Equal("Royal Starter", deck.GetDeckName());
		Assert.Equal(40, Get<List<int>>(deck, "m_CardIdList").Count);
		Assert.Equal(2001, Get<List<int>>(deck, "m_CardIdList")[0]);
		Assert.Equal(CardBasePrm.ClanType.ELF, data.GetAllClassPrm(1).GetClassCharaClanType());
		Assert.Equal(CardBasePrm.ClanType.BISHOP, data.GetAllClassPrm(7).GetClassCharaClanType());
	}

	[Fact]
	public void WithAssetBundlesEachGroupLoadsFromWhatIsStored()
	{
		StoreDatabase("master_card.bytes", "CREATE TABLE card_master (card_id INTEGER, card_name TEXT); INSERT INTO card_master VALUES ($0, $1);", 1001, "Fairy");
		StoreAsset("master_deck.bdb");
		StoreAsset("Master/deck/default_deck", "deck_id,class_id,deck_name,sleeve_id,card_ids\r\n9,4,\"Dragon, packed\",2,4001 4002\r\n");
		StoreAsset("Master/deck/enemy_deck", "deck_id\n");
		StartTests.Boot();

		MasterDataManager master = MasterDataManager.instance;
		Assert.Equal(new[] { "master_card" }, Get<Dictionary<string, AbstractMasterDatabase>>(master, "_databases").Keys);
		Assert.Equal("1001", master.masterCardMaster.rows.Single()["card_id"]);
		Assert.Equal("Fairy", master.masterCardMaster.rows.Single()["card_name"]);

		DataMgr data = GameMgr.GetIns().GetDataMgrIns();
		Assert.Equal("Dragon, packed", data.m_DefaultDeckDataDict.Single().Value.GetDeckName());
		Assert.Equal(new List<int> { 4001, 4002 }, Get<List<int>>(data.m_DefaultDeckDataDict[9], "m_CardIdList"));
		Assert.Equal(new[] { "DEPRECATED: legacy bdb format used with master_deck" }, Debug.Logs.Where(l => l.Contains("DEPRECATED")));

		Assert.Equal(CardBasePrm.ClanType.BISHOP, data.GetAllClassPrm(7).GetClassCharaClanType());
	}

	[Fact]
	public void AnUnknownGroupLogsAnErrorAndReturnsFalse()
	{
		new GameObject("master").AddComponent<MasterDataManager>();
		Assert.False(Setup("master_cards"));
		Assert.Contains("Error: Unknown database group: master_cards", Debug.Logs);
	}

	[Fact]
	public void UnloadClosesTheDatabasesAndResetLetsTheGroupsLoadAgain()
	{
		StoreDatabase("master_card.bytes", "CREATE TABLE card_master (card_id INTEGER);");
		StoreDatabase("master_chara.bytes", "CREATE TABLE class_chara_master (class_id INTEGER, clan TEXT); INSERT INTO class_chara_master VALUES ($0, $1); CREATE TABLE emotemaster (emote_id INTEGER);", 3, "WITCH");
		StartTests.Boot();
		MasterDataManager master = MasterDataManager.instance;
		Dictionary<string, AbstractMasterDatabase> databases = Get<Dictionary<string, AbstractMasterDatabase>>(master, "_databases");
		Func<ConnectionState[]> states = () => databases.Values.Select(d => Get<SqliteConnection>(d, "m_Connection").State).ToArray();
		Assert.Equal(new[] { ConnectionState.Open, ConnectionState.Open }, states());

		master.UnloadDatabases();
		Assert.Equal(new[] { ConnectionState.Closed, ConnectionState.Closed }, states());
		Assert.Throws<ArgumentException>(() => Setup("master_card"));

		master.ForceResetDatabases();
		Assert.Empty(databases);
		Assert.True(Setup("master_card"));
		Assert.True(Setup("master_chara"));
		Assert.Equal(new[] { ConnectionState.Open, ConnectionState.Open }, states());
		Assert.Equal("3", master.masterClassCharaMaster.rows.Single()["class_id"]);
	}
}
