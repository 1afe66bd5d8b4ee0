using UnityEngine;
using DG.Tweening;

namespace BattleSystem_DORREZO
{
	/// <summary>
	/// 回転アニメーション
	/// </summary>
	public class SpriteFade : MonoBehaviour
	{
		[SerializeField]
	    private float delay;
	    // Use this for initialization
	    void Start()
		{
			// One full turn every 2 s at constant speed, repeating forever (-1 loops);
			// FastBeyond360 keeps -360 a full turn instead of no turn.
			transform.GetComponent<RectTransform>().DOLocalRotate(new Vector3(0, 0, -360),2f,RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1,LoopType.Restart);
		}

	    // Update is called once per frame
	    void Update()
		{
		}
	}

}
