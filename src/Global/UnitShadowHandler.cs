/*
 * Keeps a shadow sprite matched to a target sprite after each frame's updates: shown only when the
 * target object is active itself and has a sprite, and then sized, faded and placed under it at y
 * 0.
 */
using UnityEngine;
using CoreSystem;

public class UnitShadowHandler :CoreMonoBehaviour {
    [SerializeField] private SpriteRenderer _taget;
    [SetComponent("this"),SerializeField] private SpriteRenderer _shadow;

    void Awake() {
    }
    // Start is called before the first frame update
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }
    private void LateUpdate() {
        ShadowUpdate();
    }

    void ShadowUpdate() {
        if (_shadow != null) {
            _shadow.enabled = _taget.gameObject.activeSelf && (_taget.sprite != null);
            if (_shadow.enabled) {
                var tr = _taget.sprite.textureRect;
                var sc = _shadow.transform.localScale;
                // Width follows the sprite's pixel width: a 100-pixel rect gives 100 × 0.01 × 0.8
                // = 0.8.
                sc.x = tr.width * 0.01f * 0.8f;
                _shadow.transform.localScale = sc;
                var co = _shadow.color;
                co.a = _taget.color.a;
                _shadow.color = co;

                var a = _taget.transform.position;
                a.y = 0;
                _shadow.transform.position = a;
            }
        }
    }
}
