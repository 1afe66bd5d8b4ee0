/*
 * Draws one sprite from a ViewImageData. When the data is disabled or has no image, the object is
 * hidden; otherwise color, sort order, scale and rotation are applied, the object is moved or
 * placed, and a sprite load starts only when the image name changes. _image remembers the last
 * requested name so repeated updates skip reloading.
 */
using System.Collections;
using UnityEngine;

namespace CoreSystem.AdvSystem
{
	/// <summary>
	/// アドベンチャーの画像1枚 (立ち絵・背景・顔アイコン) を ViewImageData の通りに描く。
	/// </summary>
	public class MoveHandler : CoreMonoBehaviour
	{
		/// 動かす時間
		[SerializeField] float _moveTime = 0.3f;

		string		_image = "";
		Coroutine	_move;

		/// data : 描く画像、load : 画像を読み込む、motion : 位置へ動かす (false ならその場に置く)
		public void updateSpriteData(ViewImageData data, bool load, bool motion)
		{
			bool show = data.enable && !string.IsNullOrEmpty(data.image);
			gameObject.SetActive(show);
			if (!show)
			{
				// Clearing the name makes the next visible update load the sprite again.
				_image = "";
				return;
			}

			SpriteRenderer sr = GetComponent<SpriteRenderer>();
			sr.color					= data.color.ToColor();
			sr.sortingOrder				= data.abs;
			transform.localScale		= data.transform.scale.ToVector3();
			transform.localEulerAngles	= data.transform.rotation.ToVector3();
			// A running move is stopped first so two coroutines don't drive the position at once.
			if (_move != null)
			{
				StopCoroutine(_move);
			}
			if (motion)
			{
				_move = StartCoroutine(Move(data.transform.position.ToVector3()));
			}
			else
			{
				transform.localPosition = data.transform.position.ToVector3();
			}

			if (load && data.image != _image)
			{
				_image = data.image;
				StartCoroutine(AssetLoad.MountLoad<Sprite>(data.image, s => sr.sprite = s));
			}
		}

		IEnumerator Move(Vector3 to)
		{
			Vector3 from = transform.localPosition;
			// Lerps for _moveTime seconds, then snaps to the target, since the last step stops
			// short of t = _moveTime.
			for (float t = 0; t < _moveTime; t += Time.deltaTime)
			{
				transform.localPosition = Vector3.Lerp(from, to, t / _moveTime);
				yield return null;
			}
			transform.localPosition = to;
		}
	}
}
