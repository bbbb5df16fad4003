/*
 * Reveals its own GameObject when an OnShowLoading message arrives.
 */
using UnityEngine;

public class LoadingText : MonoBehaviour {

	//SendMessage
	public void OnShowLoading()
	{
		gameObject.SetActive(true);
	}
}
