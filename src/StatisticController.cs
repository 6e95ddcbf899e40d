/*
 * Round-by-round score table, one column per entry in namesPlayers. Awake builds countItems rows
 * per column, and InitPlayer names players while nothing is recorded. AddItem writes one row per
 * round from the Statistic values, marks fish rounds with sprites and moves the selector to that
 * row. Once rows run out, older rows scroll up and the oldest is dropped with its marks. Reset
 * clears everything, and Show and Hide play a sound when music is on.
 */
using System.Collections.Generic;
using UnityEngine;

public class StatisticController : ComponentMovement, IGameComponent
{
    public Transform positionTop;

    public Transform positionDown;

    public tk2dSimpleButton buttonClose;

    public tk2dSprite prototypeFish;

    public GameObject soundMove;

    public Transform[] itemsParent;

    public TextMesh[] namesPlayers;

    public TextMesh[] totalCount;

    public Transform selector;

    /// <summary>
    /// Indexed [player][row], with row 0 at positionTop and the last row at positionDown.
    /// </summary>
    private TextMesh[][] playerItems;

    /// <summary>
    /// Fish sprites on screen, each parented to the row mesh it marks, so scrolling and Reset can
    /// reparent or destroy them.
    /// </summary>
    private List<GameObject> fishCollection;

    /// <summary>
    /// Rows per column; must be above 1, since the spacing divides by countItems − 1.
    /// </summary>
    private int countItems = 10;

    /// <summary>
    /// Row of the latest round; -1 means nothing has been recorded since Awake or Reset.
    /// </summary>
    private int indexRecord = -1;

    public override event DLogicEvent OnResult;

    public void InitPlayer(int id, string name)
    {
        // Names change only before the first round is recorded; later calls are ignored until
        // Reset.
        if (this.indexRecord == -1)
        {
            this.namesPlayers[id].text = name;
            this.totalCount[id].text = "0";
        }
    }

    public void AddItem(ConsoleDomino.Statistic[] args)
    {
        // Past the last row the rows move up one, and the newest round goes on the final row.
        if (++this.indexRecord >= this.countItems)
        {
            // With countItems 10, the eleventh round raises the index to 10, which is set back to
            // 9 before scrolling, so it lands on the last row.
            this.indexRecord = this.countItems - 1;
            this.DisplacementRecords();
        }

        bool isFish = false;
        foreach (ConsoleDomino.Statistic statistic in args)
        {
            // A positive ScoreMemory is added in brackets: Score 15 with ScoreMemory 5 shows "15
            // (5)", and zero shows "15".
            string value = statistic.ScoreMemory > 0
                ? string.Format("{0} ({1})", statistic.Score, statistic.ScoreMemory)
                : statistic.Score.ToString();
            // Statistic.Id selects the column directly, so each id must be a valid column index.
            this.playerItems[statistic.Id][this.indexRecord].text = value;
            this.totalCount[statistic.Id].text = statistic.ScoreTotal.ToString();
            // The round counts as fish if any player has IsFish without IsWin.
            isFish |= statistic.IsFish && !statistic.IsWin;
        }

        if (isFish)
            for (int i = 0; i < args.Length; i++)
                fishCollection.Add(CreateFish(this.prototypeFish, this.playerItems[i][this.indexRecord].transform).gameObject);

        //Перемещение селектора
        Vector3 currentPosition = this.selector.transform.localPosition;
        // Only y changes, matching column 0's row; x and z stay as they were.
        currentPosition.y = this.playerItems[0][this.indexRecord].transform.localPosition.y;
        this.selector.transform.localPosition = currentPosition;
    }

    public override void Show(params object[] args)
    {
        if (MainSettings.Music)
            soundMove.audio.Play();
        base.Show(args);
    }

    public override void Hide(params object[] args)
    {
        if (MainSettings.Music)
            soundMove.audio.Play();
        base.Hide(args);
    }

