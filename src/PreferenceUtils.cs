/*
 * Stores stars, per-type locked flags and the active ball type as PlayerPrefs integers. When
 * nothing is stored, there are zero stars, only NORMAL is unlocked and NORMAL is active.
 */
using UnityEngine;

namespace Instrumentation {

	public static class PreferenceUtils {

		const string STARS = "STARS";
		const string ACTIVE_BALL = "ACTIVE_BALL";

		public static int getStars(){
			return PlayerPrefs.GetInt(STARS, 0);
		}

		public static void setStars(int stars){
			PlayerPrefs.SetInt(STARS, stars);
		}

		/// <summary>
		/// A ball's locked flag is stored under its type's name. Only NORMAL starts unlocked.
		/// </summary>
		public static bool isLockedBall(BallItem.BallType ballType){
			return PlayerPrefs.GetInt(ballType.ToString(), ballType == BallItem.BallType.NORMAL ? 0 : 1) == 1;
		}

		public static void lockBall(BallItem.BallType ballType, bool locked){
			PlayerPrefs.SetInt(ballType.ToString(), locked ? 1 : 0);
		}

		public static bool isBallActive(BallItem.BallType ballType){
			// The stored enum value is compared, so with nothing stored isBallActive(NORMAL) is
			// true and every other type is false. Only one type can match at a time.
			return PlayerPrefs.GetInt(ACTIVE_BALL, (int)BallItem.BallType.NORMAL) == (int)ballType;
		}

		public static void setBallActive(BallItem.BallType ballType){
			PlayerPrefs.SetInt(ACTIVE_BALL, (int)ballType);
		}
	}
}
