/*
 * Draws the patrol path in the editor as yellow lines between consecutive nodes, first snapping
 * each node onto ground found up to 5 units below it, lifted by 0.1.
 */
using UnityEngine;

public class XM_DrawNodeLine : MonoBehaviour
{
    public Transform[] patrolNodes;
    public LayerMask lay;
    public bool isShowPatrolPath_b = true;

    void OnDrawGizmos() //绘制两个node间的Line  
    {
        if (isShowPatrolPath_b)
        {
            RaycastHit hit;
            for (int j = 0; j < patrolNodes.Length; j++) //将地形射线以下的所有节点装在Vector3数值中  
            {
                Ray ray = new Ray(patrolNodes[j].transform.position, Vector3.down);
                if (Physics.Raycast(ray, out hit, 5, lay))
                {
                    // This moves the real node transforms, so the snap stays in the scene; a node
                    // with no hit within 5 units keeps its position.
                    patrolNodes[j].transform.position = hit.point + new Vector3(0, 0.1f, 0);
                }
                // The last node has no successor, so the loop ends here after snapping it; a
                // single node is snapped but no line is drawn.
                if (j == patrolNodes.Length - 1)
                {
                    return;
                }
                if (j != patrolNodes.Length - 1)
                {
                    Gizmos.color = Color.yellow;
                    Gizmos.DrawLine(patrolNodes[j + 1].position, patrolNodes[j].position);
                }
            }
        }
    }
}
