using UnityEngine;
using XM;
using XM.XM_Extentions;

/// <summary>
/// Start and Update are empty, so this component has no effect.
/// </summary>
public class XM_Crosshair : MonoBehaviour
{
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {}
}
