/*
 * Reports through isBallCollider whether an object tagged BALL is in contact with this collider.
 * The flag is set on collision enter and cleared on collision exit.
 */
using UnityEngine;

public class FieldBallDetector : MonoBehaviour {

	bool isTriggered;

	void OnCollisionEnter (Collision other) {
		if(other.gameObject.tag.Equals("BALL")){
			isTriggered = true;
		}
	}

	void OnCollisionExit (Collision other) {
		if(other.gameObject.tag.Equals("BALL")){
			isTriggered = false;
		}

	}

	public bool isBallCollider(){
		return isTriggered;
	}
}
