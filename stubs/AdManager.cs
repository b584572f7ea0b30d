// Stand-in for the ad plug-in: there is no ad network, so it only says when an ad would show.
public class AdManager
{
    public void GameOver() => UnityEngine.Debug.Log("Ad: an interstitial ad would show now");
}
