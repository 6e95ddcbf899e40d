// Stand-in for the ad plug-in (interstitial ads) that AdMobAssigner drives: there is no ad
// network here. Load records that an interstitial has been loaded; Show prints that one is
// shown, when one has been loaded.
using System;

public class AdMobController : GameComponent, IGameComponent
{
    private bool loaded;

    public void Load()
    {
        this.loaded = true;
    }

    public void Show(params object[] args)
    {
        if (this.loaded)
        {
            Console.WriteLine("ad stand-in: an interstitial is shown");
        }
    }
}
