using LitJson;
using Wizard;

/// <summary>
/// Looks up a deck code on the game server: POST deck_code {"deck_code": code}; a successful
/// answer's data {"clan_id": n, "card_ids": [..]} becomes Data.DeckDataFromDeckCode.
/// </summary>
public class GetDeckDataFromCodeTask : NetworkTask
{
	public GetDeckDataFromCodeTask() : base("deck_code")
	{
	}

	public void SetParameter(string deckCode)
	{
		Param["deck_code"] = deckCode;
	}

	public override void SetResult(JsonData data)
	{
		Data.DeckDataFromDeckCode = JsonMapper.ToObject<Data.DeckCodeData>(data.ToJson());
	}
}
