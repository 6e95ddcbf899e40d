using System.Collections.Generic;
using ConsoleDomino;

namespace Logic.Domino
{
    /// <summary>
    /// Deals a round: the market lays out the whole set, each seat takes its tiles from it (seat
    /// 0 face up), then the deal is checked.
    /// </summary>
    public class GameStart : GameLogicBase
    {
        public override void OnEnter(params object[] args)
        {
            ParentAdvanced.DoGlobalEvent(this, "on_statistic_hide");
            DominoManager.Initialization();
            ParentAdvanced.DoGlobalEvent(this, "on_reset");
            // The heap is what is left after the deal; the market shows the whole set.
            ParentAdvanced.DoGlobalEvent(this, "on_market_init", DominoManager.Heap.Collection.Count + (DominoManager.CountPlayers * DominoManager.CountBone));
            ParentAdvanced.DoGlobalEvent(this, "on_market_pull_many", DominoManager.CountPlayers, DominoManager.CountBone);
        }

        public override void End(params object[] args)
        {
            if (args[0] as string == "end_market_pull_many")
            {
                var groups = (List<BoneUnity[]>)args[1];
                for (int i = 0; i < groups.Count; i++)
                {
                    BonesPlayer player = DominoManager.Players.Players[i];
                    for (int j = 0; j < groups[i].Length; j++)
                    {
                        ParentAdvanced.DoGlobalEvent(this, "on_player_push", player.Id, player.Collection[j], groups[i][j]);
                    }
                }

                ParentAdvanced.SetActiveLogic("check_retake");
            }
        }
    }
}
