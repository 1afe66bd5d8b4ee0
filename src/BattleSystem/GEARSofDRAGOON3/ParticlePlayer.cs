/*
 * Resolves which scene objects attack and which receive an effect, then spawns and plays particle
 * effects between them. SetAttack turns an ActionCode's side, relative side, attacker index and
 * target indices into the attacker object and defender list. Each coroutine (Direction, Aura,
 * Laser, Emission, Bomb, Slash, Shot) calls it first, clones the effect once per defender into
 * view.attackFx while inactive, then activates the clones one by one, binding attacker and
 * defender and waiting each clone's attackDelay. Hit and PlayParticle spawn impact effects on a
 * defender into view.damageFx, reusing the attacker and defender left by the last SetAttack or
 * SetHit call, so a hit depends on that earlier call.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem.GEARSofDRAGOON3
{
	/// <summary>
	/// エフェクトの攻撃・防御をセットし発動する
	/// AbstractControllerを眺めた後に見たほうがわかり良いかも
	/// Attack：エフェクト発動側
	/// Defende：ダメージを受ける側
	/// 相対＝被弾者から見た場合の攻撃者
	/// </summary>
	public class ParticlePlayer : MonoBehaviour
	{
		// ■攻撃オブジェクト
		[SerializeField]
		private BattleView view;

		/// <summary>
		/// Read only by Hit, whose isPlayDot flag forces SetHit to run before the impact effect is
		/// spawned.
		/// </summary>
		[SerializeField]
		BattleControl ctrl;

		// 防御者（なんか増減も面倒くさそうだからリストしておいた）
		[SerializeField]
		List<GameObject> defPlayershake = new List<GameObject>();
		List<GameObject> defPlayerUnit = new List<GameObject>();

		[SerializeField]
		UiHandler ui;

		[SerializeField]
		GameObject camera;

		/// <summary>
		/// Stands for the whole player side: it is the attacker for every side 0 action and the
		/// defender for every player-side target, whatever its index.
		/// </summary>
		[SerializeField]
		GameObject playerBeacon;
		/// <summary>
		/// Indexed directly by enemy number; in overall mode target numbers are offset by 5 before
		/// indexing this list.
		/// </summary>
		[SerializeField]
		List<GameObject> enemyObjectList;

		public List<Sprite> attributeIcons;

		public List<Sprite> panelTypeIcons;
		public List<Sprite> plateImages;

		public List<GameObject> specialMoveFx;

		/// <summary>
		/// Shared by every effect method: SetAttack replaces it, SetHit appends to it, and Hit and
		/// PlayParticle index into whatever it holds at the time.
		/// </summary>
		List<GameObject> defender = new List<GameObject>();

		public List<bool> isHit = new List<bool>();

		[SerializeField]
		EnemyStatusGroupControl enemyStatusCtrl;

		[SerializeField]
		List<GameObject> playerDamagePrefabs;
		[SerializeField]
		List<GameObject> enemyDamagePrefabs;

		[SerializeField]
		List<GameObject> panelCanvas;
		/// <summary>
		/// 0 selects the player prefabs and any other value, not just 1, selects the enemy prefabs.
		/// </summary>
		public List<GameObject> GetDamagePrefabList(int s) { 
			return (s == 0) ? playerDamagePrefabs : enemyDamagePrefabs;
		}

		List<string> fxNames;
		List<GameObject> fx;
		private bool isFxPlaying = false;

		/// <summary>
		/// Set by SetAttack or SetHit and read later by Hit and PlayParticle, so it keeps the last
		/// attack's value until one of those runs again.
		/// </summary>
		private GameObject attacker;

		public int isPlayParticle;

		private void Start()
		{
		}
		private void Update()
		{
		}

		/// <summary>
		/// Only empties defender; attacker keeps its previous value.
		/// </summary>
		public void SetSimpleAttack()
        {
			defender = new List<GameObject>();
		}

		/// <summary>
		/// Every enemy object becomes a defender, in list order, with no player-side entry.
		/// </summary>
		public void SpriteSetAttack()
        {
			defender = new List<GameObject>();

			for (int i = 0; i < enemyObjectList.Count; i++)
			{
				defender.Add(enemyObjectList[i]);
			}
		}

		/// <summary>
		/// 攻撃の設定
		/// 相対、とは被弾側を起点に考えた場合の攻撃者の位置
		/// 被弾側→敵軍なら味方のエフェクトが敵に書ける、という意味
		/// </summary>
		/// <param name="side">攻撃者</param>
		/// <param name="rel">攻撃者からみた防御者</param>
		/// <param name="att">攻撃者</param>
		/// <param name="def">被弾者</param>
		public void SetAttack(int side, int rel, int att, List<int> def, bool overall = false)
		{
			// FX発動情報、特に防御ユニットが分かる情報を得よう
			CDebug.Logx(CDEnum.BTL, "■■■ 攻撃設定[Side:" + (side == 0 ? "自軍" : "敵軍") + "." + att.ToString() + "番][相対" + (rel == 0 ? "自軍" : "敵軍") + "." + string.Join("/", def.ConvertAll<string>(a => a.ToString()).ToArray()) + "番] ■■■");
			// For side 0 the att index is ignored because the player side is represented by the
			// single playerBeacon.
			attacker = side == 0 ? playerBeacon : enemyObjectList[att];
			defender = new List<GameObject>();
			

			// One defender is added per entry in def, duplicates included, so two identical
			// indices produce two effects on the same object.
			for (int i = 0; i < def.Count; i++)
			{
				//効果範囲が全体の場合はこちら
				if (overall)
				{
					// In overall mode the index itself picks the side: 0–4 all map to
					// playerBeacon, 5 and above are enemies shifted by 5, e.g. def 7 gives
					// enemyObjectList[2].
					if (def[i] > 4)
					{
						//相手のセット
						CDebug.Logx(CDEnum.BTL, string.Format("両陣営仕様　敵軍[{0} - 5]", def[i]));
						defender.Add(enemyObjectList[def[i] - 5]);
					}
					else
					{
						CDebug.Logx(CDEnum.BTL, "両陣営仕様　自軍(playerBeacon)");
						defender.Add(playerBeacon);
					}
				}
				else
				{
					// Outside overall mode rel alone picks the side for every target, and with rel
					// 0 the def value is not used at all.
					if (rel == 0)
					{
						CDebug.Logx(CDEnum.BTL, "通常仕様　自軍(playerBeacon)");
						defender.Add(playerBeacon);
					}
					else
					{
						CDebug.Logx(CDEnum.BTL, string.Format("通常仕様　敵軍[{0}]", def[i]));
						defender.Add(enemyObjectList[def[i]]);
					}
				}
			}
			CDebug.Logx(CDEnum.BTL, "　攻撃オブジェクト：" + attacker.name);
			CDebug.Logx(CDEnum.BTL, "　防御オブジェクト：" + string.Join("/", defender.ConvertAll<string>(a => a.ToString()).ToArray()));
		}

		/// <summary>
		/// Appends to defender rather than replacing it, so calling it on a non-empty list makes
		/// the list longer.
		/// </summary>
		private void SetHit(int side, int rel, int att, int def)
		{
			// FX発動情報、特に防御ユニットが分かる情報を得よう
			CDebug.Logx(CDEnum.BTL, "■■■ ヒット設定[Side:" + (side == 0 ? "自軍" : "敵軍") + "." + def.ToString() + "番][相対" + (rel == 0 ? "自軍" : "敵軍") + "." + att.ToString() + "番] ■■■");

			// Here the attacker is chosen by rel and the defender by side, the reverse of
			// SetAttack's use of side for the attacker.
			attacker = rel == 0 ? playerBeacon : enemyObjectList[att];

			if (side == 0)
			{
				defender.Add(playerBeacon);
			}
			else
			{
				defender.Add(enemyObjectList[def]);
			}
		}

		public IEnumerator Direction(ActionCode ac, GameObject fx)
		{
			CDebug.Logx(CDEnum.BTL, "軌道：" + fx.name + " A:" + ac.local.ToString() + " D:" + string.Join("/", ac.target.ConvertAll<string>(a => a.ToString()).ToArray()));

			SetAttack(ac.side, ac.relative, ac.local, ac.target, ac.overall);

			for (int i = 0; i < defender.Count; i++)
			{
				Vector3 pos;
				Vector3 offset;

				// Wall orbit shifts the start point along the attacker's forward axis, negated for
				// the enemy side to mirror it, plus a sideways shift; e.g. wallDistance 2,
				// wallOffset 0.5, side 1 gives forward*-2 + right*0.5.
				if (fx.GetComponent<ParticleSetter>().orbit == ParticleSetter.Orbit.wall)
				{
					ParticleSetter ps;
					ps = fx.GetComponent<ParticleSetter>();

					float wallDistance;
					if (ac.side == 0)
					{
						wallDistance = ps.wallDistance;
					}
					else
					{
						wallDistance = - ps.wallDistance;
					}
						
					offset = attacker.transform.forward * wallDistance + attacker.transform.right * ps.wallOffset;

					// Both branches start from guide beacon 1 of the attacker.
					pos = attacker.GetComponent<UnitMotionControl>().guideBeacons[1].transform.position + offset;
				}
				else
				{
					pos = attacker.GetComponent<UnitMotionControl>().guideBeacons[1].transform.position;
				}

				// Parented to the attacker, so the clone follows the attacker's transform.
				GameObject newObject = Instantiate(fx, pos, fx.transform.rotation, attacker.transform);
				// Sorting order is set only when the player side attacks, keyed by the defender's
				// unit number.
				if (ac.side == 0) EffectData.SetSortingOrder(defender[i].GetComponent<UnitMotionControl>().no, newObject);

				// Clones stay inactive until the play loop so they can be started one at a time
				// with a delay between them.
				newObject.SetActive(false);
				view.attackFx.Add(newObject);
				CDebug.Logx(CDEnum.BTL, "[" + ac.target[i].ToString() + "]FXオブジェクト追加(A)：　attackFx数=" + view.attackFx.Count);
			}


			// This loop walks every entry in view.attackFx and pairs entry i with defender[i], so
			// the two lists must line up index for index.
			for (int i = 0; i < view.attackFx.Count; i++)
			{
				view.attackFx[i].SetActive(true);
				ParticleSetter ps = view.attackFx[i].GetComponent<ParticleSetter>();

				//ターゲット（ビーコン）を入れる
				ps.SetObjectPosison(attacker, defender[i]);
				ps.PlayDirection(this);
				
				// For a direct orbit the coroutine ends right after the first clone starts, so any
				// further clones in view.attackFx are left inactive.
				if (ps.orbit == ParticleSetter.Orbit.direct) { yield break; }

				yield return new WaitForSecondsRealtime(ps.attackDelay);
			}
		}

		public IEnumerator Aura(ActionCode ac, GameObject fx)
		{
			CDebug.Logx(CDEnum.BTL, "オーラ：" + fx.name + " A:" + ac.local.ToString() + " D:" + string.Join("/", ac.target.ConvertAll<string>(a => a.ToString()).ToArray()));

			SetAttack(ac.side, ac.relative, ac.local, ac.target, ac.overall);


			// Counts by ac.target, which matches defender.Count because SetAttack adds exactly one
			// defender per target.
			for (int i = 0; i < ac.target.Count; i++)
			{
				Vector3 pos;
				// Unlike the other kinds, an aura is placed at the defender's beacon chosen by
				// auraPos, not at the attacker.
				pos = defender[i].GetComponent<UnitMotionControl>().guideBeacons[(int)fx.GetComponent<ParticleSetter>().auraPos].transform.position;

				GameObject newObject = Instantiate(fx, pos, fx.transform.rotation, attacker.transform);
				newObject.SetActive(false);

				ParticleSetter ps = newObject.GetComponent<ParticleSetter>();
				if (ac.side == 0)
				{
					// The effect's sortOrder flag picks SetSortingOrder or SetSortingOrderMinus
					// for the defender's unit number.
					if (ps.sortOrder)
					{
						EffectData.SetSortingOrder(defender[i].GetComponent<UnitMotionControl>().no, newObject);
					}
					else
					{
						EffectData.SetSortingOrderMinus(defender[i].GetComponent<UnitMotionControl>().no, newObject);
					}
				}
				view.attackFx.Add(newObject);
				CDebug.Logx(CDEnum.BTL, "ターゲット数(ac)：" + ac.target.Count);
				CDebug.Logx(CDEnum.BTL, "[" + ac.target[i].ToString() + "]FXオブジェクト追加(A)：　attackFx数=" + view.attackFx.Count);
			}


			for (int i = 0; i < view.attackFx.Count; i++)
			{
				view.attackFx[i].SetActive(true);
				ParticleSetter ps = view.attackFx[i].GetComponent<ParticleSetter>();
				CDebug.Logx(CDEnum.BTL, "FX再生[Def-No." + i.ToString() + "]：" + view.attackFx[i].name);

				//ターゲット（ビーコン）を入れる
				ps.SetObjectPosison(attacker, defender[i]);
				ps.PlayAura(this);

				yield return new WaitForSecondsRealtime(ps.attackDelay);
			}
		}

		public IEnumerator Laser(ActionCode ac, GameObject fx)
		{
			CDebug.Logx(CDEnum.BTL, "レーザー：" + fx.name + " A:" + ac.local.ToString() + " D:" + string.Join("/", ac.target.ConvertAll<string>(a => a.ToString()).ToArray()));

			SetAttack(ac.side, ac.relative, ac.local, ac.target, ac.overall);

			for (int i = 0; i < defender.Count; i++)
			{
				Vector3 pos;
				pos = attacker.GetComponent<UnitMotionControl>().guideBeacons[(int)fx.GetComponent<ParticleSetter>().shotPos].transform.position;

				GameObject newObject = Instantiate(fx, pos, fx.transform.rotation, attacker.transform);
				// Every clone takes its sorting order from the first defender, not from the
				// defender it will be paired with.
				if (ac.side == 0) EffectData.SetSortingOrder(defender[0].GetComponent<UnitMotionControl>().no, newObject);

				newObject.SetActive(false);
				view.attackFx.Add(newObject);
				CDebug.Logx(CDEnum.BTL, "[" + ac.target[i].ToString() + "]FXオブジェクト追加(A)：　attackFx数=" + view.attackFx.Count);
			}


			for (int i = 0; i < view.attackFx.Count; i++)
			{
				CDebug.Logx(CDEnum.BTL, "FX再生[Def-No." + i.ToString() + "]：" + view.attackFx[i].name);
				view.attackFx[i].SetActive(true);
				ParticleSetter ps = view.attackFx[i].GetComponent<ParticleSetter>();
				// Tells the effect whether the player side is attacking before it is bound and
				// played.
				ps.attSide = ac.side == 0;

				//ターゲット（ビーコン）を入れる
				ps.SetObjectPosison(attacker, defender[i]);
				// The total defender count is passed so the laser knows how many targets share the
				// action.
				ps.PlayLaser(defender.Count, this);

				yield return new WaitForSecondsRealtime(ps.attackDelay);
			}
		}

		public IEnumerator Emission(ActionCode ac, GameObject fx)
		{
			CDebug.Logx(CDEnum.BTL, "放射：" + fx.name + " A:" + ac.local.ToString() + " D:" + string.Join("/", ac.target.ConvertAll<string>(a => a.ToString()).ToArray()));

			SetAttack(ac.side, ac.relative, ac.local, ac.target, ac.overall);

			for (int i = 0; i < defender.Count; i++)
			{
				Vector3 pos;
				pos = attacker.GetComponent<UnitMotionControl>().guideBeacons[(int)fx.GetComponent<ParticleSetter>().shotPos].transform.position;

				GameObject newObject = Instantiate(fx, pos, fx.transform.rotation, attacker.transform);
				if (ac.side == 0) EffectData.SetSortingOrder(defender[0].GetComponent<UnitMotionControl>().no, newObject);
				newObject.SetActive(false);
				view.attackFx.Add(newObject);
				CDebug.Logx(CDEnum.BTL, "[" + ac.target[i].ToString() + "]FXオブジェクト追加(A)：　attackFx数=" + view.attackFx.Count);
			}


			for (int i = 0; i < view.attackFx.Count; i++)
			{
				CDebug.Logx(CDEnum.BTL, "FX再生[Def-No." + i.ToString() + "]：" + view.attackFx[i].name);
				view.attackFx[i].SetActive(true);
				ParticleSetter ps = view.attackFx[i].GetComponent<ParticleSetter>();
				ps.attSide = ac.side == 0;

				//ターゲット（ビーコン）を入れる
				ps.SetObjectPosison(attacker, defender[i]);
				// Emission gets both the defender count and the player-side flag as arguments, in
				// addition to attSide.
				ps.PlayEmission(defender.Count, ac.side == 0, this);

				yield return new WaitForSecondsRealtime(ps.attackDelay);
			}
		}

		public IEnumerator Bomb(ActionCode ac, GameObject fx)
		{
			CDebug.Logx(CDEnum.BTL, "爆撃：" + fx.name + " A:" + ac.local.ToString() + " D:" + string.Join("/", ac.target.ConvertAll<string>(a => a.ToString()).ToArray()));

			SetAttack(ac.side, ac.relative, ac.local, ac.target, ac.overall);

			for (int i = 0; i < defender.Count; i++)
			{
				Vector3 pos;
				// Bombs start from the attacker's beacon chosen by meteorPos.
				pos = attacker.GetComponent<UnitMotionControl>().guideBeacons[(int)fx.GetComponent<ParticleSetter>().meteorPos].transform.position;
				GameObject newObject = Instantiate(fx, pos, fx.transform.rotation, attacker.transform);
				if (ac.side == 0) EffectData.SetSortingOrder(defender[0].GetComponent<UnitMotionControl>().no, newObject);
				newObject.SetActive(false);
				view.attackFx.Add(newObject);
				CDebug.Logx(CDEnum.BTL, "[" + ac.target[i].ToString() + "]FXオブジェクト追加(A)：　attackFx数=" + view.attackFx.Count);
			}

			for (int i = 0; i < view.attackFx.Count; i++)
			{
				CDebug.Logx(CDEnum.BTL, "FX再生[Def-No." + i.ToString() + "]：" + view.attackFx[i].name);
				view.attackFx[i].SetActive(true);
				ParticleSetter ps = view.attackFx[i].GetComponent<ParticleSetter>();
				ps.attSide = ac.side == 0;

				//ターゲット（ビーコン）を入れる
				ps.SetObjectPosison(attacker, defender[i]);
				// The camera object is handed to the bomb effect.
				ps.PlayBomb(camera, this);

				yield return new WaitForSecondsRealtime(ps.attackDelay);
			}
		}

		public IEnumerator Slash(ActionCode ac, GameObject fx)
		{
			CDebug.Logx(CDEnum.BTL, "スラッシュ：" + fx.name + " A:" + ac.local.ToString() + " D:" + string.Join("/", ac.target.ConvertAll<string>(a => a.ToString()).ToArray()));

			SetAttack(ac.side, ac.relative, ac.local, ac.target, ac.overall);

			for (int i = 0; i < defender.Count; i++)
			{
				Vector3 pos;
				// Slash uses the generic beacon field of ParticleSetter for its start point.
				pos = attacker.GetComponent<UnitMotionControl>().guideBeacons[(int)fx.GetComponent<ParticleSetter>().beacon].transform.position;

				GameObject newObject = Instantiate(fx, pos, fx.transform.rotation, attacker.transform);
				if (ac.side == 0) EffectData.SetSortingOrder(defender[0].GetComponent<UnitMotionControl>().no, newObject);

				newObject.SetActive(false);
				view.attackFx.Add(newObject);
				CDebug.Logx(CDEnum.BTL, "[" + ac.target[i].ToString() + "]FXオブジェクト追加(A)：　attackFx数=" + view.attackFx.Count);
			}

			CDebug.Logx(CDEnum.BTL, string.Format("FX数：{0}", view.attackFx.Count));
			for (int i = 0; i < view.attackFx.Count; i++)
			{
				CDebug.Logx(CDEnum.BTL, string.Format("FX再生[D:{0}][Def-No.", defender.Count) + i.ToString() + "]：" + view.attackFx[i].name);
				view.attackFx[i].SetActive(true);
				ParticleSetter ps = view.attackFx[i].GetComponent<ParticleSetter>();
				ps.attSide = ac.side == 0;

				//ターゲット（ビーコン）を入れる
				CDebug.Logx(CDEnum.BTL, string.Format("<b>1.防御者数：{0}</b>", defender.Count));
				ps.SetObjectPosison(attacker, defender[i]);
				ps.PlaySlash(this);

				yield return new WaitForSecondsRealtime(ps.attackDelay);
				CDebug.Logx(CDEnum.BTL, string.Format("<b>2.防御者数：{0}</b>", defender.Count));
			}
		}

		public IEnumerator Shot(ActionCode ac, GameObject fx)
		{
			CDebug.Logx(CDEnum.BTL, "弾道：" + fx.name + " A:" + ac.local.ToString() + " D:" + string.Join("/", ac.target.ConvertAll<string>(a => a.ToString()).ToArray()));

			SetAttack(ac.side, ac.relative, ac.local, ac.target, ac.overall);


			for (int i = 0; i < defender.Count; i++)
			{
				Vector3 pos;
				pos = attacker.GetComponent<UnitMotionControl>().guideBeacons[(int)fx.GetComponent<ParticleSetter>().shotPos].transform.position;

				GameObject newObject = Instantiate(fx, pos, fx.transform.rotation, attacker.transform);
				newObject.SetActive(false);
				// Player-side attacks sort by the target's unit number; enemy attacks sort by the
				// attacker's unit number instead.
				if (ac.side == 0)
				{
					EffectData.SetSortingOrder(defender[i].GetComponent<UnitMotionControl>().no, newObject);
				}
				else
				{
					//バトラー相手の場合は攻撃者の番号で決めるようにする
					EffectData.SetSortingOrder(attacker.GetComponent<UnitMotionControl>().no, newObject);
				}
				view.attackFx.Add(newObject);
				CDebug.Logx(CDEnum.BTL, "[" + ac.target[i].ToString() + "]FXオブジェクト追加(A)：　attackFx数=" + view.attackFx.Count);
			}

			CDebug.Logx(CDEnum.BTL, "view.attackFx:" + view.attackFx.Count + " defender:" + defender.Count);
			for (int i = 0; i < view.attackFx.Count; i++)
			{
				view.attackFx[i].SetActive(true);
				ParticleSetter ps = view.attackFx[i].GetComponent<ParticleSetter>();
				CDebug.Logx(CDEnum.BTL, "FX再生[Def-No." + i.ToString() + "]：" + view.attackFx[i].name);

				//ターゲット（ビーコン）を入れる
				ps.SetObjectPosison(attacker, defender[i]);
				ps.PlayShot(this);

				yield return new WaitForSecondsRealtime(ps.attackDelay);
			}
		}

		/// <summary>
		/// n is an index into the current defender list, so a set call must have filled it with at
		/// least n+1 entries.
		/// </summary>
		public void PlayParticle(GameObject fx, int n, int side)
		{

			CDebug.Logx(CDEnum.BTL, "防御者リスト：" + string.Join("/", defender.ConvertAll<string>(a=>a.name).ToArray()));
			CDebug.Logx(CDEnum.BTL, "番号：" + n.ToString());
			CDebug.Logx(CDEnum.BTL, "fx: " + fx.name);

			CDebug.Logx(CDEnum.BTL, string.Format("fx.GetComponent<ParticleSetter>(): {0}", fx.GetComponent<ParticleSetter>().beacon));
			Vector3 pos = defender[n].GetComponent<UnitMotionControl>().guideBeacons[(int)fx.GetComponent<ParticleSetter>().beacon].transform.position;
			// The impact effect is placed at the defender's beacon and parented to the defender,
			// not the attacker.
			GameObject newObject = Instantiate(fx, pos, fx.transform.rotation, defender[n].transform);

			ParticleSetter ps = newObject.GetComponent<ParticleSetter>();

			view.damageFx.Add(newObject);
			CDebug.Logx(CDEnum.BTL, "FXオブジェクト追加(D)：" + view.damageFx.Count.ToString());

			CDebug.Logx(CDEnum.BTL, "defender(" + defender.Count.ToString() + ")：" + string.Join("/", defender.ConvertAll<string>(a => a.name).ToArray()));
			UnitMotionControl umCtrl = defender[n].GetComponent<UnitMotionControl>();
			CDebug.Logx(CDEnum.BTL, "モーションコントローラ番号：" + umCtrl.no.ToString());
			// Sorting order is set only when side is 1.
			if (side == 1)
			{
				EffectData.SetSortingOrder(umCtrl.no, newObject);
			}



			// When side is not 1, the player-side shake object for the same index and the camera
			// are also bound to the effect.
			if (side == 1)
			{
				ps.SetObjectPosison(attacker, defender[n]);
			}
			else
			{
				ps.SetObjectPosison(attacker, defender[n], defPlayershake[n]);
				ps.SetCamera(camera);
			}

			// Played with false, whereas Hit passes a flag derived from ac.main.
			ps.PlayHits(this, false);
		}

		/// <summary>
		/// Does all its work before its first yield, so the coroutine finishes in a single step.
		/// </summary>
		public IEnumerator Hit(ActionCode ac, GameObject fx)
		{
			CDebug.Logx(CDEnum.BTL, "ヒット再生[D.count:" + defender.Count.ToString() + "]：" + fx.name + " local:" + ac.local.ToString() + " side:" + ac.side.ToString() + " hit:" + ac.hit.ToString());

			//ディレイ再生ではdefenderが空っぽになってしまう
			if (ctrl.isPlayDot)
			{
				CDebug.Logx(CDEnum.BTL, "継続用ヒット設定開始");
				// For delayed or continuous playback SetHit runs unconditionally, appending to any
				// defenders already present.
				SetHit(ac.side, ac.relative, ac.target[0], ac.local);

			}
			// Otherwise defenders are rebuilt only when the list is empty; note the target comes
			// in as SetHit's att and ac.local as its def.
			if (defender.Count == 0) 
				SetHit(ac.side, ac.relative, ac.target[0], ac.local);

			// A single defender with a positive hit number collapses to index 0; otherwise ac.hit
			// is used directly. E.g. 1 defender, hit 3 gives 0; 3 defenders, hit 2 gives 2.
			int myd = (defender.Count == 1 && ac.hit > 0) ? 0 : ac.hit;

			//NullReferenceExceptionの場合は範囲指定の補正を確認すること
			CDebug.Logx(CDEnum.BTL, "defender=" + string.Join("/", defender.ConvertAll<string>(a => a.name).ToArray()));
			CDebug.Logx(CDEnum.BTL, "ac.hit=" + ac.hit.ToString() + "(" +myd.ToString() + ") / .beacon番号："+ ((int)fx.GetComponent<ParticleSetter>().beacon).ToString());
			Vector3 pos = defender[myd].GetComponent<UnitMotionControl>().guideBeacons[(int)fx.GetComponent<ParticleSetter>().beacon].transform.position;
			GameObject newObject = Instantiate(fx, pos, fx.transform.rotation, defender[myd].transform);

			ParticleSetter ps = newObject.GetComponent<ParticleSetter>();

			view.damageFx.Add(newObject);
			CDebug.Logx(CDEnum.BTL, "FXオブジェクト追加(D)：" + view.damageFx.Count.ToString());

			UnitMotionControl umCtrl = defender[myd].GetComponent<UnitMotionControl>();
			CDebug.Logx(CDEnum.BTL, "モーションコントローラ番号：" + umCtrl.no.ToString());
			if (ac.side == 1)
			{
				EffectData.SetSortingOrder(umCtrl.no, newObject);
			}

			if (ac.side == 1)
			{
				ps.SetObjectPosison(attacker, defender[myd]);
			}
			else
			{
				// The shake object is picked by ac.local, not by the defender index myd.
				ps.SetObjectPosison(attacker, defender[myd], defPlayershake[ac.local]);
				ps.SetCamera(camera);
			}

			// The flag passed to PlayHits is true unless ac.main is empty.
			bool index = true;

			if (ac.main.Count == 0)
			{
				index = false;
			}

			ps.PlayHits(this, index);

			yield break;
		}


	}

	
}
