/*
 * Finds the object tagged EnemyHealth at startup, logs its name and its child's, and keeps the
 * child's UISlider component.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class test : MonoBehaviour {


    GameObject EnemyHealthRoot;
    GameObject EnemyHealth;
    UISlider EnemyHealthUI;

    public test(){
	}
	
	// Use this for initialization
	void Start () {
	        // The scene needs an object with this tag and a direct child named EnemyHealth, or the
	        // lookups that follow fail.
	        EnemyHealthRoot = GameObject.FindGameObjectWithTag ("EnemyHealth");

			Debug.Log ("enemy health root name : " + EnemyHealthRoot.name);

			EnemyHealth = EnemyHealthRoot.transform.FindChild ("EnemyHealth").gameObject;
			Debug.Log ("enemy health name : " + EnemyHealth.name);

			EnemyHealthUI = EnemyHealth.GetComponent<UISlider>();

	}
	
	// Update is called once per frame
	void Update () {

	
	}

}
