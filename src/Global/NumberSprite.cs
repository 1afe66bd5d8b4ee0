/*
 * Shows an integer as a row of digit sprites plus one group sprite; the number and group
 * properties route through SetNumber and SetGroup.
 */
using UnityEngine;
using UnityEngine.UI;

public class NumberSprite : MonoBehaviour
{
    [SerializeField] private SpriteRenderer[] _object;
    [SerializeField] private SpriteRenderer _groupobject;
    [SerializeField] private Sprite[] _sprite;
    [SerializeField] private Sprite[] _groupsprite;

    private int _number;
    private int _group;

    public int number
    {
        get { return _number; }
        set { SetNumber(value); }
    }
    public int group
    {
        get { return _group; }
        set { SetGroup(value); }
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SetNumber( int n)
    {
        _number = n;

        // Splits the value into seven decimal digits, ones first, then fills _object from the last
        // shown position backwards, so _object[0] holds the highest shown digit. Example: 1234
        // with four renderers gives nm = 4,3,2,1,0,0,0 and renderers showing 1,2,3,4; positions
        // beyond the value show sprite 0. _object may hold at most seven renderers.
        int[] nm = new int[7];
        int num = _number;
        int i;
        for ( i = 0; i < 7; i++)
        {
            if ( num != 0 )
            {
                nm[i] = num % 10;
                num = num / 10;
            }
            else
            {
                nm[i] = 0;
            }
        }

        i = 0;
        int j = _object.Length - 1;
        while (i < _object.Length)
        {
            _object[i].sprite = _sprite[nm[j]];
            i++;
            j--;
        }
    }

    public void SetGroup(int n)
    {
        _group = n;

        _groupobject.sprite = _groupsprite[_group];
    }
}
