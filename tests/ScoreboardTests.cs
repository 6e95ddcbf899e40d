/*
 * Tests the scoreboard against a ScoreServer on a free loopback port. Each test starts the scene
 * through Play, points the rpc view's serverUrl at that port, and drives the logic with
 * Program.Act commands. Ask posts JSON straight to the server to seed or read counters, and Score
 * reads what the scoreboard view shows for one game. Two tests keep acting after the server is
 * disposed, to see what the scene does once nothing answers.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using LitJson;
using UnityEngine;
using Xunit;

public class ScoreboardTests
{
    [Fact]
    public void TheFirstScoreboardAsksForANameThenShowsTheServersScores()
    {
        int port = FreePort();
        using (new ScoreServer(port))
        {
            // Seeds Anna's goat counters before the scene starts, so the later score of 3 can only
            // have come from the server.
            Ask(port, "{\"cmd\":\"set_statistic\",\"username\":\"Anna\",\"game\":\"domino_goat\",\"win\":2,\"count\":5,\"score\":3}");
            Controller controller = Play.Start();
            Play.View<RpcController>("rpc").serverUrl = "http://127.0.0.1:" + port + "/";
            Program.Act("lobby scoreboard");
            Assert.Equal("edit_name", controller.ActiveLogicName);
            Assert.True(Play.Shown("name"));
            // Pressing ok before anything is typed keeps the logic in edit_name.
            Program.Act("name ok");
            Assert.Equal("edit_name", controller.ActiveLogicName);
            Program.Act("type Anna");
            Program.Act("name ok");

            Assert.Equal("scoreboard", controller.ActiveLogicName);
            Assert.Equal("Anna", SaveData.Get("my_name", string.Empty));
            Assert.Equal("Anna", Play.View<EnterNameController>("name").mesh.text);
            Assert.True(Play.Shown("scoreboard"));
            Assert.Equal("3", Score("goat"));
            Assert.Equal("0", Score("sea-goat"));
            Assert.Equal("Goat", Play.View<ScoreboardController>("scoreboard").scoreboardStatistic.games[2].text);
            Program.Act("scoreboard close");
        }

        // The scores are kept: the server is not asked again.
        Program.Act("lobby scoreboard");
        Assert.Equal("3", Score("goat"));
        Assert.False(Play.Shown("message"));
        Program.Act("escape");
        Assert.False(Play.Shown("scoreboard"));
        Assert.False(Play.Shown("name"));
    }

    [Fact]
    public void AnErrorOrNoServerShowsItsMessageAndCloseLeaves()
    {
        int port = FreePort();
        using (new ScoreServer(port))
        {
            Controller controller = Play.Start();
            SaveData.Set("my_name", "Anna");
            // The /missing/ path still reaches the server but gets an error reply, which shows
            // textResponceError rather than the connection error.
            Play.View<RpcController>("rpc").serverUrl = "http://127.0.0.1:" + port + "/missing/";
            Program.Act("lobby scoreboard");
            Assert.Equal(GameTextManager.textResponceError, Play.View<Message>("message").mesh.text);
            Program.Act("message close");
            Assert.Equal("lobby", controller.ActiveLogicName);
            Assert.False(Play.Shown("message"));
        }

        // The server is disposed by now, so this request to the same port fails to connect and
        // shows textConectionError.
        Play.View<RpcController>("rpc").serverUrl = "http://127.0.0.1:" + port + "/";
        Program.Act("lobby scoreboard");
        Assert.True(Play.Shown("message"));
        Assert.Equal(GameTextManager.textConectionError, Play.View<Message>("message").mesh.text);
        Program.Act("message close");
        Assert.False(Play.Shown("scoreboard"));
    }

    [Fact]
    public void TheGameEndSendsTheCountersThatTheScoreboardShows()
    {
        int port = FreePort();
        using (new ScoreServer(port))
        {
            Controller controller = Play.Start();
            SaveData.Set("my_name", "Anna");
            Play.View<RpcController>("rpc").serverUrl = "http://127.0.0.1:" + port + "/";
            Play.Select("classic", 2);
            // Seat 1's total is set to 101 before play starts; from this start the test expects
            // game_end with a win, a count and a score of 1 each for Anna.
            controller.DominoManager.Players.Players[1].Statistic.ScoreTotal = 101;
            Play.Until(controller, "game_end");

            // Reads Anna's classic counters from the server itself, not from the scene.
            JsonData scores = Ask(port, "{\"cmd\":\"get_statistic\",\"username\":\"Anna\"}")["values"]["domino_classic"];
            Assert.Equal(new[] { 1, 1, 1 }, new[] { (int)scores["win"], (int)scores["count"], (int)scores["score"] });
            Program.Act("end close");
            Program.Act("lobby scoreboard");
            Assert.Equal("1", Score("classic"));
        }
    }

    private static string Score(string game)
    {
        return Play.View<ScoreboardController>("scoreboard").scoreboardStatistic.scores.First(m => m.name == game).text;
    }

    private static JsonData Ask(int port, string request)
    {
        using (var client = new HttpClient())
        {
            // Blocks on Result, so the JSON reply is parsed only once the server has answered.
            HttpResponseMessage reply = client.PostAsync("http://127.0.0.1:" + port + "/", new StringContent(request)).Result;
            return JsonMapper.ToObject(reply.Content.ReadAsStringAsync().Result);
        }
    }

    private static int FreePort()
    {
        // Port 0 makes the system pick a free port; the listener stops so ScoreServer can bind
        // that port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}
