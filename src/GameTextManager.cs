/// <summary>
/// The texts the game shows.
/// </summary>
public static class GameTextManager
{
    /// <summary>
    /// States the two deal conditions under which the tiles are dealt again.
    /// </summary>
    public static string textRetake = "Too many doubles, or one number too often, in a hand: the tiles are dealt again.";

    public static string textWin = "Winner:";

    public static string textLoss = "Loser:";

    /// <summary>
    /// A question asking the player whether to close a double; only the donkey and ChChV rules text
    /// allow closing one.
    /// </summary>
    public static string textCloseBone = "Close this double?";

    /// <summary>
    /// One text is for an error answer from the score server, the next for when it cannot be
    /// reached at all.
    /// </summary>
    public static string textResponceError = "The score server answered with an error.";

    public static string textConectionError = "The score server cannot be reached.";

    /// <summary>
    /// The on and off texts for the music setting.
    /// </summary>
    public static string textMusicOn = "Music: on";

    public static string textMusicOff = "Music: off";

    /// <summary>
    /// The rules shared by every variant; the texts below state only how each variant differs.
    /// </summary>
    public static string textRules =
        "28 tiles, from 0-0 to 6-6. The best double in the hands opens (the heaviest tile when there is none). " +
        "In turn, lay a tile with a number that matches an open end; when none fits, draw from the market, " +
        "and with the market empty, pass. A round ends when a hand is empty, or in a fish when nobody can move. " +
        "Rounds go on until a total reaches the variant's limit; then the lowest total wins. " +
        "Each variant has its own deal and scoring: see its rules.";

    /// <summary>
    /// The classic variant ends at 101, cross and goat at 125, donkey and ChChV at 101, sea goat at
    /// 125 and muggins at 200.
    /// </summary>
    public static string textRulesClassic =
        "Two players get 7 tiles each, three or four get 5. One line, no cross. " +
        "After a round every player scores the pips left in his own hand. The game ends at 101.";

    public static string textRulesCross =
        "Two players get 7 tiles each, three or four get 5. The first double opens a cross: " +
        "tiles go on all four of its sides. Every player scores the pips left in his own hand. The game ends at 125.";

    public static string textRulesGoat =
        "Two players get 7 tiles each, three or four get 5. One line; the 1-1 opens before the 0-0 and the other doubles. " +
        "Every player scores the pips left in his own hand. The game ends at 125.";

    /// <summary>
    /// In donkey, a hand of 10 pips is kept rather than scored; if the next hand is 15, both are
    /// written, 25 in all.
    /// </summary>
    public static string textRulesDonkey =
        "Two players get 7 tiles each, three or four get 5. The first double opens a cross; several doubles go in one turn, " +
        "and a double may be closed. A hand under 13 pips is not scored but kept, and added to the next hand of 13 or more. " +
        "The game ends at 101.";

    /// <summary>
    /// ChChV is the only variant that deals 6 tiles to three or four players.
    /// </summary>
    public static string textRulesChChV =
        "Two players get 7 tiles each, three or four get 6. The first double opens a cross; several doubles go in one turn, " +
        "and a double may be closed. The player holding the most pips (the 6-6 counts 50) scores the pips of all hands. " +
        "Ending a round with the 6-6 gives the others 50 in the round; laying the 0-0 ends the game at once. The game ends at 101.";

    /// <summary>
    /// In sea goat, the lone 0-0 and the lone 6-6 score 25 and 50, so holding both scores 75.
    /// </summary>
    public static string textRulesSeaGoat =
        "Two players get 7 tiles each, three or four get 5. One line; several doubles go in one turn. " +
        "The round's winner, or the player who made the fish, scores the pips of all hands: a lone 0-0 is 25, " +
        "a lone 6-6 is 50 and the two together 75, and a sum under 25 is not written. " +
        "Laying the 0-0, or the 6-6 once the top total passes 25, ends the game at once. Otherwise it ends at 125.";

    /// <summary>
    /// In muggins, open ends totalling 15 score 15 after the move, and a total of 12 scores
    /// nothing.
    /// </summary>
    public static string textRulesMuggins =
        "Two players get 7 tiles each, three or four get 5. The 6-6 opens before the other doubles, and the first double opens a cross. " +
        "After each move, open ends that add up to a multiple of five score that sum. The round's winner scores 10 more; " +
        "in a fish the lowest total scores the pips of the other hands less his own. The game ends at 200.";

    /// <summary>
    /// Names for the players: one entry is picked for a game, four names to an entry.
    /// </summary>
    public static string[] namesPlayers =
    {
        "Anna,Boris,Clara,Denis",
        "Eva,Felix,Greta,Hugo",
        "Ida,Jonas,Karin,Leo",
        "Mia,Nils,Olga,Paul",
    };
}
