/*
 * Each LateUpdate places the assigned camera at this object's position plus a fixed offset and
 * aims the camera at the object.
 */
using UnityEngine;

public class CameraFoucas : MonoBehaviour
{
    [SerializeField]
    Camera _camera;
    public Vector3 offset;
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    private void LateUpdate()
    {
        CameraUpdate();
    }

    void CameraUpdate()
    {
        _camera.transform.position = transform.position + offset;
        _camera.transform.LookAt(transform);
    }


}
