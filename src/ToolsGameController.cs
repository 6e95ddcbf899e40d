using UnityEngine;

/// <summary>
/// Ad hooks; every method here does nothing.
/// </summary>
public class ToolsGameController : GameComponent, IGameComponent
{
    public void ShowInterstitial()
    {
    }

    public void ShowBanner()
    {
    }

    public void HideBanner()
    {
    }
    
    // Use this for initialization
    void Start()
    {
    
    }
    
    // Update is called once per frame
    void Update()
    {
    
    }
}
