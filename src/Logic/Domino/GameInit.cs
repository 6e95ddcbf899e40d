using ConsoleDomino;

namespace Logic.Domino
{
    /// <summary>
    /// Starts a game: the variant's rules for the number of players (the same number again when
    /// only the variant is given, as by the game menu's restart), the players' names and an empty
    /// score table.
    /// </summary>
    public class GameInit : GameLogicBase
    {
        public override void OnEnter(params object[] args)
        {
            string game = ((string)args[0]).Replace('-', '_');
            int countPlayers = args.Length > 1 ? (int)args[1] : DominoManager.CountPlayers;

            DominoManager = CreateManager(game, countPlayers);
            DominoManager.SetNames(GameTextManager.namesPlayers);
            DominoManager.SetMyName(SaveData.Get("my_name", string.Empty));
            Controller.NameGame = game;

            ParentAdvanced.DoGlobalEvent(this, "on_players_count", countPlayers);
            ParentAdvanced.DoGlobalEvent(this, "on_statistic_reset");
            foreach (BonesPlayer player in DominoManager.Players.Players)
            {
                ParentAdvanced.DoGlobalEvent(this, "on_statistic_init", player.Id, player.PlayerName);
            }

            ParentAdvanced.SetActiveLogic("game_start");
        }

        private static Manager CreateManager(string game, int countPlayers)
        {
            switch (game)
            {
                case "cross": return new ManagerCross(countPlayers);
                case "goat": return new ManagerGoat(countPlayers);
                case "donkey": return new ManagerDonkey(countPlayers);
                case "chchv": return new ManagerChChV(countPlayers);
                case "sea_goat": return new ManagerSeaGoat(countPlayers);
                case "muggins": return new ManagerMuggins(countPlayers);
                default: return new ManagerClassic(countPlayers);
            }
        }
    }
}
