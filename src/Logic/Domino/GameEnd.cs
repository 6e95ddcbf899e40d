/*
 * Drives the end of a domino round: entering with show_result hands control to the statistic
 * logic, and entering with statistic picks the winner and loser, updates this game's saved win,
 * play and score counters and shows the result message. Closing that message hides the panels and
 * runs the fore curtain tagged curtain_exit, and the Mod call with that tag resets the game and
 * returns to the lobby. OnEnter and Mod branch on their first argument and End on its second; any
 * other value does nothing.
 */
using UnityEngine;
using LitJson;
using ConsoleDomino;

namespace Logic.Domino
{
    public class GameEnd:GameLogicBase,ILogic
    {
		#region override
		public override void OnEnter(params object[] args)
		{
			switch (args[0] as string)
			{
				case "show_result": OnEnterOfShowResult(args); break;
				case "statistic": OnEnterOfStatistic(args); break;
				case "game_menu": OnEnterOfGameMenu(args); break;
			}
		}
		public override void Button(params object[] args) { CheckContextMenu("game_end",args); } //-{ 2015/09/21
		/// <summary>
		/// The action name is read from args[1], not args[0]; any value other than close leaves the
		/// result on screen.
		/// </summary>
		public override void End(params object[] args)
		{
			if (args[1] as string == "close")
			{
				ParentAdvanced.DoGlobalEvent(this, "on_statistic_hide");
				ParentAdvanced.DoGlobalEvent(this, "on_curtain_fore_set", 1f, 1.5f, "curtain_exit");
				ParentAdvanced.DoGlobalEvent(this, "on_admob_show");
			}
		}
		public override void Mod(params object[] args)
		{
			if (args[0] as string == "curtain_exit")
			{
				ParentAdvanced.DoGlobalEvent(this, "on_curtain_fast_show");
				ParentAdvanced.DoGlobalEvent(this, "on_game_menu_hide");
                ParentAdvanced.DoGlobalEvent(this, "on_reset");          //+ 2016/04/24
				ParentAdvanced.SetActiveLogic("lobby");
			}
		}
		public override void OnExit(params object[] args)
		{
			ParentAdvanced.DoGlobalEvent(this, "on_message_2_hide");
		}
		#endregion

		#region private method
		private void OnEnterOfShowResult(object[] args)
		{
			ParentAdvanced.SetActiveLogic("statistic", this);
		}
		private void OnEnterOfStatistic(object[] args)
		{
            // FOR DEBUG
		    for(var i = 1; i < DominoManager.Players.Players.Length; i++)
		    {
                Debug.LogError(DominoManager.Players.Players[i].Statistic.ScoreTotal);
		    }

			// The lowest total wins and the highest total loses. The player at index 0 is the only
			// one whose saved counters change below.
			int indexWin = DominoManager.GetIndexMinScore();
			int indexLose = DominoManager.GetIndexMaxScore();

			string message =
				  GameTextManager.textWin + " " + DominoManager.Players.Players[indexWin].PlayerName + "\n"
				+ GameTextManager.textLoss + " " + DominoManager.Players.Players[indexLose].PlayerName;

			if (DominoManager.IndexWinSpecial > - 1)
			{
				indexWin = DominoManager.IndexWinSpecial;

				message = GameTextManager.textWin + " " + DominoManager.Players.Players[indexWin].PlayerName;
				// A special win replaces the loser. If the special winner is index 2, index 0
				// counts as the loser; if it is index 0, 99 matches no player, so no loss is
				// recorded.
				indexLose = DominoManager.IndexWinSpecial > 0 ? 0 : 99;
			}

			int countWin = SaveData.Get( Controller.NameGame + "_win", 0);
			int countPlay = SaveData.Get( Controller.NameGame + "_count", 0);
			int countScore = SaveData.Get(Controller.NameGame + "_score", 0);

			if(indexWin == 0)
			{
				countWin ++;
				countScore ++;
			}
			if(indexLose == 0)
			{
				// The score never drops below zero: a loss at 0 gives -1, which is reset to 0.
				if((--countScore) < 0)
				{
					countScore = 0;
				}
			}

			countPlay ++;

			// The new counters are sent by RPC before they are saved locally.
			ParentAdvanced.DoGlobalEvent(this, "on_rpc_set_statistic", Controller.NameGame, countWin, countPlay, countScore);

			SaveData.Set(Controller.NameGame + "_win", countWin);
			SaveData.Set(Controller.NameGame + "_count", countPlay);
			SaveData.Set(Controller.NameGame + "_score", countScore);
			PlayerPrefs.Save();

			ParentAdvanced.DoGlobalEvent(this, "on_message_2_show", message);
		}
		private void OnEnterOfGameMenu(object[] args)
		{
		}
		#endregion
    }
}
