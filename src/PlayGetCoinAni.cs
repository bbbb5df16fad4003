/*
 * Plays the clip named Button; Start must run before OnPlayGetCoinAni.
 */
using UnityEngine;

public class PlayGetCoinAni : MonoBehaviour {

    private Animation myAnimation;
    // Use this for initialization
    void Start()
    {
        myAnimation = gameObject.GetComponent<Animation>();
    }
	
	public void OnPlayGetCoinAni () {
        myAnimation.Play("Button");
	}
}
