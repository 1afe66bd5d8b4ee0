/*
 * Holds one map node: a town model plus a fixed count of unit markers, each stored in targets and
 * cast to TargetMotion2Handler. SetMap sets up the town from DataSet.MapData, then places and
 * rotates the node. GetPosition depends on the TargetHandler that SetMap looks up. The move
 * coroutines start one tween per marker and then wait the same duration, so a cue yielding them
 * ends when the markers arrive. Many of them first call MoveUnitStart to reset active markers.
 * Selection and pointer input go to the town, the markers or the shared move handler.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.EventSystems;
using CoreSystem;

namespace MapScene{
	public class MapTarget2Handler : MapTargetHandlerBase
	{
		[SerializeField]
		bool _single=false;
		/// <summary>
		/// Only the first _targetCount entries of targets are visited, so that array needs at least
		/// that many entries of type TargetMotion2Handler.
		/// </summary>
		[SerializeField]
		int _targetCount=0;
		[SerializeField]
		bool _cameratarget=false;

		void Awake ()
		{
		}

		void Start ()
		{
		}

		void Update ()
		{
		}
		/// <summary>
		/// Deactivates the child objects while the node's renderer is off-screen and turns them
		/// back on when it is seen again.
		/// </summary>
		void OnBecameInvisible () {
			SetChildrenActive (false);
		}

		void OnBecameVisible () {
			SetChildrenActive (true);
		}	

		void SetChildrenActive (bool b) {
			foreach (Transform c in transform) {
				c.gameObject.SetActive (b);
			}
		}


		/// <summary>
		/// Order matters here. The town must be built before its TargetHandler can be fetched, and
		/// the rotation goes to the town, not to this transform.
		/// </summary>
		public override void SetMap(DataSet.MapData m)
		{
			mapData = m;
			towns.SetTown (mapData.structure,mapData.dominion,mapData.head);
			targetHandler = towns.Town.GetComponent<TargetHandler>();
			SetPosission (mapData.posX,mapData.posY,mapData.posZ);
			SetRotation (mapData.rotX,mapData.rotY,mapData.rotZ);
		}

		public override void SetInputEbabled(bool b){
			towns.Collider.enabled = b;
		}

		/// <summary>
		/// Returns the node position raised by targetHandler.offset. SetMap must run first, or
		/// targetHandler may be null.
		/// </summary>
		public Vector3 GetPosition()
		{
			Vector3 v3= transform.position;
			v3.y+=targetHandler.offset;
			return v3;
		}
		TargetMotion2Handler Target(int n)
		{
			return (TargetMotion2Handler)targets[n];
		}
		/// <summary>
		/// Puts each marker in its idle state before drawing it. Info is attached only when the
		/// drawer has info targets, using this map's id and the marker's index.
		/// </summary>
		public IEnumerator OnPlayerDraw()
		{
			for (int i = 0; i < _targetCount; i++)
			{
				Target(i).OnIdol ();
				if (_targetDrawer.IsInfoTargets) {
					Target(i).targetinfo = _targetDrawer.GetInfoTargets (mapData.id, i);
				}

				Target (i).OnPlayerDraw();
			}
			yield break;
		}
		public IEnumerator SetPlayerOutside()
		{
			for (int i = 0; i < _targetCount; i++)
			{
				Target(i).OnIdol ();
				Target(i).OnOutside(0f);
			}
			yield break;
		}

		public override void UnitUpdateStandby()
		{
			for (int i = 0; i < _targetCount; i++)
			{
				Target (i).PositionReset ();

			}
		}

		public void SetPosission(float x,float y,float z)
		{
			transform.position = new Vector3 (x, y, z);
		}

		public void SetRotation(float x,float y,float z)
		{
			towns.transform.eulerAngles = new Vector3 (x, y, z);
		}


		public void OnTownFocus (PointerEventData ev) {
			maincamera.transform.DOKill ();
			Vector3 f = maincamera.transform.position;
			f.x = transform.position.x;
			f.z = transform.position.z;
			maincamera.transform.DOMove (f, 1).SetEase(Ease.OutQuart);
		}

		/// <summary>
		/// Each marker moves toward de and stops 1.5 units short of it. For example, a distance of
		/// 5 gives (5-1.5)/5 = 0.7, which is 70 percent of the way. A marker already within 1.5
		/// gets a negative t, which Vector3.Lerp clamps to 0, so it stays where it is.
		/// </summary>
		public IEnumerator OnMovePlayerStep(Vector3 de)
		{
			MoveUnitStart ();
			for (int i = 0; i < _targetCount; i++)
			{
				float f = Vector3.Distance (targets[i].transform.position, de);
				float ha =1.5f;
				float ff = (f -ha)/f;
				Vector3 gg = Vector3.Lerp (targets[i].transform.position, de, ff);
				Debug.Log (StringExtensions.Params("po={0} de={1} f={2} ff={3} dd={4}", targets[i].transform.position,de,f,ff,gg));
				Target(i).OnPosisionMove (gg,1);
			}
			yield return new WaitForSeconds(1);
		}
		public IEnumerator OnMovePlayerIn()
		{
			float tm =0.3f;
			for (int i = 0; i < _targetCount; i++)
			{
				Target(i).OnPosisionMoveIn (tm);
			}
			yield return new WaitForSeconds(tm);
		}

		/// <summary>
		/// Each marker is first placed at de, then the move-in tween is started. The 0.3 second
		/// wait matches that tween.
		/// </summary>
		public IEnumerator OnMovePlayerInMove(Vector3 de)
		{
			float tm =0.3f;
			for (int i = 0; i < _targetCount; i++)
			{
				Target(i).OnPosisionPlayer (de);
				Target(i).OnPosisionMoveIn (tm);
			}
			yield return new WaitForSeconds(tm);
		}

		public IEnumerator OnMovePlayerOut()
		{
			float tm =0.3f;
			for (int i = 0; i < _targetCount; i++)
			{
				Target(i).OnPosisionMoveOut (tm);
			}
			yield return new WaitForSeconds(tm);
		}

		public IEnumerator OnPosisionPlayer(Vector3 de)
		{
			for (int i = 0; i < _targetCount; i++)
			{
				Target(i).OnPosisionPlayer (de);
			}
			yield return null;
		}

		public IEnumerator OnMovePlayer(Vector3 de)
		{
			MoveUnitStart ();
			for (int i = 0; i < _targetCount; i++)
			{
				Target(i).OnPosisionMove (de,1);
			}
			yield return new WaitForSeconds(1);
		}
		/// <summary>
		/// rs=false skips the MoveUnitStart reset, so markers move from their current state. The
		/// wait equals tm, so the caller resumes when the tween time ends.
		/// </summary>
		public IEnumerator OnMovePlayerTime(Vector3 de,float tm=1f,bool rs=true)
		{
			if (rs)MoveUnitStart ();
			for (int i = 0; i < _targetCount; i++)
			{
				Target(i).OnPosisionMove (de,tm);
			}
			yield return new WaitForSeconds(tm);
		}

		/// <summary>
		/// Ons the town update.
		/// </summary>
		/// <returns>The town update.</returns>
		public IEnumerator OnTownUpdate()
		{
			yield break;
		}
		/// <summary>
		/// Resets each marker's position and attaches its info only the first time, while
		/// targetinfo is still null.
		/// </summary>
		public override void OnPosUpdate()
		{
			for (int i = 0; i < _targetCount; i++)
			{
				var tg = Target(i);
				if (tg != null) {
					tg.PositionReset ();
					if (_targetDrawer.IsInfoTargets && tg.targetinfo == null) {
						tg.targetinfo = _targetDrawer.GetInfoTargets (mapData.id, i);
					}
				}

			}
		}

		/// <summary>
		/// Only markers whose IsActive is true are started and reset. Inactive ones stay as they
		/// are.
		/// </summary>
		public void MoveUnitStart()
		{
			for (int i = 0; i < _targetCount; i++)
			{
				if (targets [i].IsActive) {
					Target (i).OnStart();
					Target (i).PositionReset ();
				}
			}
		}
		/// <summary>
		/// Moves marker n along waypoints after a delay of tm. Each Vector2 maps x to x and y to z
		/// at height 0, with 2 seconds per leg. For example, 3 points take 6 seconds after the
		/// delay. MoveUnitStart runs again when the sequence ends.
		/// </summary>
		public void OnMoveUnit(int n,float tm,Vector2[] xy)
		{
			MoveUnitStart ();
			Sequence Sequence = DOTween.Sequence ();
			Sequence.SetDelay (tm);
			for (int s = 0; s < xy.Length; s++) {
				Sequence.Append (targets [n].transform.DOMove (new Vector3 (xy[s].x,0,xy[s].y),2f)
					.SetEase (Ease.InOutQuart));
			}
			Sequence.AppendCallback (MoveUnitStart);
			Sequence.Play ();
		}

		public void OnBeginDrag (PointerEventData eventData) {
			_mapMoveHandler.OnBeginDrag (eventData);
		}
		public void OnDrag (PointerEventData eventData) {
			_mapMoveHandler.OnDrag (eventData);
		}
		public void OnScroll (PointerEventData eventData) {
			_mapMoveHandler.OnScroll (eventData);
		}

		/// <summary>
		/// A non-null da marks the town as selected and null clears it. Either way, every marker's
		/// own mark is cleared.
		/// </summary>
		public override void UpdateSelect(DataSet.UIMapData da)
		{
			if (da != null)
			{
				towns.SetSelectMark (true);
				for (int i = 0; i < _targetCount; i++)
				{
					Target(i).SelectMark(false);
				}
			}
			else
			{
				towns.SetSelectMark (false);
				for (int i = 0; i < _targetCount; i++)
				{
					Target(i).SelectMark (false);
				}
			}
		}

		/// <summary>
		/// Town and markers all take the same selection state.
		/// </summary>
		public override void UpdateSelect(bool da)
		{
			towns.SetSelectMark (da);
			for (int i = 0; i < _targetCount; i++)
			{
				Target(i).SelectMark(da);
			}
		}

	}
}
