/*
 * Declares a component with no members, so it adds no behaviour.
 */
using UnityEngine;
using XM.XM_Extentions;

public class XM_Shop : MonoBehaviour
{
	
}
