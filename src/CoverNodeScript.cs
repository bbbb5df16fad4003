/*
 * Defines a cover point for AI. The hide position is the object's own position, and the fire
 * position is offset from it along the object's local axes. AvaliableCoverCheck reports the point
 * as usable cover only when it is active, the line from the hide position to the target is blocked
 * by something in layerMask, and the line from the fire position to the target is clear. Callers
 * set the active and occupied flags; ActiveNode re-enables the point after a delay. In the editor,
 * gizmos show the state by colour.
 */
using UnityEngine;
using System.Collections;
public class CoverNodeScript : MonoBehaviour
{
    private Vector3 hideNodePosition, fireNodePosition;
    public Vector3 fireNodeOffSet = new Vector3(0, 1, 0);
    public float nodeRadiu = 0.1f;
    public bool isActive_b = true;
    public LayerMask layerMask;
    private bool isOccupied_b;
    void Start()
    {
        SetPositions();
    }
    private void SetPositions()
    {
        hideNodePosition = transform.position;
        fireNodePosition = transform.position;
        // The offset components are not used as world axes: x goes along forward, y along up and z
        // along right. The default (0,1,0) puts the fire node one unit above the hide node.
        fireNodePosition += transform.forward * fireNodeOffSet.x;
        fireNodePosition += transform.up * fireNodeOffSet.y;
        fireNodePosition += transform.right * fireNodeOffSet.z;
    }
    public bool AvaliableCoverCheck(Vector3 targetPos)
    {
        if (isActive_b == true)
        {
            // Linecast returns true when something on layerMask lies between the two points. So
            // the hide spot must be blocked from the target while the fire spot has a clear line.
            if (Physics.Linecast(hideNodePosition, targetPos, layerMask) == true &&
                Physics.Linecast(fireNodePosition, targetPos, layerMask) == false)
            {
                return true;
            }
        }
        return false;
    }

    public bool CheckForSafe_b(Vector3 targetPos)
    {
        return Physics.Linecast(hideNodePosition, targetPos, layerMask);
    }

    private void OnDrawGizmos()
    {
        // Positions are otherwise set only in Start. Recomputing them here lets the gizmos follow
        // the transform while it is moved in the editor.
        SetPositions();
        // Occupied takes precedence, so an occupied node shows yellow whether it is active or not.
        if (isOccupied_b == true)
        {
            Gizmos.color = Color.yellow;
        }
        else if (isActive_b == true)
        {
            Gizmos.color = Color.green;
        }
        else
        {
            Gizmos.color = Color.red;
        }
        Gizmos.DrawSphere(hideNodePosition, nodeRadiu);
        Gizmos.DrawWireSphere(fireNodePosition, nodeRadiu * 2);
    }

    public Vector3 GetFireNodePosition()
    {
        return fireNodePosition;
    }
    public Vector3 GetHideNodePosition()
    {
        return hideNodePosition;
    }

    public void ActiveNode(float delay)
    {
        // isActive_b turns true only after delay seconds. Until then it keeps whatever value it
        // had.
        StartCoroutine(EnableThisNode(delay));
    }
    IEnumerator EnableThisNode(float delay)
    {
        yield return new WaitForSeconds(delay);
        isActive_b = true;
    }
    public void DeActiveNode()
    {
        isActive_b = false;
    }

    public bool IsOccupied_b()
    {
        return isOccupied_b;
    }

    public void SetOccupied(bool occupied)
    {
        isOccupied_b = occupied;
    }

}
