using System.Collections;
using UnityEngine;

/// <summary>
/// The curtains over the screen: the back one dims what lies behind a panel, the fore one covers
/// everything. A fade given a tag reports it when it ends.
/// </summary>
public class CurtainController : GameComponent, IGameComponent
{
    public SpriteRenderer back;

    public SpriteRenderer fore;

    public override event DLogicEvent OnResult;

    public void SetBack(float alpha, float time)
    {
        this.StartCoroutine(this.Fade(this.back, alpha, time, null));
    }

    public void SetFore(float alpha, float time, string tag)
    {
        this.StartCoroutine(this.Fade(this.fore, alpha, time, tag));
    }

    /// <summary>
    /// Covers the screen at once.
    /// </summary>
    public void FastShow()
    {
        this.SetAlpha(this.fore, 1f);
    }

    private IEnumerator Fade(SpriteRenderer curtain, float alpha, float time, string tag)
    {
        float from = curtain.color.a;
        for (float passed = 0; passed < time; passed += Time.deltaTime)
        {
            this.SetAlpha(curtain, from + ((alpha - from) * passed / time));
            yield return null;
        }

        this.SetAlpha(curtain, alpha);
        if (tag != null)
        {
            this.OnResult(this, new LogicEventArgs("on_curtain", tag));
        }
    }

    private void SetAlpha(SpriteRenderer curtain, float alpha)
    {
        Color color = curtain.color;
        color.a = alpha;
        curtain.color = color;
    }
}
