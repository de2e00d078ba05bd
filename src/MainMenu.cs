/*
 * At Start, shows the stored star count and makes visible only the prefab of the stored active
 * ball. A watched ad adds rewardForWatchAd stars to storage and refreshes the label.
 */
using UnityEngine;
using UnityEngine.UI;
using Instrumentation;

public class MainMenu : MonoBehaviour {

	public Text textStars;
	public BallItem[] ballItems;
	public int rewardForWatchAd = 50;

	// Use this for initialization
	void Start () {
		loadStars();
		loadActiveBall();
	}

	public void loadStars(){
		textStars.text = PreferenceUtils.getStars().ToString();
	}

	public void loadActiveBall(){
		foreach(BallItem ballItem in ballItems){
			ballItem.prefabBall.SetActive(PreferenceUtils.isBallActive(ballItem.ballType));
		}
	}

	public void OnRewardForWatchAd(){
		PreferenceUtils.setStars(PreferenceUtils.getStars() + rewardForWatchAd);
		loadStars();
	}
}
