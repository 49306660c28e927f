/*
 * On start, snaps the button transform onto the marker transform's world position.
 */
using UnityEngine;

public class MoveButtonToWorldPost : MonoBehaviour {

	public Transform mBttn;

	public Transform mPost;

	void Start () {
		mBttn.position = mPost.position;
	}
}
