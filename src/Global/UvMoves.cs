/*
 * Scrolls the renderer's main texture offset every frame at speed units per second along one axis
 * chosen by direction: 0 lowers y, 1 lowers x, 2 raises y, 3 raises x, and any other value does
 * nothing.
 */
using UnityEngine;

public class UvMoves : MonoBehaviour {
    public float speed = 0.005f;
    public int direction = 3;

    private Renderer ren;
    void Start() {
        ren = GetComponent<Renderer>();
    }

    void GetPosition(int d, Renderer rn) {
        switch (direction) {

            case 0:{
                // Renderer.material gives this renderer its own material instance, so other
                // objects sharing the material do not scroll.
                float y = (rn.material.mainTextureOffset.y - speed * Time.deltaTime);
                // Subtracting the floor wraps the offset into [0,1): 1.002 becomes 0.002 and
                // -0.003 becomes 0.997.
                y = y - Mathf.Floor(y);
                rn.material.mainTextureOffset = new Vector2(rn.material.mainTextureOffset.x, y);
            }
            break;
            case 1:{
                float x = (rn.material.mainTextureOffset.x - speed * Time.deltaTime);
                x = x - Mathf.Floor(x);
                rn.material.mainTextureOffset = new Vector2(x, rn.material.mainTextureOffset.y);
            }
            break;
            case 2:{
                float y = (rn.material.mainTextureOffset.y + speed * Time.deltaTime);
                y = y - Mathf.Floor(y);
                rn.material.mainTextureOffset = new Vector2(rn.material.mainTextureOffset.x, y);
            }
            break;
            case 3:{
                float x = (rn.material.mainTextureOffset.x + speed * Time.deltaTime);
                x = x - Mathf.Floor(x);
                rn.material.mainTextureOffset = new Vector2(x, rn.material.mainTextureOffset.y);
            }
            break;
        }

    }
    void Update() {
        if (ren != null) {
            GetPosition(direction, ren);
        }
    }
}
