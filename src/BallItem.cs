/*
 * Shop entry for one ball type, backed by PreferenceUtils. Start shows the price, plus the lock
 * mask when the ball is locked. SetActiveBall selects an unlocked ball. For a locked ball, it buys
 * it if enough stars are held, then refreshes the menu and this entry. Update keeps the check mark
 * matched to the active ball.
 */
using UnityEngine;
using UnityEngine.UI;
using Instrumentation;

public class BallItem : MonoBehaviour {

	public enum BallType {
		NORMAL,
		BASKETBALL,
		FOOTBALL,
		BEISBALL,
		POOL,
		CAPITAN,
		ATOM,
		BUCKY,
		HULK,
		POKEMON,
		SPIKE,
		WHEEL,
		FLASH
	};


	public GameObject maskLocked, imageCheck, prefabBall;
	public Text textPrice;
	public AudioSource soundUnlock;

	public BallType ballType;
	public int price = 200;

	// Use this for initialization
	void Start () {
		Debug.Log("BALL_PREF_NAME: " + ballType.ToString());
		RefreshLockedBall();
	}

	public void SetActiveBall(){
		MainMenu mainMenu = GetComponentInParent<MainMenu>();

		if(!PreferenceUtils.isLockedBall(ballType)){
			PreferenceUtils.setBallActive(ballType);
			mainMenu.loadActiveBall();
		}
		else{
			int stars = PreferenceUtils.getStars();
			// If stars are short of the price, the tap does nothing. For example, 250 stars
			// against a price of 200 leaves 50.
			if(stars >= price)
			{
				soundUnlock.Play();
				stars -= price;
				PreferenceUtils.setStars(stars);
				PreferenceUtils.lockBall(ballType, false);
				mainMenu.loadActiveBall();
				mainMenu.loadStars();
				RefreshLockedBall();
				// The ball is now unlocked, so this second call takes the first branch and makes
				// it active.
				SetActiveBall();
			}
		}
	}

	public void RefreshLockedBall(){
		textPrice.text = price.ToString();
		maskLocked.SetActive(PreferenceUtils.isLockedBall(ballType));
		textPrice.gameObject.SetActive(PreferenceUtils.isLockedBall(ballType));
	}

	// Update is called once per frame
	void Update () {
		imageCheck.SetActive(PreferenceUtils.isBallActive(ballType));
	}
}
