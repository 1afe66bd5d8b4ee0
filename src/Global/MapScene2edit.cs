/*
 * A component whose Start and Update are both empty.
 */
using UnityEngine;

public class MapScene2edit : MonoBehaviour
{
    private void Start()
    {
    }
	void Update()
    {
    }
}
