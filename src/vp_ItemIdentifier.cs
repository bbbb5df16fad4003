using System;
using UnityEngine;

/// <summary>
/// this component should be attached to each item in the game (weapons,
/// ammo, etc) in order to determine what item the player has touched when
/// using the trigger collider pickup system. for melee and firearms, it
/// preferably should be attached to the weapon prefab root
/// </summary>
public class vp_ItemIdentifier : MonoBehaviour
{

	public vp_ItemType Type;
	public int ID;

	protected virtual void OnEnable()
	{

		// Keyed on this transform, so pickup code holding only the touched object's transform can
		// ask for its type and ID.
		vp_TargetEventReturn<vp_ItemType>.Register(transform, "GetItemType", GetItemType);
		vp_TargetEventReturn<int>.Register(transform, "GetItemID", GetItemID);

	}

	protected virtual void OnDisable()
	{

	}

	/// <summary>
	/// Runs whenever the editor draws gizmos. An exact name match overwrites any ID typed in the
	/// inspector, and any other name leaves ID as it was.
	/// </summary>
	protected virtual void OnDrawGizmos()
	{

		if (gameObject.name == "0Mace")
		{
			ID = 0;
		}
		if (gameObject.name == "1Deagle")
		{
			ID = 1;
		}
		if (gameObject.name == "2AK47")
		{
			ID = 2;
		}
		if (gameObject.name == "3M4A1")
		{
			ID = 3;
		}
		if (gameObject.name == "4MAC10")
		{
			ID = 4;
		}
		if (gameObject.name == "5P90")
		{
			ID = 5;
		}
		if (gameObject.name == "6AUG")
		{
			ID = 6;
		}
		if (gameObject.name == "7MP5")
		{
			ID = 7;
		}
		if (gameObject.name == "8M3")
		{
			ID = 8;
		}
		if (gameObject.name == "9SG552")
		{
			ID = 9;
		}
		if (gameObject.name == "10AWP")
		{
			ID = 10;
		}
		if (gameObject.name == "11Grenade")
		{
			ID = 11;
		}

	}

	public virtual vp_ItemType GetItemType()
	{

		return Type;

	}

	public virtual int GetItemID()
	{

		return ID;

	}

}
