/*
 * Plays the map scene's presentation steps as coroutines over a MAPRPGMOTIONS cue list. Nearly
 * every coroutine clears _cue, adds camera, fade, motion, effect and audio entries in order, then
 * yields on CueStartWait, so the caller resumes only after that wait ends. The player-move
 * coroutines read the current destination from MapDataCache.Instance.UIDatas.targetTown and fetch
 * its MapTarget2Handler from _TargetDrawer. They take per-target clips (walk, updown, switchs,
 * box, heal) from its audio set and skip them when that set is null, while battle and trap sounds
 * come from the serialized clips. A destination dominion of -1 selects the stay action; any other
 * value selects its end variant.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;
using TMPro;
using System;
using DataSet;


namespace MapScene
{
	public class MapScene2View : MapSceneViewBase
	{
		[SerializeField] MotionCueControlBase<MAPRPGMOTIONS> _cue;

		[SerializeField] AudioClip _BattleAudio;
		[SerializeField] AudioClip _DropInAudio;
		[SerializeField] AudioClip _WarpAudio;

		[SerializeField] AudioClip _KeyAudio;
		[SerializeField] AudioClip _KeyGetAudio;
		[SerializeField] AudioClip[] _BoxAudio;

		[SerializeField] AudioClip _OpenAudio;

		[SerializeField] AudioClip _TrapAudio;
		[SerializeField] AudioClip _BombAudio;
		[SerializeField] AudioClip _PoisonAudio;

		[SerializeField] AudioClip _CampAudio;

		[SerializeField] AudioClip[] _SwitchAudio;

		static int _walkcount;
		void Awake()
		{
			// Replaces any reference assigned in the inspector with the cue control on this same
			// GameObject, so one must be attached there.
			_cue = GetComponent<MotionCueControlBase<MAPRPGMOTIONS>>();

		}

		//****************************************************
		// Mission
		//****************************************************

		public override IEnumerator MissionFirst( object obj )
		{
			// obj must be a float array with at least three entries, or the cast or the indexing
			// throws; each value is truncated to int, so 3.7 gives sid 3.
			var param = (float[])obj;
			int sid = (int)param[0];
			int angle = (int)param[1];
			int dist = (int)param[2];
			Debug.Log("sid= " + sid);
			Vector3 stv = _TargetDrawer.GetIndexTargetsPos(sid);
			Debug.Log("v= " + stv);
			// The rig is placed on the target and the camera itself 50 units above it on y, a
			// fixed height that MissionOpen takes as the ht parameter instead.
			_movecamera.transform.position = stv;
			stv.y = stv.y + 50.0f;
			_movecamera.Camera.transform.position = stv;
			_cue.Clear();

			_cue.Add(MAPRPGMOTIONS.FrontOpen, 1.0f,  0f, true );

			yield return _cue.CueStartWait();


		}
		/// <summary>
		/// ht sets the camera height above the target (50 by default), tim is passed as the
		/// FrontOpen duration, and vo is queued as asset audio only when non-empty.
		/// </summary>
		public IEnumerator MissionOpen(int sid, string vo , int ht = 50, float tim = 1.0f )
		{
			Vector3 stv = _TargetDrawer.GetIndexTargetsPos(sid);
			_movecamera.transform.position = stv;
			stv.y = stv.y + ht;
			_movecamera.Camera.transform.position = stv;
			_cue.Clear();

			_cue.Add(MAPRPGMOTIONS.FrontOpen, tim , 0f, true );
			if ( !string.IsNullOrEmpty(vo) )
			{
				_cue.Add(MAPRPGMOTIONS.AssetAudio, vo );
			}

			yield return _cue.CueStartWait();


		}

		public IEnumerator MissionBattleOpen(int sid, string vo )
		{

			Debug.Log("sid= " + sid);
			Vector3 stv = _TargetDrawer.GetIndexTargetsPos(sid);
			Debug.Log("v= " + stv);
			// Unlike the mission openers, this moves the rig through SetPositionUpdate and leaves
			// the camera height alone.
			_movecamera.SetPositionUpdate( stv );


			_cue.Clear();
			// The zoom is queued with 25, then 45, over 0.5 with OutQuart; MissionBattleClose
			// queues the same call with the first two values swapped.
			_cue.Add(MAPRPGMOTIONS.CameraZoom , 25f, 45f, 0.5f , false, Ease.OutQuart );

			_cue.Add(MAPRPGMOTIONS.FrontOpen, 0.5f , 0f );

			if ( !string.IsNullOrEmpty(vo) )
			{
				_cue.Add(MAPRPGMOTIONS.AssetAudio, vo );
			}

			yield return _cue.CueStartWait();


		}

		public IEnumerator MissionBattleClose(int sid, string vo)
		{

			Debug.Log("sid= " + sid);
			Vector3 stv = _TargetDrawer.GetIndexTargetsPos(sid);
			Debug.Log("v= " + stv);
			_movecamera.SetPositionUpdate(stv);


			_cue.Clear();
			// The battle sound is queued first, ahead of the zoom and FrontClose.
			_cue.Add(MAPRPGMOTIONS.Audio, _BattleAudio);

			_cue.Add(MAPRPGMOTIONS.CameraZoom, 45f, 25f, 0.5f, false, Ease.OutQuart);

			_cue.Add(MAPRPGMOTIONS.FrontClose, 0.5f, 0f);

			if (!string.IsNullOrEmpty(vo))
			{
				_cue.Add(MAPRPGMOTIONS.AssetAudio, vo);
			}

			yield return _cue.CueStartWait();


		}

		public override IEnumerator MissionStandby()
		{

			_cue.Clear();

			// With the cue just cleared, this waits on an empty list; BatttleMissionFirst does the
			// same.
			yield return _cue.CueStartWait();


		}
		//****************************************************
		// BatttleMission
		//****************************************************


		public override IEnumerator BatttleMissionFirst()
		{

			_cue.Clear();

			yield return _cue.CueStartWait();


		}


		//************************************************
		//　PlayerMove
		//************************************************
		public IEnumerator PlayerMove(string vo = "")
		{
			UIMapData cu = MapDataCache.Instance.UIDatas;
			// The cast throws if the target for this id is not a MapTarget2Handler; the same
			// lookup opens every player-move coroutine below.
			MapTarget2Handler t = (MapTarget2Handler)_TargetDrawer.GetTarget( cu.targetTown.id );

			_cue.Clear();
			// A dominion of -1 queues motion 0 and the stay action; any other value queues only
			// the stay action end. MapScene2Mode.OnPlayerMove sets dominion to 0, so a destination
			// chosen there takes the else branch.
			if ( cu.targetTown.dominion == -1 )
			{

					_cue.Add(MAPRPGMOTIONS.PlayerMotion, 0);

					_cue.Add(MAPRPGMOTIONS.PlayerMoveStayAction, cu.targetTown.id, cu.targetTown.dominion );

			}
			else
			{
				
				_cue.Add(MAPRPGMOTIONS.PlayerMoveStayActionEnd, cu.targetTown.id, cu.targetTown.dominion );
			}

			_cue.Add(MAPRPGMOTIONS.PlayerMotion, 2);


			// The null check covers only the audio set; walk must still hold at least one clip.
			if ( t.targetHandler.targetAudio != null )
				_cue.Add(MAPRPGMOTIONS.Audio, t.targetHandler.targetAudio.walk[0] );

			// The camera follow is queued after the motion and walk sound, and the voice clip, if
			// any, comes last.
			_cue.Add(MAPRPGMOTIONS.CameraTownPlaerID, cu.targetTown.id  , false );

			if (!string.IsNullOrEmpty(vo))
			{
				_cue.Add(MAPRPGMOTIONS.AssetAudio, vo );
			}

			yield return _cue.CueStartWait();
		}

		/// <summary>
		/// 　PlayerMoveUp
		/// </summary>
		/// <returns></returns>
		public IEnumerator PlayerMoveUp()
		{
			UIMapData cu = MapDataCache.Instance.UIDatas;
			MapTarget2Handler t = (MapTarget2Handler)_TargetDrawer.GetTarget( cu.targetTown.id );



			_cue.Clear();
			_cue.Add(MAPRPGMOTIONS.PlayerMotion, 0);

			// Climbing uses updown[0] and PlayerMoveDown uses updown[1]; otherwise the two
			// sequences match.
			if ( t.targetHandler.targetAudio != null )
				_cue.Add(MAPRPGMOTIONS.Audio, t.targetHandler.targetAudio.updown[0] );


			_cue.Add(MAPRPGMOTIONS.FrontClose, 0.3f, 0f );
			// The floor camera change is queued between a 0.3 FrontClose and a 0.3 FrontOpen,
			// using the destination id and its idfloor.
			_cue.Add(MAPRPGMOTIONS.CameraPlayerFloorIDnoWait, cu.targetTown.id , cu.targetTown.idfloor );
			_cue.Add(MAPRPGMOTIONS.FrontOpen, 0.3f, 0f );

			yield return _cue.CueStartWait();
		}
		/// <summary>
		/// 　PlayerMoveDown
		/// </summary>
		/// <returns>The move down.</returns>
		public IEnumerator PlayerMoveDown()
		{
			UIMapData cu = MapDataCache.Instance.UIDatas;
			MapTarget2Handler t = (MapTarget2Handler)_TargetDrawer.GetTarget( cu.targetTown.id );


			_cue.Clear();
			_cue.Add(MAPRPGMOTIONS.PlayerMotion, 0);

			if ( t.targetHandler.targetAudio != null )
				_cue.Add(MAPRPGMOTIONS.Audio, t.targetHandler.targetAudio.updown[1] );


			_cue.Add(MAPRPGMOTIONS.FrontClose, 0.3f, 0f );
			_cue.Add(MAPRPGMOTIONS.CameraPlayerFloorIDnoWait, cu.targetTown.id , cu.targetTown.idfloor );
			_cue.Add(MAPRPGMOTIONS.FrontOpen, 0.3f, 0f );

			yield return _cue.CueStartWait();

			// After the cue wait, yielding 0 holds the coroutine for one more frame.
			yield return 0;
		}

		public IEnumerator PlayerMoveLocked( string vo = "" )
		{
			UIMapData cu = MapDataCache.Instance.UIDatas;
			MapTarget2Handler t = (MapTarget2Handler)_TargetDrawer.GetTarget( cu.targetTown.id );

			_cue.Clear();

			// Only the switch sound is queued, with no motion or camera entry.
			if ( t.targetHandler.targetAudio != null )
				_cue.Add(MAPRPGMOTIONS.Audio, t.targetHandler.targetAudio.switchs[0] );


			yield return _cue.CueStartWait();
		}

		public IEnumerator PlayerMoveUnLocked()
		{
			UIMapData cu = MapDataCache.Instance.UIDatas;
			MapTarget2Handler t = (MapTarget2Handler)_TargetDrawer.GetTarget( cu.targetTown.id );

			_cue.Clear();

			// Walks to the destination with the camera following, stops with motion 0, plays the
			// switch sound, then starts the stay action with whatever dominion the destination
			// holds.
			_cue.Add(MAPRPGMOTIONS.PlayerMotion, 2);


			if ( t.targetHandler.targetAudio != null )
				_cue.Add(MAPRPGMOTIONS.Audio, t.targetHandler.targetAudio.walk[0] );

			_cue.Add( MAPRPGMOTIONS.CameraTownPlaerID , cu.targetTown.id  , false );

			_cue.Add(MAPRPGMOTIONS.PlayerMotion, 0);

			if ( t.targetHandler.targetAudio != null )
				_cue.Add(MAPRPGMOTIONS.Audio, t.targetHandler.targetAudio.switchs[0] );

			_cue.Add(MAPRPGMOTIONS.PlayerMoveStayAction, cu.targetTown.id, cu.targetTown.dominion );


			yield return _cue.CueStartWait();
		}

		//****** Camp
		public IEnumerator PlayerMoveCamp( bool b , string vo = "" )
		{
			// No Clear or Add happens here, so this waits on whatever entries _cue already holds;
			// PlayerMoveEmblem does the same.
			yield return _cue.CueStartWait();


		}

		public IEnumerator PlayerMoveEmblem( )
		{
			yield return _cue.CueStartWait();
		}

		//********* trap
		public IEnumerator PlayerMoveTrap( string vc = "" )
		{
			UIMapData cu = MapDataCache.Instance.UIDatas;
			MapTarget2Handler t = (MapTarget2Handler)_TargetDrawer.GetTarget( cu.targetTown.id );


			_cue.Clear();


			_cue.Add(MAPRPGMOTIONS.PlayerMotion, 2 );

			if ( t.targetHandler.targetAudio != null )
				_cue.Add(MAPRPGMOTIONS.Audio, t.targetHandler.targetAudio.walk[0] );

			_cue.Add( MAPRPGMOTIONS.CameraTownPlaerID , cu.targetTown.id  , false );


			// Only trailing semicolons are removed before matching. "bomb;" becomes "bomb" and
			// picks the bomb sound with effect 1, and "poison" picks effect 2. Any other text,
			// including an empty one, falls to the generic trap sound with effect 6.
			var pc = cu.targetTown.option.TrimEnd(';');
			switch( pc )
			{
				case  "bomb":

					_cue.Add(MAPRPGMOTIONS.Audio, _BombAudio );
					// The voice, if given, is queued after the trap sound and before the stop
					// motion in every branch.
					if ( !string.IsNullOrEmpty(vc) )
					{
						_cue.Add(MAPRPGMOTIONS.AssetAudio, vc );
					}
					_cue.Add(MAPRPGMOTIONS.PlayerMotion, 0);
					_cue.Add(MAPRPGMOTIONS.PlayEffects, 1 , 1f , cu.targetTown.id);
					break;

				case "poison":
					_cue.Add(MAPRPGMOTIONS.Audio, _PoisonAudio );
					if ( !string.IsNullOrEmpty(vc) )
					{
						_cue.Add(MAPRPGMOTIONS.AssetAudio, vc );
					}
					_cue.Add(MAPRPGMOTIONS.PlayerMotion, 0);
					_cue.Add(MAPRPGMOTIONS.PlayEffects, 2 , 1f , cu.targetTown.id);
					break;

				default:
					_cue.Add(MAPRPGMOTIONS.Audio, _TrapAudio );
					if ( !string.IsNullOrEmpty(vc) )
					{
						_cue.Add(MAPRPGMOTIONS.AssetAudio, vc );
					}
					_cue.Add(MAPRPGMOTIONS.PlayerMotion, 0);
					_cue.Add(MAPRPGMOTIONS.PlayEffects, 6 , 1f , cu.targetTown.id);
					break;
			}
			yield return _cue.CueStartWait();
		}


		public IEnumerator PlayerMoveTrapDown( string vc = "" )
		{
			UIMapData cu = MapDataCache.Instance.UIDatas;
			MapTarget2Handler t = (MapTarget2Handler)_TargetDrawer.GetTarget( cu.targetTown.id );

			// Clears the cue and waits on the empty list, as PlayerMoveKey and PlayerMoveUnLock
			// also do.
			_cue.Clear();

			yield return _cue.CueStartWait();
		}



		//* Switch
		public IEnumerator PlayerMoveSwitch( string vc = null, int n = 0 )
		{
			UIMapData cu = MapDataCache.Instance.UIDatas;
			MapTarget2Handler t = (MapTarget2Handler)_TargetDrawer.GetTarget( cu.targetTown.id );
			_cue.Clear();

			// Motion 2 is followed directly by motion 0 with no camera entry between them, so the
			// camera does not move to the switch.
			_cue.Add(MAPRPGMOTIONS.PlayerMotion, 2);

			Debug.Log((StringExtensions.Yellow(StringExtensions.Params("Call PlayerMove = {0} -> {1}" , cu.targetTown.id , cu.targetTown.admin))));
			_cue.Add(MAPRPGMOTIONS.PlayerMotion, 0);

			if ( t.targetHandler.targetAudio != null )
				_cue.Add(MAPRPGMOTIONS.Audio, t.targetHandler.targetAudio.switchs[0] );


			_cue.Add(MAPRPGMOTIONS.PlayerMoveStayAction, cu.targetTown.id, cu.targetTown.dominion );


			if ( !string.IsNullOrEmpty(vc) )
			{
				_cue.Add(MAPRPGMOTIONS.AssetAudio, vc );
			}
			yield return _cue.CueStartWait();
		}
		public IEnumerator PlayerMoveBox( string vc = null, int n = 0)
		{
			UIMapData cu = MapDataCache.Instance.UIDatas;
			MapTarget2Handler t = (MapTarget2Handler)_TargetDrawer.GetTarget( cu.targetTown.id );
			_cue.Clear();

			_cue.Add(MAPRPGMOTIONS.PlayerMotion, 2);

			Debug.Log((StringExtensions.Yellow(StringExtensions.Params("Call PlayerMove = {0} -> {1}" , cu.targetTown.id , cu.targetTown.admin))));
			// Only a dominion of -1 plays box[n] and the voice and starts the stay action;
			// otherwise only the stay action end is queued, with no sound. n must be a valid index
			// into box.
			if ( cu.targetTown.dominion == -1 )
			{
				_cue.Add(MAPRPGMOTIONS.PlayerMotion, 0);


				if ( t.targetHandler.targetAudio != null )
					_cue.Add(MAPRPGMOTIONS.Audio, t.targetHandler.targetAudio.box[n] );

				if ( !string.IsNullOrEmpty(vc) )
				{
					_cue.Add(MAPRPGMOTIONS.AssetAudio, vc );
				}

				_cue.Add(MAPRPGMOTIONS.PlayerMoveStayAction, cu.targetTown.id, cu.targetTown.dominion );
			}
			else
			{
				_cue.Add(MAPRPGMOTIONS.PlayerMoveStayActionEnd, cu.targetTown.id, cu.targetTown.dominion );
			}


			yield return _cue.CueStartWait();
		}

		public IEnumerator PlayerHealPoint( string vc = null, int n = 0)
		{
			UIMapData cu = MapDataCache.Instance.UIDatas;
			MapTarget2Handler t = (MapTarget2Handler)_TargetDrawer.GetTarget( cu.targetTown.id );
			_cue.Clear();

			_cue.Add(MAPRPGMOTIONS.PlayerMotion, 2);

			Debug.Log((StringExtensions.Yellow(StringExtensions.Params("Call PlayerMove = {0} -> {1}" , cu.targetTown.id , cu.targetTown.admin))));

			if ( t.targetHandler.targetAudio != null )
				_cue.Add(MAPRPGMOTIONS.Audio, t.targetHandler.targetAudio.walk[0] );

			_cue.Add(MAPRPGMOTIONS.CameraTownPlaerID, cu.targetTown.id  , false );

			_cue.Add(MAPRPGMOTIONS.PlayerMotion, 0);

			// Heal
			if ( t.targetHandler.targetAudio != null )
				_cue.Add(MAPRPGMOTIONS.Audio, t.targetHandler.targetAudio.heal[0] );

			// After the walk and stop, the heal sound, effect 3, the voice and then the stay
			// action follow in that order.
			_cue.Add(MAPRPGMOTIONS.PlayEffects, 3 , 1f , cu.targetTown.id);

			if ( !string.IsNullOrEmpty(vc) )
			{
				_cue.Add(MAPRPGMOTIONS.AssetAudio, vc );
			}


			_cue.Add(MAPRPGMOTIONS.PlayerMoveStayAction, cu.targetTown.id, cu.targetTown.dominion );


			yield return _cue.CueStartWait();
		}


		public IEnumerator PlayerMoveResearch( string vc  )
		{
			UIMapData cu = MapDataCache.Instance.UIDatas;
			MapTarget2Handler t = (MapTarget2Handler)_TargetDrawer.GetTarget( cu.targetTown.id );

			_cue.Clear();

			// Only walking motion 2 is queued.
			_cue.Add(MAPRPGMOTIONS.PlayerMotion, 2);

			yield return _cue.CueStartWait();
		}
		public IEnumerator PlayerMoveKey( string vc  )
		{
			UIMapData cu = MapDataCache.Instance.UIDatas;
			MapTarget2Handler t = (MapTarget2Handler)_TargetDrawer.GetTarget( cu.targetTown.id );

			_cue.Clear();

			yield return _cue.CueStartWait();
		}



		public IEnumerator PlayerMoveUnLock( )
		{
			UIMapData cu = MapDataCache.Instance.UIDatas;
			MapTarget2Handler t = (MapTarget2Handler)_TargetDrawer.GetTarget( cu.targetTown.id );

			_cue.Clear();

			yield return _cue.CueStartWait();
		}

		/// <summary>
		/// Players the moves warp.
		/// </summary>
		/// <returns>The moves warp.</returns>
		public IEnumerator PlayerMoveWarp( )
		{
			UIMapData cu = MapDataCache.Instance.UIDatas;
			MapTarget2Handler t = (MapTarget2Handler)_TargetDrawer.GetTarget( cu.targetTown.id );

			_cue.Clear();

			// Uses the same fade and floor change as PlayerMoveDown, including updown[1], but
			// starts with motion 2 instead of motion 0.
			_cue.Add(MAPRPGMOTIONS.PlayerMotion, 2);

			if ( t.targetHandler.targetAudio != null )
				_cue.Add(MAPRPGMOTIONS.Audio, t.targetHandler.targetAudio.updown[1] );

			_cue.Add(MAPRPGMOTIONS.FrontClose, 0.3f, 0f );
			_cue.Add(MAPRPGMOTIONS.CameraPlayerFloorIDnoWait, cu.targetTown.id , cu.targetTown.idfloor );
			_cue.Add(MAPRPGMOTIONS.FrontOpen, 0.3f, 0f );

			yield return _cue.CueStartWait();

		}

		public override IEnumerator PlayerAttack(MapData m)
		{
			_cue.Clear();

			yield return _cue.CueStartWait();
		}
		public IEnumerator PlayerAttackMove()
		{

			_cue.Clear();

			yield return _cue.CueStartWait();
		}
		public IEnumerator PlayerAttack()
		{
				_cue.Clear();
				_cue.Add(MAPRPGMOTIONS.Audio, _BattleAudio );

				_cue.Add(MAPRPGMOTIONS.CameraTownZoomID, 1.0f , 1.0f , false );

				_cue.Add(MAPRPGMOTIONS.FrontClose, 0.8f , 0f );

			// StopBgm is called directly rather than queued, before CueStartWait, so the 0.5 music
			// fade starts without waiting for the battle sound, zoom and 0.8 FrontClose entries.
			CoreSystem.SoundManager.SoundManager5.Instance.StopBgm( 0.5f );

			yield return _cue.CueStartWait();

		}
	}
}
