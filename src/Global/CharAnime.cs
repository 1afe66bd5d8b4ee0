using UnityEngine;

/// <summary>
/// Sprite frames per state, assigned in the inspector.
/// </summary>
public class CharAnime :MonoBehaviour {
    [SerializeField] private SpriteRenderer _spriteRenderer;
    [SerializeField] private Sprite[] _idle;
    [SerializeField] private Sprite[] _attack;
    [SerializeField] private Sprite[] _move;
    // Start is called before the first frame update
    void Start() {
        
    }

    // Update is called once per frame
    void Update() {
        
    }
}
