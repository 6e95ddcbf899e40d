/*
 * Shows per-game scores on named text meshes. After the first frame ends, it rewrites the game
 * title meshes to an initial capital.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class ScoreboardStatistic : SimpleMovement, IGameComponent
{
    public TextMesh[] games;

    public TextMesh[] scores;

    public void Set(Dictionary<string, string> data)
    {
        // Each score mesh is matched by object name to a data key. Names not listed stay
        // untouched, and a listed name whose key is missing from data throws KeyNotFoundException.
        foreach(TextMesh m in scores)
            switch(m.name)
            {
                case "cross": m.text = data["cross_score"];
                    break;
                case "classic": m.text = data["classic_score"];
                    break;
                case "goat": m.text = data["goat_score"];
                    break;
                case "donkey": m.text = data["donkey_score"];
                    break;
                case "chchv": m.text = data["chchv_score"];
                    break;
                // The mesh name uses a hyphen where the key uses an underscore.
                case "sea-goat": m.text = data["sea_goat_score"];
                    break;
                case "muggins": m.text = data["muggins_score"];
                    break;
            }
    }

    void Awake()
    {
        Initialization();
    }

    IEnumerator Start()
    {
        yield return new WaitForEndOfFrame();
        foreach (TextMesh mesh in games)
        {
            // The title named "chchv" is left as written.
            if (mesh.name != "chchv")
                mesh.text = SetRegister(mesh.text);
        }
    }

    string SetRegister(string text)
    {
        // For example, "cLASSIC" becomes "Classic"; an empty text throws on text[0].
        return char.ToUpper(text[0]) + text.Remove(0, 1).ToLower();
    }
}
