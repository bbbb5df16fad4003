/*
 * Draws a solid editor gizmo at the object's position, either a sphere or a box as chosen by
 * gizmoType, in the chosen color.
 */
using UnityEngine;

public class MyGizmo : MonoBehaviour {

    public  Color                   _color = Color.yellow;     

    //Sphere
    public float                    Sphere_radius = 0.5f;
    //Cube
    public float                    Cube_x = 1.0f;
    public float                    Cube_y = 1.0f;
    public float                    Cube_z = 1.0f;

    public enum GizmoType { Sphere, Cube };
    public GizmoType gizmoType = GizmoType.Cube; 

    #region On_Gizmo
    void OnDrawGizmos()
    {
        Gizmos.color = this._color;
        if (gizmoType == GizmoType.Sphere)
        {
            Gizmos.DrawSphere(transform.position, Sphere_radius);
        }

        if (gizmoType == GizmoType.Cube)
        {
            // Cube_x, Cube_y and Cube_z give the full box size, so the defaults draw a 1 by 1 by 1
            // cube centred on the object.
            Gizmos.DrawCube(transform.position, new Vector3(Cube_x, Cube_y, Cube_z));
        }
    }
    #endregion
}
