/*
 * Drives a unit's Animator and SpriteRenderer, both fetched from _unitObject in Start, so the
 * setters need Start to have run. Callers choose the animation state, the character's controller,
 * and the facing, either directly or from a movement vector turned by the focus handler's current
 * Y rotation.
 */
using System;
using UnityEngine;

public class CharAnimation :MonoBehaviour {
    [SerializeField] private MapMove2CameraHandler _moveObject;
    [SerializeField] private GameObject _unitObject;
    private Animator animator;
    private SpriteRenderer spriteRenderer;
    [SerializeField] private PlayerPrefabObject _animators;
    [SerializeField] private int _trans;
    [SerializeField] private int _side;
    [SerializeField] private int _char;
    private Vector3 _pos;

    // Start is called before the first frame update
    void Start() {
        animator =  _unitObject.gameObject.GetComponent<Animator>();
        spriteRenderer = _unitObject.gameObject.GetComponent<SpriteRenderer>();
        _pos = _moveObject.transform.position;
    }

    // Update is called once per frame
    void Update() {
        
    }


    void LateUpdate() {
        
    }

    public void SetMotion(int n) {
        _trans = n;
        animator.SetInteger("trans",_trans);

    }
    public void SetSide(int n) {
        _side = n;
        // A side of 0 keeps the current flip; 1 flips the sprite, and any other value unflips it.
        if (_side != 0) {
            this.spriteRenderer.flipX= (_side == 1);
        }
    }
    public void SetFlip(Vector3 n) {
        // With rotmove 180, n of (1,0,0) becomes about (-1,0,0), so side becomes 1 and flipX
        // false; an x of exactly 0 leaves the flip as it was.
        var tv = Quaternion.Euler(0,0,_moveObject.rotmove) * n;
        if (tv.x < 0) {
            _side = 1;
            this.spriteRenderer.flipX = false;            
        }
        else if ((tv.x>0)) {
            _side = -1;
            this.spriteRenderer.flipX = true;
        }
        else {
            _side = 0;
        }
    }
    
    public int GetSideRot(Vector2 fm,Vector2 ds,float rt) {
        int ret = 0;
        var pos_ds = LeTai.TrueShadow.Math.Rotate(ds-fm,rt);
        if (pos_ds.x>0) {
            ret = 1;
        }
        else if (pos_ds.x<0) {
            ret = -1;
        }
        return ret;
    }

    
    public void SetChar(int n) {
        _char = n;
        animator.runtimeAnimatorController = _animators.datas[_char];
    }
    public void SetCharbutton(int n) {
        // The choice is stored in the save data before the controller is swapped.
        UserDataSet.Save.mapData.StayPlyerChar = n;
        SetChar(n);
    }
}
