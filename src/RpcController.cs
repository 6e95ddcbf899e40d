using System.Collections;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using LitJson;
using UnityEngine;

/// <summary>
/// The score server's client. It sends the player's counters of a variant, and asks for the
/// player's scores of all variants; the player is the saved "my_name". Only the question is
/// answered: with the server's reply, its error, or the error of a server that cannot be reached.
/// </summary>
public class RpcController : GameComponent, IGameComponent
{
    /// <summary>
    /// The score server's address.
    /// </summary>
    public string serverUrl = "http://127.0.0.1:8085/";

    private static readonly HttpClient Client = new HttpClient();

    public override event DLogicEvent OnResult;

    public void GetStatistic()
    {
        this.StartCoroutine(this.Send(this.Request("get_statistic"), true));
    }

    public void SetStatistic(string game, int win, int count, int score)
    {
        JsonData request = this.Request("set_statistic");
        request["game"] = "domino_" + game;
        request["win"] = win;
        request["count"] = count;
        request["score"] = score;
        this.StartCoroutine(this.Send(request, false));
    }

    private JsonData Request(string command)
    {
        var request = new JsonData();
        request["cmd"] = command;
        request["username"] = SaveData.Get("my_name", string.Empty);
        return request;
    }

    private IEnumerator Send(JsonData request, bool answer)
    {
        Task<HttpResponseMessage> post = Client.PostAsync(this.serverUrl, new StringContent(request.ToJson(), Encoding.UTF8, "application/json"));
        yield return new WaitUntil(() => post.IsCompleted);
        if (post.IsFaulted)
        {
            Debug.Log(post.Exception.InnerException.Message);
            this.Answer(answer, "on_http_error", post.Exception.InnerException.Message);
            yield break;
        }

        Task<string> read = post.Result.Content.ReadAsStringAsync();
        yield return new WaitUntil(() => read.IsCompleted);
        if (!post.Result.IsSuccessStatusCode)
        {
            Debug.Log(read.Result);
            this.Answer(answer, "on_error_responce", read.Result);
        }
        else
        {
            this.Answer(answer, "on_responce", JsonMapper.ToObject(read.Result));
        }
    }

    private void Answer(bool answer, string eventName, object reply)
    {
        if (answer)
        {
            this.OnResult(this, new LogicEventArgs(eventName, reply));
        }
    }
}
