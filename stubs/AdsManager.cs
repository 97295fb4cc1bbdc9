// Stand-in for the ad service that src/ calls: it shows no ad; each call writes one line with its name.
using UnityEngine;

public class AdsManager {
	public static AdsManager Instance = new AdsManager();

	public void nativeaddsmall () { Debug.Log("AdsManager.nativeaddsmall"); }
	public void nativeaddLarge () { Debug.Log("AdsManager.nativeaddLarge"); }
	public void NativeaSmalldestroy () { Debug.Log("AdsManager.NativeaSmalldestroy"); }
	public void Nativealargedestroy () { Debug.Log("AdsManager.Nativealargedestroy"); }
	public void ShowInterstitial () { Debug.Log("AdsManager.ShowInterstitial"); }
	public void LevelCompleteee () { Debug.Log("AdsManager.LevelCompleteee"); }
	public void LevelPauseddd () { Debug.Log("AdsManager.LevelPauseddd"); }
	public void LevelFailleddd () { Debug.Log("AdsManager.LevelFailleddd"); }
	public void LevelQuittt () { Debug.Log("AdsManager.LevelQuittt"); }
	public void BackPressads () { Debug.Log("AdsManager.BackPressads"); }
}
