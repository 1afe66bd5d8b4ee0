/*
 * Runs map-scene cue steps as coroutines. QueExec reads a CUE's mode and the values in its option
 * array, then hands the work to the camera, effects, front-view, sound, animation or map-target
 * components. When a branch yields a motion's coroutine, the cue ends only after that motion
 * finishes. Other branches start the work and end right away. Map targets are found by id through
 * the TargetDrawer on the same GameObject and cast to MapTarget2Handler. So every target this
 * class looks up must be of that type.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using CoreSystem;
namespace MapScene
{
	/// <summary>
	/// The generic argument MAPRPGMOTIONS is the enum that QueExec switches on to pick a branch.
	/// </summary>
	public class MapMotionRPGCueControl :MotionCueControlBase<MAPRPGMOTIONS> {

		/// <summary>
		/// Both drawers are looked up in Awake, not assigned in the Inspector. Target lookups and
		/// line redraws depend on them being on this same GameObject.
		/// </summary>
		TargetDrawer _TargetDrawer;
		LineDrawer _LineDrawer;
		[SerializeField]
		MapMove2Handler _MapMoveHandler=null;

		[SerializeField]
		MapMove2CameraHandler _MapMoveCameraHandler=null;

		[SerializeField]
		MapSceneEffectsHandler _MapSceneEffectsHandler=null;

		[SerializeField]
		CharAnimation _CharAnimation = null;

		[SerializeField]
		FrontView _FrontView = null;

		// Use this for initialization
		void Awake ()
		{
			_TargetDrawer = GetComponent<TargetDrawer> ();
			_LineDrawer = GetComponent<LineDrawer> ();
		}

		private void Start()
		{
		}

		// Update is called once per frame
		void Update ()
		{
		}


		private Vector3 _stackpos;
		/// <summary>
		/// Each option entry is unboxed to one exact type, so the caller must box values of that
		/// type. A boxed int 1 where a float is expected throws InvalidCastException, and a short
		/// option array throws IndexOutOfRangeException. Modes with no matching case, and the empty
		/// UnitMove and unitwarpin branches, end the coroutine without doing anything.
		/// </summary>
		public override IEnumerator QueExec (CUE obj)
		{
			bool Cflag;
			switch (obj.mode) {

			case MAPRPGMOTIONS.FrontOpen:
				{
					float par = (float)obj.option [0];
					float tyumon = (float)obj.option [1];
					// The third option is optional. Reading it only after the length check lets
					// two-element cues use the non-waiting OpenMotion.
					if (obj.option.Length > 2 && (bool)obj.option [2]) {

						yield return _FrontView.OpenMotionWait (par, tyumon);

					} else {
						yield return _FrontView.OpenMotion (par, tyumon);
					}
				}
				break;
			case MAPRPGMOTIONS.FrontClose:
				{
					float par = (float)obj.option [0];
					float tyumon = (float)obj.option [1];
					// If the third option is true, the result of CloseMotion is not yielded, so
					// this cue does not wait on it. Otherwise the cue waits until CloseMotion
					// ends.
					if (obj.option.Length > 2 && (bool)obj.option [2]) {
						_FrontView.CloseMotion (par, tyumon);

					} else {
						yield return _FrontView.CloseMotion (par, tyumon);
					}

				}
				break;

			case MAPRPGMOTIONS.Camera:
				{
					{
						Vector3 po = (Vector3)obj.option [0];
						// Plain camera move: 1 second with OutQuart. The town variants below use
						// 0.5 seconds.
						yield return _MapMoveHandler.MoveCamera (po, 1f, false, Ease.OutQuart);
					}
				}
				break;
			case MAPRPGMOTIONS.CameraShake:
				{
					{
						float po = (float)obj.option [0];
						yield return _MapMoveHandler.MoveCameraFix (po, false, Ease.InOutQuart);
					}
				}
				break;
			case MAPRPGMOTIONS.PlayEffects:
				{
					{
						int index = (int)obj.option [0];
						float ticket = (float)obj.option [1];
						int go = (int)obj.option [2];
						// The effect is placed 2 units above the target's position. GetPosition
						// already adds the target's own offset to y.
						Vector3 po = GetTarget (go).GetPosition ();
						po.y += 2f;
						_MapSceneEffectsHandler.SetPosition (po);
						yield return _MapSceneEffectsHandler.PlayActive (index, ticket);
					}
				}
				break;
			case MAPRPGMOTIONS.CameraTownZoom:
				{
					{
						Vector3 po = (Vector3)obj.option [0];
						float y = (float)obj.option [1];
						// The second option raises the camera goal. For example, a goal of
						// (10,0,5) with 20 becomes (10,20,5).
						po.y += y;
						yield return _MapMoveHandler.MoveCamera (po, 0.5f, false, Ease.OutQuart);
					}
				}
				break;
			case MAPRPGMOTIONS.CameraTown:
				{
					{
						Vector3 po = (Vector3)obj.option [0];
						yield return _MapMoveHandler.MoveCamera (po, 0.5f, false, Ease.InOutQuart);
					}
				}
				break;
			case MAPRPGMOTIONS.CameraRaw:
				{
					{
						Vector3 po = (Vector3)obj.option [0];
						// CameraRaw differs from CameraTown only in passing true as the third
						// argument to MoveCamera, with OutQuart easing.
						yield return _MapMoveHandler.MoveCamera (po, 0.5f, true, Ease.OutQuart);
					}
				}
				break;
			case MAPRPGMOTIONS.CameraTownID:
				{
					{
						int no = (int)obj.option [0];
						bool frag = (bool)obj.option [1];
						Vector3 po = GetTarget (no).GetPosition ();
						Debug.Log ("v= " + po);
						yield return _MapMoveHandler.MoveCameraWait (po, 0.5f, frag, Ease.Linear);
					}
				}
				break;
			case MAPRPGMOTIONS.CameraTownPlaerID:
				{
					{
						int no = (int)obj.option [0];
						bool frag = (bool)obj.option [1];
						Vector3 po = GetTarget (no).GetPosition ();
						yield return _MapMoveCameraHandler.MoveCameraPlayer (po, 0.3f, frag, Ease.Linear);
					}
				}
				break;
			case MAPRPGMOTIONS.CameraTownHF:
				{
					{
						Vector3 pos = (Vector3)obj.option [0];
						Vector3 po2 = (Vector3)obj.option [1];
						// The camera height is three times the gap between the two points'
						// distances from the origin, and never less than 30. For example,
						// magnitudes of 10 and 15 give 15, which is raised to 30. Magnitudes of 10
						// and 25 give 45. Both points take that height, and the camera aims for
						// their midpoint.
						float m = (Mathf.Abs (pos.magnitude - po2.magnitude)) * 3f;
						m = m < 30 ? 30f : m;
						pos.y = po2.y = m;
						Vector3 po = Vector3.Lerp (pos, po2, 0.5f);
						yield return _MapMoveHandler.MoveCamera (po, 0.5f, false, Ease.InOutQuad);
					}
				}
				break;
			case MAPRPGMOTIONS.CameraTownTime:
				{
					{
						int no = (int)obj.option [0];
						float time = (float)obj.option [1];
						Vector3 po = GetTarget (no).GetPosition ();
						Ease ease = Ease.InOutSine;
						// Default easing is InOutSine, and a third option of type Ease replaces
						// it. The third argument to MoveCameraWait is always true here.
						if (obj.option.Length > 2) {
							ease = (Ease)obj.option [2];
						}
						yield return _MapMoveHandler.MoveCameraWait (po, time, true, ease);
					}
				}
				break;
			case MAPRPGMOTIONS.CameraPos:
				{
					{
						Vector3 po = (Vector3)obj.option [0];
						// The second option is optional and defaults to false. The cue yields one
						// frame after the instant SetCamera.
						bool flag = obj.option.Length > 1 ? (bool)obj.option [1] : false;
						_MapMoveHandler.SetCamera (po, flag);
						yield return null;
					}
				}
				break;
			case MAPRPGMOTIONS.CameraTownZoomID:
				{
					{
						float no = (float)obj.option [0];
						float fovto = (float)obj.option [1];
						bool frag = (bool)obj.option [2];
						yield return _MapMoveHandler.FovCameraWait (no, fovto, frag, Ease.OutQuart);
					}
				}
				break;
			case MAPRPGMOTIONS.PosUpdate:
				{
					int no = (int)obj.option [0];
					// PosUpdate skips a missing target and does not throw. TownUpdate below yields
					// straight on the handler.
					MapTarget2Handler handler = (MapTarget2Handler)_TargetDrawer.GetTarget (no);
					if (handler != null) {
						handler.OnPosUpdate ();
					}
				}
				break;
			case MAPRPGMOTIONS.TownUpdate:
				{
					int no = (int)obj.option [0];
					MapTarget2Handler handler = (MapTarget2Handler)_TargetDrawer.GetTarget (no);
					yield return handler.OnTownUpdate ();
				}
				break;
			case MAPRPGMOTIONS.LineUpdate:
				{
					_LineDrawer.DrawLinesUpdate();
					// yield break ends the cue right after the redraw, so it takes no extra frame.
					yield break;
				}
			case MAPRPGMOTIONS.UnitMove:
				{
					break;
				}
			case MAPRPGMOTIONS.unitwarpout:
				{
					int no = (int)obj.option [0];
					bool[] de = (bool[])obj.option [2];
					MapTarget2Handler move = (MapTarget2Handler)_TargetDrawer.GetTarget (no);
					break;
				}
			case MAPRPGMOTIONS.unitwarpin:
				{
					break;
				}
			case MAPRPGMOTIONS.Action:
				{
					// Calls the caller's delegate, then waits one frame before the cue ends.
					obj.action (); yield return null;
					break;
				}
			case MAPRPGMOTIONS.Audio:
				{
					AudioClip cl = (AudioClip)obj.option [0];
					soundManager.PlaySystem (cl);
					break;
				}
			case MAPRPGMOTIONS.AssetAudio:
				{
					string rc = (string)obj.option [0];
					// Voice clips are found under the "voiceaudio/" bundle path plus the name in
					// the first option.
					string path = "voiceaudio/" + rc;
					// The bundle must be mounted before LoadToUnMount can load the clip from it,
					// so the cue waits for the mount to finish.
					yield return AssetLoad.AssetBundleMount(path);
					var a = AssetLoad.LoadToUnMount<AudioClip>(path);
					soundManager.PlayVoice (a,path,false,0);
					break;
				}
			case MAPRPGMOTIONS.StandbyAll:
				{
					int no = (int)obj.option [0];
					int de = (int)obj.option [1];
					// The first two options are ids to leave out, and -1 means none. A -1 adds
					// null to the list, which matches no real target. For example, (3,-1) leaves
					// out only target 3.
					List<MapTargetHandlerBase> list = new List<MapTargetHandlerBase> ();
					list.Add (no != -1 ? _TargetDrawer.GetTarget (no) : null);
					list.Add (de != -1 ? _TargetDrawer.GetTarget (de) : null);
					// Every other target in TargetDrawer.targets is cast to MapTarget2Handler, so
					// that list must hold only that type.
					for (int js = 0; js < _TargetDrawer.targets.Count; js++) {
						if (!list.Contains (_TargetDrawer.targets [js])) {
							MapTarget2Handler handler = (MapTarget2Handler)_TargetDrawer.targets [js];
							handler.UnitUpdateStandby ();
						}
					}
					break;
				}
			case MAPRPGMOTIONS.Standby:
				{
					int no = (int)obj.option [0];
					MapTarget2Handler handler = (MapTarget2Handler)_TargetDrawer.GetTarget (no);
					handler.UnitUpdateStandby ();
					break;
				}
			case MAPRPGMOTIONS.PosUpdateAll:
				{
					int no = (int)obj.option [0];
					int de = (int)obj.option [1];
					List<MapTargetHandlerBase> list = new List<MapTargetHandlerBase> ();
					list.Add (no != -1 ? _TargetDrawer.GetTarget (no) : null);
					list.Add (de != -1 ? _TargetDrawer.GetTarget (de) : null);
					for (int js = 0; js < _TargetDrawer.targets.Count; js++) {
						if (!list.Contains (_TargetDrawer.targets [js])) {
							MapTarget2Handler handler = (MapTarget2Handler)_TargetDrawer.targets [js];
							handler.OnPosUpdate ();
						}
					}
					break;
				}
			case MAPRPGMOTIONS.PosUpdateStandbyAll:
				{
					int no = (int)obj.option [0];
					int de = (int)obj.option [1];
					List<MapTargetHandlerBase> list = new List<MapTargetHandlerBase> ();
					list.Add (no != -1 ? _TargetDrawer.GetTarget (no) : null);
					list.Add (de != -1 ? _TargetDrawer.GetTarget (de) : null);
					for (int js = 0; js < _TargetDrawer.targets.Count; js++) {
						// Each target that is not left out gets its position reset and then its
						// standby update, in that order.
						if (!list.Contains (_TargetDrawer.targets [js])) {
							MapTarget2Handler handler = (MapTarget2Handler)_TargetDrawer.targets [js];
							handler.OnPosUpdate ();
							handler.UnitUpdateStandby ();
						}
					}
					break;
				}
			case MAPRPGMOTIONS.InsidePlayer:
				{
					int no = (int)obj.option [0];
					MapTarget2Handler o = (MapTarget2Handler)_TargetDrawer.GetTarget (no);
					Debug.Log (StringExtensions.Params ("MAPMOTIONS.dropId {0},{1}", no, o));
					yield return o.OnPlayerDraw ();
					break;
				}
			case MAPRPGMOTIONS.PlayerMove:
				{
					int no = (int)obj.option [0];
					int de = (int)obj.option [1];
					if(obj.option.Length >= 3)
					{
						// With three or more options, the move takes 0.3 seconds and the third
						// argument false tells OnMovePlayerTime to skip MoveUnitStart. With two
						// options, it uses that method's defaults: 1 second, with the reset.
						Cflag = (bool)obj.option[2];
						yield return GetTarget(no).OnMovePlayerTime(GetTarget(de).GetPosition(), 0.3f,false);
					}
					else {
						yield return GetTarget(no).OnMovePlayerTime(GetTarget(de).GetPosition());
					}
					break;
				}
			case MAPRPGMOTIONS.PlayerPosition:
				{
					int no = (int)obj.option [0];
					int de = (int)obj.option [1];
					yield return GetTarget(no).OnPosisionPlayer (GetTarget(de).GetPosition ());
					break;
				}
			case MAPRPGMOTIONS.PlayerMoveStep:
				{
					int no = (int)obj.option [0];
					int de = (int)obj.option [1];
					yield return GetTarget(no).OnMovePlayerStep (GetTarget(de).GetPosition ());
					break;
				}
			case MAPRPGMOTIONS.PlayerMoveTime:
				{
					int no = (int)obj.option [0];
					int de = (int)obj.option [1];
					float tm = (float)obj.option [2];
					yield return GetTarget(no).OnMovePlayerTime (GetTarget(de).GetPosition (), tm);
					break;
				}
			case MAPRPGMOTIONS.PlayerMoveStayAction:
				{
					int mapID = (int)obj.option [0];
					// The second option is an int, and any value other than -1 becomes true for
					// Action.
					bool ck = (int)obj.option [1] != -1;
					yield return GetTarget(mapID).targetHandler.Action (ck, false, 0);
					break;
				}
			case MAPRPGMOTIONS.PlayerMoveStayActionEnd:
				{
					int mapID = (int)obj.option [0];
					bool ck = (int)obj.option [1] != -1;
					GetTarget (mapID).targetHandler.Actioned (ck, false, 0);
					break;
				}
			case MAPRPGMOTIONS.PlayerMoveIn:
				{
					int no = (int)obj.option [0];
					yield return GetTarget(no).OnMovePlayerIn ();
					break;
				}
			case MAPRPGMOTIONS.PlayerMoveInMove:
				{
					int no = (int)obj.option [0];
					int de = (int)obj.option [1];
					yield return GetTarget(no).OnMovePlayerInMove (GetTarget(de).GetPosition());
					break;
				}
			case MAPRPGMOTIONS.PlayerMoveOut:
				{
					int no = (int)obj.option [0];
					yield return GetTarget(no).OnMovePlayerOut ();
					break;
				}
			case MAPRPGMOTIONS.PlayerMoveEmblem:
				{
					int no = (int)obj.option [0];
					bool ck = (bool)obj.option [1];
					GetTarget(no).targetHandler.Active (ck);
					yield return null;
					break;
				}
			case MAPRPGMOTIONS.PlayerMotion:
				{
					int idx = (int)obj.option [0];
					_CharAnimation.SetMotion (idx);
					yield return null;
					break;
				}
			case MAPRPGMOTIONS.FloorEnable:
				{
					int idx = (int)obj.option [0];
					_TargetDrawer.SetFloorEnable(idx);
					yield return null;
					break;
				}
			case MAPRPGMOTIONS.CameraPlayerFloorID:
				{
					int no = (int)obj.option [0];
					int no2 = (int)obj.option [1];
					Vector3 po = GetTarget (no).GetPosition ();
					// -50 means keep the current floor. Any other value is passed to
					// SetFloorEnable before the camera follows target no.
					if (no2 != -50) {
						_TargetDrawer.SetFloorEnable (no2);
					}

					yield return _MapMoveCameraHandler.MoveCameraPlayer (po ,0.3f,false,Ease.OutCubic);
				}
				break;
			case MAPRPGMOTIONS.CameraPlayerFloorIDnoWait:
				{
					int no = (int)obj.option [0];
					int no2 = (int)obj.option [1];
					Vector3 po = GetTarget (no).GetPosition ();
					if (no2 != -50) {
						_TargetDrawer.SetFloorEnable (no2);
					}

					// Same as CameraPlayerFloorID, but MoveCameraPlayer gets only the position, so
					// its own default duration and easing apply.
					yield return _MapMoveCameraHandler.MoveCameraPlayer (po);
				}
				break;
			case MAPRPGMOTIONS.EnemyMove:
				{
					int idx = (int)obj.option [0];
					_TargetDrawer.SetFloorEnable(idx);
					yield return null;
					break;
				}
			case MAPRPGMOTIONS.CameraZoom:
				{
					{
						float sp = (float)obj.option[0];
						float fr = (float)obj.option[1];
						float dy = (float)obj.option[2];
						bool toc = (bool)obj.option[3];
						Ease ea = (Ease)obj.option[4];
						// CameraZoom passes 0 in the slot that CameraZoomWait fills from its
						// fourth option, so there is no wait there.
						yield return _MapMoveCameraHandler.FovCameraWait(sp,fr,dy,0,toc,ea);
					}
				}
				break;
			case MAPRPGMOTIONS.CameraZoomWait:
				{
					{
						float sp = (float)obj.option[0];
						float fr = (float)obj.option[1];
						float dy = (float)obj.option[2];
						float wa = (float)obj.option[3];
						bool toc = (bool)obj.option[4];
						Ease ea = (Ease)obj.option[5];
						yield return _MapMoveCameraHandler.FovCameraWait(sp,fr,dy,wa,toc,ea);
					}
				}
				break;
			}
		}

		/// <summary>
		/// Casts to MapTarget2Handler. A target of another type throws InvalidCastException instead
		/// of returning null.
		/// </summary>
		private MapTarget2Handler GetTarget(int n)
		{
			return (MapTarget2Handler)_TargetDrawer.GetTarget(n);
		} 
	}
}
