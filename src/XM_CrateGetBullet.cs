/*
 * When the crate takes damage it shows its bullet sprite; when it dies it gives the player a
 * random bullet through the inventory found by the Player tag.
 */
using UnityEngine;

public class XM_CrateGetBullet : MonoBehaviour
{
	public XM_DamageHandler myXM_DamageHandler;
	public GameObject BulletSprite;
	private XM_PlayerInventory myXM_PlayerInventory;

	private void Awake()
	{
		myXM_PlayerInventory = GameObject.FindGameObjectWithTag("Player").GetComponent<XM_PlayerInventory>();
	}

	private void OnDamage()
	{
		if (BulletSprite != null)
		{
			BulletSprite.Activate(true);
		}
	}

	private void OnDie()
	{
		if (BulletSprite != null)
		{
			myXM_PlayerInventory.RandomGetBullet();	
		}
	}
}
