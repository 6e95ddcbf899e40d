/*
 * Shows the player's saved per-game scores. A player with no saved name is first sent to
 * edit_name, with scoreboard passed along. Otherwise the scores are shown from local saved values,
 * or on the first visit they are fetched by RPC, stored and then shown. Server responses and
 * errors arrive through End. Closing the board or dismissing a message runs the fore curtain
 * tagged curtain_back, and the Mod call with that tag hides the panels and returns to the lobby.
 */
using ConsoleDomino;
using LitJson;
using UnityEngine;

namespace Logic.Domino
{
    public class Scoreboard:DominoUnityLogicAdvanced
    {
        #region logic
        public override void OnEnter(params object[] args)
        {
			ParentAdvanced.DoGlobalEvent(this, "on_curtain_back_set", 0.6f, 0.5f);
			ParentAdvanced.DoGlobalEvent(this, "on_curtain_fore_set", 0f, 1.0f);
            ParentAdvanced.DoGlobalEvent(this, "on_enter_name_show", "default_name");

            // An empty saved name counts as no name, and the name editor takes over without
            // showing scores.
            if (SaveData.Get<string>("my_name", string.Empty) == string.Empty)
            {
                ParentAdvanced.SetActiveLogic("edit_name", "scoreboard");
            }
            else
            {
                ShowStatistic();
            }
        }
        public override void Button(params object[] args)
        {
            switch(args[1] as string)
            {
                case "escape":
                case "close": Close(); break;
            }
        }
        public override void End(params object[] args)
        {
            switch(args[0] as string)
            {
                // end_responce carries the JsonData, which is dispatched on its cmd field.
                case "end_responce": Responce(args[1] as JsonData); break;
                case "end_error_responce":
					ParentAdvanced.DoGlobalEvent(this, "on_message_show", GameTextManager.textResponceError);
                    break;
                case "end_http_error":
					ParentAdvanced.DoGlobalEvent(this, "on_message_show", GameTextManager.textConectionError);
                    break;
                case "end_message":
                    // Dismissing any message, errors included, leaves the scoreboard.
                    Close();
                    break;
            }
        }
        public override void Mod(params object[] args)
        {
            if(args[0] as string == "curtain_back")
            {
				// Both panels are hidden because either one may be open when the curtain finishes.
				ParentAdvanced.DoGlobalEvent(this, "on_scoreboard_hide");
				ParentAdvanced.DoGlobalEvent(this, "on_message_hide");
				ParentAdvanced.SetActiveLogic("lobby");
            }
        }
        public override void OnExit(params object[] args)
        {
        }
		#endregion
        #region individual methods
        void Close()
        {
			ParentAdvanced.DoGlobalEvent(this, "on_curtain_fore_set", 1f, 0.5f, "curtain_back");
        }
        void Responce(JsonData data)
        {
			Debug.Log(data.ToJson());

            // Any cmd other than the three below is only logged.
            switch((string)data["cmd"])
            {
                case "get_score": ResponceGetScore(data); break;
                case "get_top": ResponceGetTop(data); break;
                case "get_statistic": ResponceStatisticGame(data); break;
            }
        }
        void ResponceGetScore(JsonData data)
        {
			ParentAdvanced.DoGlobalEvent(this, "on_scoreboard_show", data);
        }
        void ResponceGetTop(JsonData data)
        {
			ParentAdvanced.DoGlobalEvent(this, "on_scoreboard_show", data);
        }
        void ShowStatistic()
        {
            // Only ResponceStatisticGame sets this flag, so after one successful response, later
            // visits read the saved copies without asking the server.
            if (SaveData.Get<int>("scoreboard_statistic_init", 0) > 0)
            {
				ParentAdvanced.DoGlobalEvent(this, "on_scoreboard_show", "statistic", Create());
            }
            else
            {
                ParentAdvanced.DoGlobalEvent(this, "on_loading_show", "...Loading...");
                ParentAdvanced.DoGlobalEvent(this, "on_rpc_get_statistic");
            }
        }
        void ResponceStatisticGame(JsonData data)
        {
            SaveData.Set("scoreboard_statistic_init", 1);
            // Each server score sits at values, then domino_ plus the game name, then score, and
            // is cast to int. For example, domino_sea_goat is stored as sea_goat_score.
            SaveData.Set("cross_score", (int)data["values"]["domino_cross"]["score"]);
            SaveData.Set("classic_score", (int)data["values"]["domino_classic"]["score"]);
            SaveData.Set("goat_score", (int)data["values"]["domino_goat"]["score"]);
            SaveData.Set("donkey_score", (int)data["values"]["domino_donkey"]["score"]);
            SaveData.Set("chchv_score", (int)data["values"]["domino_chchv"]["score"]);
            SaveData.Set("sea_goat_score", (int)data["values"]["domino_sea_goat"]["score"]);
            SaveData.Set("muggins_score", (int)data["values"]["domino_muggins"]["score"]);
			ParentAdvanced.DoGlobalEvent(this, "on_scoreboard_show", "statistic", Create());
        }

        /// <summary>
        /// Builds the map sent to on_scoreboard_show. It uses the same seven keys as the saved
        /// scores, with values as decimal strings and 0 for any score never saved.
        /// </summary>
        System.Collections.Generic.Dictionary<string, string> Create()
        {
            var d = new System.Collections.Generic.Dictionary<string, string>();
            d.Add("cross_score", SaveData.Get<int>("cross_score", 0).ToString());
            d.Add("classic_score", SaveData.Get<int>("classic_score", 0).ToString());
            d.Add("goat_score", SaveData.Get<int>("goat_score", 0).ToString());
            d.Add("donkey_score", SaveData.Get<int>("donkey_score", 0).ToString());
            d.Add("chchv_score", SaveData.Get<int>("chchv_score", 0).ToString());
            d.Add("sea_goat_score", SaveData.Get<int>("sea_goat_score", 0).ToString());
            d.Add("muggins_score", SaveData.Get<int>("muggins_score", 0).ToString());

            return d;
        }
		#endregion
    }
}
