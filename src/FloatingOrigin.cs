/*
 * Keeps this object at the horizontal world origin: after each frame's movement, every root
 * transform is shifted back by this object's x and z.
 */
using UnityEngine;

public class FloatingOrigin : MonoBehaviour 
{   
    void LateUpdate()
     {
        Vector3 originShift = gameObject.transform.position; 
        originShift.y = 0f;

        Object[] objects = GameObject.FindObjectsOfType(typeof(Transform));
         foreach (Object o in objects) {
            Transform t = (Transform)o;
            if(t.parent == null) {
                 t.position -= originShift;
            }
        }
     }
}
