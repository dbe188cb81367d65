/*
 * Draws a solid editor cube gizmo at the object's position in gizmoColor, sized by the transform's
 * local scale, optionally multiplied per axis by theGizmoSize, with depth fixed at 1 when
 * flattenOnZPlane is set.
 */
using UnityEngine;

public class DrawAGizmo : MonoBehaviour
{
    public bool flattenOnZPlane;
    public Color gizmoColor;
    public Vector3 theGizmoSize; //IF this is x=0, y=0, z=0, use the transform's scale alone
   void Start()
    { 
    }
void OnDrawGizmos()
    {
        if(Application.isEditor == true)
        {
            // Only an all-zero size falls back to scale alone; a partly zero size zeroes those
            // axes, e.g. size (2,0,3) with scale (1,1,1) draws a 2x0x3 cube.
            if (theGizmoSize.x == 0 && theGizmoSize.y == 0 && theGizmoSize.z == 0)
            {
                Gizmos.color = gizmoColor;
                if (flattenOnZPlane == true)
                {
                    Gizmos.DrawCube(transform.position, new Vector3(transform.localScale.x, transform.localScale.y, 1));
                }
                else
                {
                    Gizmos.DrawCube(transform.position, new Vector3(transform.localScale.x, transform.localScale.y, transform.localScale.z));
                }
            }
            else
            {
                Gizmos.color = gizmoColor;
                if (flattenOnZPlane == true)
                {
                    Gizmos.DrawCube(transform.position, new Vector3(theGizmoSize.x * transform.localScale.x, theGizmoSize.y * transform.localScale.y, 1));
                }
                else
                {
                    Gizmos.DrawCube(transform.position, new Vector3(theGizmoSize.x * transform.localScale.x, theGizmoSize.y * transform.localScale.y, theGizmoSize.z * transform.localScale.z));
                }
            }
        }
    }
}
