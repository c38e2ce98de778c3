/*
 * Battle helpers for automated tests: a card identifier that is parsed from a short name or copied
 * from live card info, a JSON loader that reads from Resources, a generator for the opening
 * operation command, and a reader for deck card ids.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using Wizard.Battle;
using Wizard.Battle.Operation;

namespace Wizard.AutoTest
{
    public static class AutoTestBattleMgr
    {
        public class CardInfo : IBattleCardUniqueID
        {
            public CardInfo(string cardName, int cardId = 0, int cost = -1)
            {
                Name = cardName;
                // The name's first character marks the side, and the remaining digits give the
                // index. For example, "p3" means player and index 3, while "e12" means not player
                // and index 12. An empty name throws IndexOutOfRangeException, and non-digit text
                // throws FormatException.
                IsPlayer = cardName[0] == 'p';
                Index = int.Parse(cardName.Substring(1));
                CardId = cardId;
                // Cost defaults to -1 and CardId to 0 when the caller leaves them out.
                Cost = cost;
            }

            public CardInfo(IReadOnlyBattleCardInfo cardInfo)
            {
                IsPlayer = cardInfo.IsPlayer;
                Index = cardInfo.Index;
                Name = cardInfo.GetName();
                CardId = cardInfo.CardId;
                Cost = cardInfo.Cost;
            }

            public string Name { get; private set; }
            public bool IsPlayer { get; private set; }
            public int Index { get; private set; }
            public int CardId { get; private set; }
            public int Cost { get; private set; }
        }

        /// <summary>
        /// Exactly one command is yielded: a swap when the player starts, and a turn end otherwise.
        /// </summary>
        public static IEnumerable<IOperationCommand> CreateOperationCommands(IEnumerable<JsonData> actionJsonDatas, bool startTurnIsPlayer, bool isNetwork)
        {
            if (startTurnIsPlayer)
            {
                yield return new OperationSwapCommand();
            }
            // PVとAIで後攻先攻が違うので逆にスワップしている。
            else
            {
                yield return new OperationTurnEndCommand();
            }
        }

        public static JsonData LoadJsonData(string filePath)
        {
            // Resources.Load returns null when no TextAsset exists at this path, and d.text would
            // then throw.
            TextAsset d = Resources.Load<TextAsset>(filePath);
            return JsonMapper.ToObject(d.text);
        }

        /// <summary>
        /// Yields the "id" of each element of the "deck" array in order. A "deck" value that is not
        /// an array yields nothing, and a missing "deck" key makes the indexer throw.
        /// </summary>
        private static IEnumerable<int> CreateDeckIds(JsonData playerJsonData)
        {
            JsonData deckJsonData = playerJsonData["deck"];
            if (deckJsonData.IsArray)
            {
                int arrayLength = deckJsonData.Count;
                for (int i = 0; i < arrayLength; ++i)
                {
                    JsonData cardJsonData = deckJsonData[i];
                    yield return cardJsonData["id"].ToInt();
                }
            }
            yield break;
        }
    }
}