    public void Reset()
    {
        // The selector waits at positionHide until the next AddItem moves it onto a row.
        this.selector.transform.localPosition = this.positionHide.localPosition;

        for (int j = 0; j < namesPlayers.Length; j++)
        {
            namesPlayers[j].text = string.Empty;
            totalCount[j].text = string.Empty;
        }

        for (int i = 0; i < playerItems.Length; i++)
            for (int j = 0; j < playerItems[i].Length; j++)
                playerItems[i][j].text = string.Empty;

        foreach (GameObject fish in this.fishCollection)
            DestroyObject(fish);
        fishCollection.Clear();

        // Returning to -1 lets InitPlayer rename players and makes the next AddItem write row 0.
        indexRecord = -1;
    }
        
    void Awake()
    {
        Initialization();

        // itemsParent and totalCount are indexed by the same column numbers, so they need at least
        // as many entries as namesPlayers.
        this.playerItems = new TextMesh[namesPlayers.Length][];
        this.fishCollection = new List<GameObject>();
        for (int i = 0; i < namesPlayers.Length; i++)
            this.playerItems[i] = CreateItems(namesPlayers[i], this.itemsParent[i]);

        this.buttonClose.OnClickEnable += this.HandleOnClickEnable;
    }

    void DisplacementRecords()
    {
        // Each row takes the text of the row below it; the fish marks move up with their rows, and
        // those of the first row go.
        for (int i = 0; i < this.playerItems.Length; i++)
            for (int j = 0; j < this.countItems; j++)
            {
                // The last row keeps its text here; AddItem overwrites it right after.
                if (j < this.countItems - 1)
                    this.playerItems[i][j].text = this.playerItems[i][j + 1].text;
                // A snapshot is iterated because row-0 marks are removed from the list; other
                // marks are reparented to the row above.
                foreach (GameObject fish in this.fishCollection.ToArray())
                    if (fish.transform.parent == this.playerItems[i][j].transform)
                    {
                        if (j == 0)
                        {
                            this.fishCollection.Remove(fish);
                            DestroyObject(fish);
                        }
                        else
                            fish.transform.parent = this.playerItems[i][j - 1].transform;
                    }
            }
    }

    TextMesh[] CreateItems(TextMesh prototypeMesh, Transform transformParent)
    {
        TextMesh[] items = new TextMesh[this.countItems];
        Vector3 correctPosition = new Vector3(prototypeMesh.transform.localPosition.x, this.positionTop.localPosition.y, prototypeMesh.transform.localPosition.z);
        // With top y 4, down y -0.5 and 10 rows, the step is 0.5; row i sits i steps below the
        // top, keeping the prototype's x and z.
        float offset = (this.positionTop.localPosition.y - this.positionDown.localPosition.y) / (this.countItems - 1);
        for (int i = 0; i < this.countItems; i++)
        {
            items[i] = Instantiate(prototypeMesh) as TextMesh;
            items[i].transform.parent = transformParent;
            // Named from the prototype's text and the row number, for example "Name.3".
            items[i].name = prototypeMesh.text + "." + i;
            items[i].transform.localPosition = new Vector3(correctPosition.x, correctPosition.y - offset * i, correctPosition.z);
            items[i].text = string.Empty;
        }
        return items;
    }

    tk2dSprite CreateFish(tk2dSprite prototypeFish, Transform transformParent)
    {
        tk2dSprite sprite = Instantiate(prototypeFish) as tk2dSprite;
        sprite.transform.parent = transformParent;
        // Set after parenting, so the offset is local to the marked row mesh.
        sprite.transform.localPosition = new Vector3(0.1f, 0.015f, -0.01f);
        return sprite;
    }

    void HandleOnClickEnable(object sender, System.EventArgs e)
    {
        // Reports the close button as the source with "close" in args[0].
        this.OnResult(sender, new LogicEventArgs("on_button", new object[] { "close" }));
    }
}
