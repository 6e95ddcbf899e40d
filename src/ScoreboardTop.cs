/*
 * Leaderboard table. On start it clones the header meshes into evenly spaced rows below them. Set
 * writes rank, username and score from the "top" JSON array into rows in order.
 */
using UnityEngine;
using LitJson;

public class ScoreboardTop : SimpleMovement, IGameComponent
{
    public Transform positionUp;

    public Transform positionDown;

    public TextMesh[] meshHeader;

    /// <summary>
    /// tables[0] is the header row itself, so Set's first entry writes into the header meshes.
    /// </summary>
    private TextMesh[][] tables;

    public int countRow = 8;

    public void Set(JsonData data)
    {
        // Stops at the shorter of the array and countRow; 12 entries with countRow 8 fill only 8
        // rows. Columns 0–2 are written, so meshHeader needs at least three meshes.
        for (int i = 0; i < data["top"].Count && i < countRow; i++)
        {
            tables[i][0].text = data["top"][i]["rank"].ToString();
            tables[i][1].text = data["top"][i]["username"].ToString();
            tables[i][2].text = data["top"][i]["score"].ToString();
        }
    }

	// Use this for initialization
	void Start()
	{
        Initialization();
        CreateTables();
	}

    void CreateTables()
    {
        // The span between the two positions is split into countRow − 1 steps. With up y 2, down y
        // −1.5 and countRow 8, each row sits 0.5 lower.
        float offset = (positionUp.localPosition.y - positionDown.localPosition.y)/(countRow - 1);
        float bias = offset;
        tables = new TextMesh[countRow][];
        tables[0] = meshHeader;
        for(int i = 1; i < countRow; i++)
        {
             tables[i] = new TextMesh[meshHeader.Length];
            for (int j = 0; j < meshHeader.Length; j++)
            {
                TextMesh row = Instantiate(meshHeader[j]) as TextMesh;
                Vector3 prototypePosition = meshHeader[j].transform.localPosition;
                row.transform.parent = meshHeader[j].transform.parent;
                // Each clone keeps the header's parent, x and z, and sits bias below it, so row i
                // is i offsets down.
                row.transform.localPosition = new Vector3(prototypePosition.x, prototypePosition.y - bias, prototypePosition.z);
                tables[i][j] = row;
            }
            bias += offset;
        }
    }
}
