/*
 * Each frame turns this object toward the main camera, with every axis whose flag is on taken from
 * the object's own position instead.
 */
using CoreSystem;
using UnityEngine;

public class BillBoard : MonoBehaviour
{
    [SerializeField]
    bool _x = true;
    [SerializeField]
    bool _y = true;
    [SerializeField]
    bool _z = true;
    void Start()
    {
        
    }

    void Update()
    {
        var p = Camera.main.transform.position;
        // A true flag zeroes the camera offset on that axis, so the rotation ignores it.
        if(_x)
        {
            p.x = transform.position.x;
        }
        if(_y)
        {
            p.y = transform.position.y;
        }
        if(_z)
        {
            p.z = transform.position.z;
        }
        transform.LookAt(p);
    }
}
