// Stand-in for the game's score server, which cannot be had here: an HTTP server on the loopback
// address only, keeping its scores in memory. A request is a JSON object posted to its root, with
// "cmd" and "username". set_statistic keeps the counters sent (win, count, score) by player and
// game; get_statistic answers the player's counters of every variant under "values", as
// "domino_<variant>", with 0 where nothing is kept. Other paths and commands are errors (404, 400).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using LitJson;

public sealed class ScoreServer : IDisposable
{
    private static readonly string[] Games = { "classic", "cross", "goat", "donkey", "chchv", "sea_goat", "muggins" };

    private static readonly string[] Counters = { "win", "count", "score" };

    private readonly Dictionary<string, int> counters = new Dictionary<string, int>();

    private readonly HttpListener listener = new HttpListener();

    public ScoreServer(int port)
    {
        this.listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        this.listener.Start();
        new Thread(this.Serve) { IsBackground = true }.Start();
    }

    /// <summary>Serves on the port given (8085 without one) until stopped.</summary>
    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8085;
        using (new ScoreServer(port))
        {
            Console.WriteLine("score server stand-in on http://127.0.0.1:" + port + "/ (Ctrl+C stops it)");
            Thread.Sleep(Timeout.Infinite);
        }
    }

    public void Dispose()
    {
        this.listener.Close();
    }

    private void Serve()
    {
        while (true)
        {
            HttpListenerContext context;
            try
            {
                context = this.listener.GetContext();
            }
            catch (Exception)
            {
                return;
            }

            string reply;
            try
            {
                if (context.Request.Url.AbsolutePath != "/")
                {
                    context.Response.StatusCode = 404;
                    reply = Error("no such path: " + context.Request.Url.AbsolutePath);
                }
                else
                {
                    reply = this.Answer(JsonMapper.ToObject(new StreamReader(context.Request.InputStream).ReadToEnd()));
                }
            }
            catch (Exception e)
            {
                context.Response.StatusCode = 400;
                reply = Error(e.Message);
            }

            byte[] body = Encoding.UTF8.GetBytes(reply);
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    private string Answer(JsonData request)
    {
        var user = (string)request["username"];
        var reply = new JsonData();
        reply["cmd"] = (string)request["cmd"];
        switch ((string)request["cmd"])
        {
            case "set_statistic":
                foreach (string counter in Counters)
                {
                    this.counters[user + "\n" + (string)request["game"] + "\n" + counter] = (int)request[counter];
                }

                reply["result"] = "ok";
                break;
            case "get_statistic":
                reply["values"] = new JsonData();
                foreach (string game in Games)
                {
                    var values = new JsonData();
                    foreach (string counter in Counters)
                    {
                        int value;
                        this.counters.TryGetValue(user + "\n" + "domino_" + game + "\n" + counter, out value);
                        values[counter] = value;
                    }

                    reply["values"]["domino_" + game] = values;
                }

                break;
            default:
                throw new InvalidOperationException("unknown command: " + (string)request["cmd"]);
        }

        return reply.ToJson();
    }

    private static string Error(string message)
    {
        var error = new JsonData();
        error["error"] = message;
        return error.ToJson();
    }
}
