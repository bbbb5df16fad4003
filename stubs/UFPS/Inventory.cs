// Stands in for the UFPS first-person kit's item types and player inventory (vp_ItemType,
// vp_UnitType, vp_UnitBankType, vp_PlayerInventory), written from the game's calls.
using System.Collections.Generic;
using UnityEngine;

/// <summary> A kind of item, an asset the scene's components point at. </summary>
public class vp_ItemType : ScriptableObject
{
}

/// <summary> A kind of loose unit, such as one round of a calibre. </summary>
public class vp_UnitType : vp_ItemType
{
}

/// <summary> A kind of unit holder, such as a weapon's magazine: which Unit it takes, and how many (0: no limit). </summary>
public class vp_UnitBankType : vp_ItemType
{
    public vp_UnitType Unit;
    public int Capacity;
}

/// <summary>
/// The player's belongings with real counts: unit banks (one per bank type and ID, each with the
/// units loaded in it) and the spare units of each unit type.
/// </summary>
public class vp_PlayerInventory : MonoBehaviour
{
    internal class UnitBank
    {
        public vp_UnitBankType Type;
        public int ID;
        public int Count;
    }

    [System.NonSerialized] readonly List<UnitBank> m_Banks = new List<UnitBank>();
    readonly Dictionary<vp_UnitType, int> m_Units = new Dictionary<vp_UnitType, int>(ReferenceEqualityComparer.Instance);

    /// <summary>
    /// Gives a bank of that type and ID with unitsLoaded units in it (at most its capacity). Fails
    /// when the type is missing or the player holds that bank already.
    /// </summary>
    public bool TryGiveUnitBank(vp_UnitBankType type, int unitsLoaded, int id)
    {
        if (type == null || FindBank(type, id, false) != null)
        {
            return false;
        }
        int count = Mathf.Max(0, unitsLoaded);
        if (type.Capacity > 0)
        {
            count = Mathf.Min(count, type.Capacity);
        }
        m_Banks.Add(new UnitBank { Type = type, ID = id, Count = count });
        return true;
    }

    /// <summary> Adds spare units of that type; fails for a missing type or an amount below 1. </summary>
    public bool TryGiveUnits(vp_UnitType type, int amount)
    {
        if (type == null || amount < 1)
        {
            return false;
        }
        m_Units[type] = GetItemCount(type) + amount;
        return true;
    }

    /// <summary> Spare units of a unit type, or the number of banks held of a bank type. </summary>
    public int GetItemCount(vp_ItemType type)
    {
        int count;
        if (type is vp_UnitType && m_Units.TryGetValue((vp_UnitType)type, out count))
        {
            return count;
        }
        return m_Banks.FindAll(b => ReferenceEquals(b.Type, type)).Count;
    }

    /// <summary> Units loaded in the bank named by the weapon's vp_ItemIdentifier (Type, ID); 0 without one. </summary>
    public int GetAmmoInWeapon(vp_Weapon weapon)
    {
        UnitBank bank = GetBank(weapon);
        return bank != null ? bank.Count : 0;
    }

    internal UnitBank GetBank(vp_Weapon weapon)
    {
        if (weapon == null)
        {
            return null;
        }
        vp_ItemIdentifier identifier = weapon.GetComponent<vp_ItemIdentifier>();
        if (identifier == null)
        {
            return null;
        }
        return FindBank(identifier.Type, identifier.ID, true);
    }

    /// <summary> The bank of that type and ID; an ID of 0 stands for any, when anyWithIdZero. </summary>
    UnitBank FindBank(vp_ItemType type, int id, bool anyWithIdZero)
    {
        return m_Banks.Find(b => ReferenceEquals(b.Type, type) && (b.ID == id || (anyWithIdZero && id == 0)));
    }

    /// <summary> Moves spare units into the bank up to its capacity; returns how many moved. </summary>
    internal int Refill(UnitBank bank)
    {
        if (bank == null || bank.Type.Unit == null)
        {
            return 0;
        }
        int spare = GetItemCount(bank.Type.Unit);
        int room = bank.Type.Capacity > 0 ? bank.Type.Capacity - bank.Count : spare;
        int moved = Mathf.Clamp(room, 0, spare);
        bank.Count += moved;
        m_Units[bank.Type.Unit] = spare - moved;
        return moved;
    }
}
