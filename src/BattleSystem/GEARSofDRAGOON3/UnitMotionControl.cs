/*
 * Drives the on-screen side of one battle unit: its sprite and shadow, the idle and status
 * animations, the death, escape and revival sequences, the message line, the skill panels and the
 * floating damage numbers. StandbyInit has to run before Spawn, because Spawn reads spriteCode for
 * its delay. dd has to be filled by StandbyInit or ActionInit before CreateAilment, SetAilment or
 * Recovery read it. Status codes found in the unit's first skill set are mapped through two tables
 * to a material in calc.ailmentMaterials and an effect prefab in calc.ailmentEffects, and the
 * spawned effect objects stay in the ailment list until ClearAilment destroys them. The long
 * sequences are coroutines that chain DOTween tweens and waits scaled by view.xWait, and ClickSkip
 * lets a key press complete the running tweens and set isSkip.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Object = UnityEngine.Object;

using DG.Tweening;
using CoreSystem;

namespace BattleSystem.GEARSofDRAGOON3
{
    /// <summary>
    /// no and enemy together select the division in calc's enemy or player party that this
    /// component shows; no is also passed to every panel, damage view and sorting call as the
    /// unit's slot.
    /// </summary>
    public class UnitMotionControl : MonoBehaviour
    {
        /// <summary>
        /// Message line that AttackComment and the escape, MP and reinforcement messages write
        /// their coloured text into through Init.
        /// </summary>
        [SerializeField]
        private InformationScroll info;
        /// <summary>
        /// Slot index into calc.BTL_Enemy.division or calc.BTL_Player.division; it must be valid
        /// for the chosen party or the division lookups throw.
        /// </summary>
        public int no;
        public bool enemy;
        public BattleView view;
        public BattleCalc calc;
        public SpriteRenderer sprite;
        public SpriteRenderer shadow; //影
        public List<GameObject> skillPanelPrefab;
        public List<Transform> guideBeacons;
        /// <summary>
        /// World position the enemy sprite returns to at the end of Escape, Dead and Resuscitation;
        /// ActionInit overwrites it for enemies with the sprite's position at that moment.
        /// </summary>
        public Vector3 defaultStandbyPosition;
        public GameObject panelParent;
        public GameObject damageParent;
        /// <summary>
        /// Set by StandbyInit; Spawn reads its spawn value to stagger the pop-in.
        /// </summary>
        SpriteCode spriteCode;
        /// <summary>
        /// Action last given to ActionInit or built by GeneralPanel; ViewPanels reads its type and
        /// side, not those of the ActionCode passed to the message methods.
        /// </summary>
        ActionCode actionCode;

        /// <summary>
        /// Division data for this slot, refreshed from calc on each StandbyInit and ActionInit.
        /// </summary>
        DataSet.DivisionData dd;
        public DataSet.DivisionData DD { get { return dd; } }

        /// <summary>
        /// Live status effect instances cloned by SetAilment under guideBeacons[0]; Start replaces
        /// the serialized list with an empty one, so only runtime clones end up here.
        /// </summary>
        [SerializeField]
        List<GameObject> ailment; //追加演出
        [SerializeField]
        List<GameObject> effect; //追加演出
        /// <summary>
        /// Only ever shrunk through DelPlateList in this class.
        /// </summary>
        List<GameObject> panel = new List<GameObject>();
        /// <summary>
        /// Cleared together with totalObj by InitTotal.
        /// </summary>
        bool viewTotal = false;
        GameObject totalObj;
        DamageView totalView;

        public GameObject viewDamageNumbers;
        public GameObject viewTotalObject;
        public GameObject viewHitNumberObject;

        /// <summary>
        /// Hides the total and hit-count panels as early as possible so they exist in the scene but
        /// stay invisible until shown elsewhere; either may be left unassigned.
        /// </summary>
        void Awake()
        {
            // こちらのパネルは非表示の状態でメモリに配置しておく
            if (!viewTotalObject.IsNull())
            {
                viewTotalObject.SetActive(false);
            }
            // こちらのパネルは非表示の状態でメモリに配置しておく
            if (!viewHitNumberObject.IsNull())
            {
                viewHitNumberObject.SetActive(false);
            }
        }

        /// <summary>
        /// Starts both lists empty, discarding anything assigned in the inspector.
        /// </summary>
        void Start()
        {
            ailment = new List<GameObject>();
            effectList = new List<GameObject>();
        }


        public void SetMaterial(Material mat)
        {
            sprite.material = mat;
        }

        /// <summary>
        /// Target scale of the idle breathing loop in Normal: x shrinks toward 0.95 while y grows
        /// toward 1.05, and both swing back and forth forever.
        /// </summary>
        [SerializeField]
        Vector2 _max = new Vector2(0.95f, 1.05f);
        /// <summary>
        /// Lower and upper bound of the random duration for one half of the idle loop; Normal picks
        /// one value per start, so units breathe out of step.
        /// </summary>
        [SerializeField]
        float _timemin = 2.5f;
        [SerializeField]
        float _timemax = 3.5f;

        [HideInInspector]
        public int isMode = 0; // 動作 0: 操作選択中 1: 行動開始 2: 行動中 3: 行動完了
        List<Vector3> defaultPositions = new List<Vector3>()
        {
            new Vector3(0, 0, 0),
            new Vector3(-4, 0, 0),
            new Vector3(4, 0, 0),
            new Vector3(-3, 0, 3),
            new Vector3(3, 0, 3),
        };
        /// <summary>
        /// Local positions for the hit beacon guideBeacons[5], chosen by SpriteCode.hits in
        /// StandbyInit; hits must be 0, 1 or 2. For example hits 1 puts the beacon at height 1.25,
        /// hits 2 at 3.75.
        /// </summary>
        List<Vector3> hitPos = new List<Vector3>()
        {
            new Vector3(0, 2.5f, 0),
            new Vector3(0, 1.25f, 0),
            new Vector3(0, 3.75f, 0),
        };
        /// <summary>
        /// Animation state name; Normal only starts a new idle loop when this is not already
        /// "Normal", which stops loops from stacking.
        /// </summary>
        [SerializeField]
        string state;
        [SerializeField]
        List<GameObject> effectList; //作用効果

        /// <summary>
        /// Fills order with five sorting values, the last two set further back than the first
        /// three.
        /// </summary>
        void SetPositon()
        {
            order = new List<int>() { -10, -10, -10, -25, -25 };
        }
        List<int> order;
        public bool isClick = false; //クリック
        [HideInInspector]
        public bool recoveryEvent = false; //蘇生イベント管理
        /// <summary>
        /// Set to false by ActionInit once the unit has its action and division data.
        /// </summary>
        [HideInInspector]
        public bool waiting = true; //ユニット演出待機状態
        /// <summary>
        /// Counts every panel ViewPanels has created; it is only ever increased here.
        /// </summary>
        [HideInInspector]
        public int paneler = 0; //スキル情報の列
        [HideInInspector]
        public bool isMotion = false; //モーション中

        /// <summary>
        /// Handle of the running ClickSkip coroutine; each sequence stops the old one before
        /// starting a new one, so one unit never has two skip listeners.
        /// </summary>
        Coroutine clickskip = null;
        /// <summary>
        /// Set by ClickSkip on a key press and reset at the start of each sequence; the waits in
        /// those sequences are handed a check on it.
        /// </summary>
        bool isSkip = false;
        /// <summary>
        /// Guards Dead and Escape: once true, both return at once, so the disappearance plays only
        /// one time until Resuscitation clears it.
        /// </summary>
        bool death = false;
        bool escape = false;

        /// <summary>
        /// Forgets any total display so the next one starts fresh.
        /// </summary>
        public void InitTotal()
        {
            viewTotal = false; 
            totalObj = null;
        }
        /// <summary>
        /// Binds the unit to an action: stores the code, reloads its division from the matching
        /// party, and for enemies takes the sprite's current world position as the spot to return
        /// to after Escape, Dead or Resuscitation.
        /// </summary>
        public void ActionInit(ActionCode ac)
        {
            actionCode = ac;
            CDebug.Logx(CDEnum.BTL, "[" + this.gameObject.name + "][no=" + no.ToString() + "] enemy=" + enemy.ToString());
            if (enemy)
            {
                defaultStandbyPosition = sprite.transform.position;
                dd = calc.BTL_Enemy.division[no];
            }
            else
            {
                dd = calc.BTL_Player.division[no];
            }
            CDebug.Logx(CDEnum.BTL, "[" + enemy.ToString() + "]戦闘ユニット初期化[" + no.ToString() + "番] Pos=" + transform.position.ToString());
            CDebug.Logx(CDEnum.BTL, "　└─＞ Beacon.Main.pos=" + guideBeacons[0].position.ToString());

            // Marks the unit as no longer waiting for its action.
            waiting = false;
        }

        /// <summary>
        /// Prepares the unit before it appears: loads its division, copies the party's death flag,
        /// hides sprite and shadow, assigns both images and places the hit beacon. Call it before
        /// Spawn, because Spawn reads the stored SpriteCode.
        /// </summary>
        public void StandbyInit(SpriteCode sc, Sprite sp, Sprite sh)
        {
            state = "Spawn";
            spriteCode = sc;
            if (enemy)
            {
                dd = calc.BTL_Enemy.division[no];
            }
            else
            {
                dd = calc.BTL_Player.division[no];
            }
            // Units already dead at setup start with death set, so a later Dead or Escape does
            // nothing.
            if (dd.DEATH)
            {
                death = true;
            }
            sprite.enabled = false;
            shadow.enabled = false;
            sprite.transform.SetScaling(0, 8, 1);
            sprite.sprite = sp;
            shadow.sprite = sh;
            // hitPos is indexed directly, so hits outside 0 to 2 throws here.
            guideBeacons[5].localPosition = hitPos[sc.hits];
            CDebug.Logx(CDEnum.BTL, "待機ユニット初期化[" + sc.num.ToString() + "番]　名称：" + sc.image + " death" + death.ToString());
        }
        /// <summary>
        /// Makes the unit visible and pops the sprite to full size with a bounce, then starts the
        /// idle loop and status visuals through Normal.
        /// </summary>
        public void Spawn()
        {
            sprite.enabled = true;
            shadow.enabled = true;
            // The delay grows with spriteCode.spawn so units appear one after another; spawn 2
            // waits 0.5 seconds, then the bounce lasts 0.5 seconds.
            sprite.transform.DOScale(new Vector3(1, 1, 1), 0.5f).SetDelay(0.25f * spriteCode.spawn).SetEase(Ease.OutBounce).OnComplete(() =>
            {
                Normal();
            });
        }

        /// <summary>
        /// Waits on WaitForSecondsSkipFunc with a check on view.isAction, then kills every tween on
        /// the sprite and resets its scale, leaving the state at "Stop".
        /// </summary>
        IEnumerator TweenStop()
        {
            yield return new WaitForSecondsSkipFunc(-1, () => view.isAction > 0);
            sprite.transform.DOKill();
            sprite.transform.localScale = Vector3.one;
            state = "Stop";
        }

        /// <summary>
        /// Rebuilds status visuals for enemies only, from the status codes found in the first
        /// unit's skill set. Every table entry is checked, so when several match, the last one
        /// visited decides the material while every match gets an effect.
        /// </summary>
        public void CreateAilment()
        {
            if (!enemy)
            {
                return;
            }
            CDebug.Logx(CDEnum.BTL, "[" + gameObject.name + " / " + dd.unique + "]異常効果作成(エフェクト＆マテリアル : " + sprite.material.name + ") ");
            var buffs = new List<string>();
            var defMaterial = calc.spriteMaterials[0];
            // Walks enumAilmentPrefab; any status code missing from that table is never shown.
            foreach (var pair in enumAilmentPrefab)
            {
                if (dd.units[0].skills.skills.CheckSkillId(pair.Key))
                {
                    CDebug.Logx(CDEnum.BTL, String.Format(" 異常データ　[ID:{0}, 値:{1}]", pair.Key, pair.Value));
                    buffs.Add(pair.Key);
                    CDebug.Logx(CDEnum.BTL, "[" + gameObject.name + "]マテリアル更新(前)：" + sprite.material.name);
                    // Each match overwrites the material, so the final material comes from the
                    // last match visited.
                    sprite.material = calc.ailmentMaterials[enumAilmentMaterial[pair.Key]];
                    CDebug.Logx(CDEnum.BTL, "[" + gameObject.name + "]マテリアル更新(後)：" + sprite.material.name);
                    // These four codes freeze the sprite: Stop kills the idle tween that Normal
                    // may have just started.
                    switch (pair.Key)
                    {
                        case "C0105":
                        case "C0106":
                        case "C0107":
                        case "C0110":
                            Stop();
                            break;
                    }
                }
            }
            // SetAilment runs with standby true, so the effects are drawn one order above the
            // sprite.
            if (buffs.Count > 0)
            {
                SetAilment(buffs, true);
                CDebug.Logx(CDEnum.BTL, "[" + gameObject.name + "]マテリアル更新(演出後)：" + sprite.material.name);
            }
            else
            {
                // With no status left, old effect instances are destroyed and the default material
                // is put back.
                ClearAilment();
                sprite.material = calc.spriteMaterials[0];
                CDebug.Logx(CDEnum.BTL, "マテリアル戻り：" + sprite.material.name);
            }
        }
        /// <summary>
        /// Starts the enemy idle loop unless it is already running, then always refreshes status
        /// visuals. For player units only the CreateAilment call runs, and it returns at once.
        /// </summary>
        public void Normal()
        {
            CDebug.Logx(CDEnum.BTL, "[" + state + "]ノーマルモーション:" + name);
            // The state check prevents a second pair of looping tweens on the same transform;
            // after Stop the state is "Stop", so the next Normal restarts the loop.
            if (state != "Normal" && enemy)
            {
                sprite.material = calc.spriteMaterials[0];
                // Random.Range with floats can return either bound, so with the defaults one
                // half-cycle lasts 2.5 to 3.5 seconds.
                float timer = UnityEngine.Random.Range(_timemin, _timemax);
                sprite.transform.localScale = new Vector3(1, 1, 1);
                sprite.transform.DOScaleX(_max.x, timer).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
                sprite.transform.DOScaleY(_max.y, timer).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
                state = "Normal";
            }
            // Runs after the loop starts, so a freezing status can stop it straight away.
            CreateAilment();
        }
        /// <summary>
        /// Enemy only: kills all sprite tweens and restores unit scale, leaving the sprite frozen
        /// at normal size.
        /// </summary>
        public void Stop()
        {
            if (enemy)
            {
                CDebug.Logx(CDEnum.BTL, "停止モーション：" + name);
                sprite.transform.DOKill();
                sprite.transform.localScale = new Vector3(1, 1, 1);
                state = "Stop";
            }
        }

        /// <summary>
        /// Plays the enemy fade-out for a successful escape: grey fade, shake and squash, then the
        /// dissolve, and finally hides the unit and resets it to its standby spot. With xWait 1 the
        /// waits add up to 3 seconds. Unlike Dead it never sets death, so a later Dead still plays.
        /// </summary>
        public IEnumerator Escape()
        {
            CDebug.Logx(CDEnum.BTL, "逃走モーション[" + escape.ToString() + "]：" + name);
            // Escape is skipped for a unit that is already dead, so it cannot play over the death
            // sequence.
            if (death)
            {
                yield break;
            }
            isSkip = false;
            state = "Escape";
            escape = true;
            // A skip listener left over from an earlier sequence is stopped so only one listens
            // for this one.
            if (!clickskip.IsNull())
            {
                StopCoroutine(clickskip);
            }
            clickskip = StartCoroutine( ClickSkip(true));
            // The key press is only detected while view.isAction is above zero, because ClickSkip
            // ends as soon as it is not.
            yield return new WaitForSecondsSkipFunc(0.5f * view.xWait, () => !isSkip);

            // 敵の背景を暗くするマテリアル1
            sprite.material = calc.spriteMaterials[1];
            // Reading sprite.material after the swap gives this renderer its own material instance
            // in Unity, so the random dissolve speed and the fades below affect only this unit.
            sprite.material.SetFloat("_Destroyer_Speed_1", UnityEngine.Random.Range(0.1f, 1f));
            sprite.material.DOFloat(1, "_GrayScale_Fade_1", 1f * view.xWait);

            // The grey fade was started with the same length as this wait, so the fade has
            // normally finished when the shake begins.
            yield return new WaitForSecondsSkipFunc(1 * view.xWait, () => !isSkip);

            if (enemy)
            {
                CDebug.Logx(CDEnum.BTL, "敵逃走効果音");
                CoreSystem.SoundManager.SoundManager5.Instance.PlaySound("", "effectaudio/ads16_beatdown_01");
            }

            // Position shake and vertical squash to half height run together over one scaled
            // second while the dissolve runs over 1.5.
            sprite.transform.DOShakePosition(1 * view.xWait, 0.1f, 35, 120f, false, false);
            sprite.transform.DOScaleY(0.5f, 1f * view.xWait).SetEase(Ease.OutQuad);

            // 敵の消滅マテリアル1
            sprite.material.DOFloat(1, "_Destroyer_Value_1", 1.5f * view.xWait);

            yield return new WaitForSecondsSkipFunc(1.5f * view.xWait, () => !isSkip);

            // Forces any unfinished sprite tween to its end state, so the scale and position
            // resets below are not overwritten by a late tween step.
            sprite.transform.DOComplete();

            // パーティクル非表示
            foreach (GameObject g in ailment)
            {
                g.SetActive(false);
            }
            // Ailment objects are only deactivated, not destroyed, so Resuscitation can show them
            // again.
            sprite.enabled = false;
            shadow.enabled = false;

            // 終了処理
            sprite.transform.position = defaultStandbyPosition;
            // Scale returns to 1 so a later Resuscitation or Spawn starts from normal size.
            sprite.transform.localScale = new Vector3(1, 1, 1);
        }

        /// <summary>
        /// Same visual sequence as Escape, with the death sound log. It sets death, so a second
        /// call, or an Escape afterwards, returns at once.
        /// </summary>
        public IEnumerator Dead()
        {
            CDebug.Logx(CDEnum.BTL, "死亡モーション[" + death.ToString() + "]：" + name);
            // Already dead: nothing plays, and Recovery will then move straight on to
            // Resuscitation.
            if (death)
            {
                yield break;
            }
            isSkip = false;
            state = "Dead";
            death = true;
            if (!clickskip.IsNull())
            {
                StopCoroutine(clickskip);
            }
            clickskip = StartCoroutine( ClickSkip(true));
            // Short pause before the dark material is applied, giving the key press a chance to
            // land first.
            yield return new WaitForSecondsSkipFunc(0.5f * view.xWait, () => !isSkip);

            // 敵の背景を暗くするマテリアル1
            sprite.material = calc.spriteMaterials[1];
            // Random dissolve speed between 0.1 and 1 so several units do not vanish in lockstep.
            sprite.material.SetFloat("_Destroyer_Speed_1", UnityEngine.Random.Range(0.1f, 1f));
            sprite.material.DOFloat(1, "_GrayScale_Fade_1", 1f * view.xWait);

            // Lets the grey fade run for one scaled second before the shake and dissolve start.
            yield return new WaitForSecondsSkipFunc(1 * view.xWait, () => !isSkip);

            if (enemy)
            {
                CDebug.Logx(CDEnum.BTL, "敵死亡効果音");
                CoreSystem.SoundManager.SoundManager5.Instance.PlaySound("", "effectaudio/ads16_beatdown_01");
            }

            sprite.transform.DOShakePosition(1 * view.xWait, 0.1f, 35, 120f, false, false);
            sprite.transform.DOScaleY(0.5f, 1f * view.xWait).SetEase(Ease.OutQuad);

            // 敵の消滅マテリアル1
            sprite.material.DOFloat(1, "_Destroyer_Value_1", 1.5f * view.xWait);

            // The dissolve tween and this wait have the same length, so the sprite is gone when it
            // is hidden below.
            yield return new WaitForSecondsSkipFunc(1.5f * view.xWait, () => !isSkip);

            // Completes the shake and squash before the transform is reset.
            sprite.transform.DOComplete();

            // パーティクル非表示
            foreach (GameObject g in ailment)
            {
                g.SetActive(false);
            }
            sprite.enabled = false;
            shadow.enabled = false;

            // 終了処理
            sprite.transform.position = defaultStandbyPosition;
            // The reset position only matters for enemies, because defaultStandbyPosition is set
            // only by ActionInit for enemies.
            sprite.transform.localScale = new Vector3(1, 1, 1);
        }

        /// <summary>
        /// Brings a unit back: clears death, shows the sprite with the burn material, grows it back
        /// to full height, hops it once in place and burns the flames away, then restores the
        /// default material, shadow, position and ailment particles.
        /// </summary>
        public IEnumerator Resuscitation()
        {
            CDebug.Logx(CDEnum.BTL, "蘇生モーション：" + name);

            // アニメーションを始めるにあたって高さが必要なのでスケールを少しいじる
            sprite.transform.localScale = new Vector3(1, 0.5f, 1);

            // Clearing death here is what lets Dead or Escape play again later.
            death = false;
            isSkip = false;
            state = "Resuscitation";
            if (!clickskip.IsNull())
            {
                StopCoroutine(clickskip);
            }
            clickskip = StartCoroutine( ClickSkip(true));
            // A short wait of 0.25 scaled seconds before the sprite reappears.
            yield return new WaitForSecondsSkipFunc(0.25f * view.xWait, () => !isSkip);

            sprite.enabled = true;

            // Material index 2 carries the burn shader properties used below; its burn speed is
            // random between -8 and 8.
            sprite.material = calc.spriteMaterials[2];
            sprite.material.SetFloat("_Burn_Speed_1", UnityEngine.Random.Range(-8f, 8f));

            // Waits for the grow tween itself, so the sprite is at full height before it hops.
            yield return sprite.transform.DOScaleY(1, 0.5f * view.xWait).SetEase(Ease.OutQuad).WaitForCompletion();
            // The jump targets the current position, so the sprite lands where it started; its 0.4
            // seconds are not scaled by xWait.
            sprite.transform.DOJump(sprite.transform.position, 1f, 1, 0.4f).SetEase(Ease.Linear);

            // 敵の炎演出マテリアル
            sprite.material.DOFloat(0, "_Burn_Value_1", 1.5f * view.xWait);

            // The burn fade lasts as long as this wait, so the flames are gone when the material
            // is swapped back.
            yield return new WaitForSecondsSkipFunc(1.5f * view.xWait, () => !isSkip);

            // Ends the hop before the position is reset, so the sprite is not pulled off its
            // standby spot afterwards.
            sprite.transform.DOComplete();

            shadow.enabled = true;
            sprite.material = calc.spriteMaterials[0];

            // 終了処理
            sprite.transform.position = defaultStandbyPosition;

            // パーティクル表示
            foreach (GameObject g in ailment)
            {
                // Shows again the ailment objects that Dead or Escape only hid.
                g.SetActive(true);
            }
        }

        // 蘇生演出
        public IEnumerator Recovery(Camera cam, string life)
        {
            // Plays a full death and revival in sequence and raises recoveryEvent when both are
            // done; the camera and life arguments are not read.
            CDebug.Logx(CDEnum.BTL, "再生モーション：" + name + " / recoveryEvent=" + recoveryEvent);
            // If the unit is already dead, Dead returns at once and only the revival plays.
            yield return StartCoroutine(Dead());
            yield return new WaitForSecondsSkipFunc(0.25f * view.xWait, () => !isSkip);
            yield return StartCoroutine(Resuscitation());
            CDebug.Logx(CDEnum.BTL, "再生モーション終了：" + dd.unique);
            // recoveryEvent is only set here and never reset in this class.
            recoveryEvent = true;
        }

        //クリック待ち
        public IEnumerator ClickSkip(bool full = false)
        {
            // Polls once per frame and ends either when the battle view reports no action
            // (isAction at or below zero) or on the first key press, whichever comes first.
            while (true)
            {
                if (view.isAction <= 0)
                {
                    break;
                }
                if (Input.anyKeyDown)
                {
                    CDebug.Logx(CDEnum.BTL, "<b>" + name + "のクリック スキップ！！</b> full=" + full.ToString());
                    // full true completes every active DOTween tween in the game, not just this
                    // unit's, and fires their completion callbacks; every call in this class
                    // passes true.
                    if (full)
                    {
                        DG.Tweening.DOTween.CompleteAll(true);
                    }
                    else
                    {
                        // Without full only this sprite's tweens are completed, and their
                        // callbacks are not fired.
                        sprite.transform.DOComplete(false);
                    }
                    // The running sequence's waits see this flag through their checks.
                    isSkip = true;
                    break;
                }
                yield return null;
            }
        }

        /// <summary>
        /// Shows or hides every ailment effect instance without destroying it; does nothing when
        /// the list is null.
        /// </summary>
        public void SwitchAilmentParticle(bool b)
        {
            if (ailment.IsNull())
            {
                return;
            }
            foreach (GameObject g in ailment)
            {
                g.SetActive(b);
            }
        }

        /// <summary>
        /// Writes "&lt;unit&gt; の &lt;skill&gt;！ [attribute]" to the message line, blue for side 0
        /// and red otherwise. The attribute label comes from the skill's largest positive attribute
        /// value; ties keep the lower index, so values [0, 3, 5, 5] give index 2. With no positive
        /// value, or no matching skill, the label is empty.
        /// </summary>
        public void AttackComment(ActionCode ac)
        {
            var p = ac.side == 0;

            var u = calc.battleParty[ac.side].division[ac.local].unique;
            string c1;
            string c2 = "</color>";

            string num = "";

            // Only the first id in the semicolon-separated index is used to find the skill.
            string[] ids = ac.index.Split(";");
            var m = DataSet.LDActiveSkillDataSet.Instance.Find(a => a.id == ids[0]);
            if (!m.IsNull())
            {
                int max = 0;
                for (int i = 0; i < m.attribute.Count; i++)
                {
                    // The strict comparison keeps the first index among equal maxima.
                    if ((m.attribute[i] > 0) && (max < m.attribute[i]))
                    {
                        max = m.attribute[i];
                        num = "[" + EffectData.AttributeDamage[i] + "]";
                    }
                }
            }

            if (p)
            {
                c1 = "<color=#56C7FF>";
            }
            else
            {
                c1 = "<color=#FF6767>";
            }
            info.Init("　" + c1 + u + c2 + "の" + ac.name + "！ " + num);
        }

        /// <summary>
        /// Shakes the given UI element, reports a successful escape and shows a panel; the panel's
        /// side and type come from the stored actionCode, not from ac.
        /// </summary>
        public void CanEscape(ActionCode ac, GameObject shaker)
        {
            var p = ac.side == 0;

            var u = calc.battleParty[ac.side].division[ac.local].unique;
            string c1;
            string c2 = "</color>";

            shaker.GetComponent<RectTransform>().DOShakeAnchorPos(0.25f, 50, 50, 90).SetEase(Ease.Linear);

            if (p)
            {
                c1 = "<color=#56C7FF>";
            }
            else
            {
                c1 = "<color=#FF6767>";
            }
            info.Init(c1 + u + c2 + " は <color=#FF4444>逃走</color> に 成功 した!!");
            // Row 0 with no offset and a null id.
            ViewPanels("逃走成功", 0, 0, null);
        }

        /// <summary>
        /// Same layout as CanEscape, with a failed escape message and panel.
        /// </summary>
        public void NonEscape(ActionCode ac, GameObject shaker)
        {
            var p = ac.side == 0;

            var u = calc.battleParty[ac.side].division[ac.local].unique;
            string c1;
            string c2 = "</color>";

            shaker.GetComponent<RectTransform>().DOShakeAnchorPos(0.25f, 50, 50, 90).SetEase(Ease.Linear);

            if (p)
            {
                c1 = "<color=#56C7FF>";
            }
            else
            {
                c1 = "<color=#FF6767>";
            }
            info.Init(c1 + u + c2 + " は <color=#FF4444>逃げ出した</color> が 失敗してしまった...");
            ViewPanels("逃走失敗", 0, 0, null);
        }

        /// <summary>
        /// Shakes the element and reports that the named skill could not be used for lack of MP,
        /// then shows the MP panel.
        /// </summary>
        public void LackOfMP(ActionCode ac, GameObject shaker)
        {
            var p = ac.side == 0;

            var u = calc.battleParty[ac.side].division[ac.local].unique;
            var s = ac.name;
            string c1;
            string c2 = "</color>";
            string c3 = "<color=#27DF65FF>";

            shaker.GetComponent<RectTransform>().DOShakeAnchorPos(0.25f, 50, 50, 90).SetEase(Ease.Linear);

            if (p)
            {
                c1 = "<color=#56C7FF>";
            }
            else
            {
                c1 = "<color=#FF6767>";
            }
            info.Init("しかし、" + c1 + u + c2 + " が " + c3 + s + c2 + " を使用するには<color=#FF4444>ＭＰ</color>が足りないようだ....");
            ViewPanels("ＭＰ不足", 0, 0, null);
        }

        /// <summary>
        /// Reports that the unit cannot act; the wording depends on whether the action carries a
        /// skill name.
        /// </summary>
        public void Unaction(ActionCode ac, GameObject shaker)
        {
            var p = ac.side == 0;

            var u = calc.battleParty[ac.side].division[ac.local].unique;
            var s = ac.name;
            string c1;
            string c2 = "</color>";
            string c3 = "<color=#27DF65FF>";

            shaker.GetComponent<RectTransform>().DOShakeAnchorPos(0.25f, 50, 50, 90).SetEase(Ease.Linear);

            if (p)
            {
                c1 = "<color=#56C7FF>";
            }
            else
            {
                c1 = "<color=#FF6767>";
            }

            // An empty name gives the generic cannot-act line; otherwise the skill name is shown
            // in green.
            if (s.IsEmpty())
            {
                info.Init("しかし、" + c1 + u + c2 + " は <color=#FF4444>行動できない !!</color>");
            }
            else
            {
                info.Init("しかし、" + c1 + u + c2 + " は " + c3 + s + c2 + " を使用<color=#FF4444>できない !!</color>");
            }
            ViewPanels("行動不能", 0, 0, null);

        }

        /// <summary>
        /// Only writes the message; no shake and no panel.
        /// </summary>
        public void Reinforcements(ActionCode ac)
        {
            var p = ac.side == 0;

            var u = calc.battleParty[ac.side].division[ac.local].unique;
            // reinforcementsUnitIndex indexes the unit table directly and must be in range.
            var s = DataSet.LDUnitDataSet.Instance[ac.reinforcementsUnitIndex].name;
            string c1;
            string c2 = "</color>";
            string c3 = "<color=#27DF65FF>";

            if (p)
            {
                c1 = "<color=#56C7FF>";
            }
            else
            {
                c1 = "<color=#FF6767>";
            }
            info.Init(c1 + u + c2 + " は " + c3 + s + c2 + " を<color=#FF4444>呼び出した !!</color>");
        }

        /// <summary>
        /// Shows a single panel with free text and no icon.
        /// </summary>
        public void GeneralPanel(string text)
        {
            // Replaces the stored actionCode, so later ViewPanels calls use this one until the
            // next ActionInit.
            actionCode = new ActionCode() { type = 0 };
            ViewPanels(text, 0, 0, "");
        }

        //演出パネル動作
        public IEnumerator Panel(ActionCode ac)
        {
            CDebug.Logx(CDEnum.BTL, "[" + ac.index + "] ac.panels["
                + ac.panels.Count + "]="
                + string.Join("/", ac.panels.ConvertAll<string>(delegate (string i)
                {
                    return i.ToString();
                }).ToArray())
                + " ac.effect.Count["
                + ac.effect.Count + "]="
                + string.Join("/", ac.effect.ConvertAll<string>(delegate (string i)
                {
                    return i.ToString();
                }).ToArray())
                + " ac.panelNumber=" + ac.panelNumber);
            // No panels means nothing to show, so the coroutine ends straight away.
            if (ac.panels.Count == 0)
            {
                //スキルパネルなし
                yield break;
            }


            CDebug.Logx(CDEnum.BTL, "パネル表示[" + ac.panels.Count + "個]=" + string.Join("/", ac.panels.ConvertAll<string>(delegate (string i)
            {
                return i.ToString();
            }).ToArray()));
            // Each panel gets its own row i, shifted by panelNumber so panels from several actions
            // stack instead of overlapping.
            for (int i = 0; i < ac.panels.Count; i++)
            {
                // Every panel in the action gets the icon of the first effect id, or no icon when
                // the action has no effects.
                ViewPanels(ac.panels[i], i, ac.panelNumber, (ac.effect.Count == 0) ? "" : ac.effect[0]);
                // Waits one frame between panels so each is created on its own frame.
                yield return null;
            }
        }

        /// <summary>
        /// Creates one skill panel at row c plus offset n, named after the stored action type, slot
        /// and text. Side 0 uses the player set-up; any other side anchors the panel to
        /// guideBeacons[7] through the battle camera.
        /// </summary>
        private void ViewPanels(string fn, int c, int n, string id)
        {
            // Null or empty text creates no panel and does not count toward paneler.
            if (string.IsNullOrEmpty(fn))
            {
                return;
            }
            paneler++;
            Transform tran;
            // Each row is 32 units higher; row 0 with offset 0 sits at -30, row 1 with offset 2 at
            // 66.
            var vec = new Vector2(0, (32 * (c + n) - 30));
            CDebug.Logx(CDEnum.BTL, string.Format("//パネル表示[c={0}, n={1}]：{2} [vec:{3}]", c, n, c + n, vec));
            tran = guideBeacons[7];       //スキルパネル登場座標
            CDebug.Logx(CDEnum.BTL, "[" + (actionCode.type == 0 ? "攻撃" : "防御") + "]パネル表示開始[" + c.ToString() + "]->位置：" + tran.position.ToString());
            // The guide beacon transform above is only used in the log; the position comes from
            // vec.
            GameObject p = GameObject.Instantiate(skillPanelPrefab[0], panelParent.transform) as GameObject;
            p.GetComponent<RectTransform>().localPosition = vec;
            p.SetActive(true);
            p.name = string.Format("{0}パネル [{1}番.{2}順 - 名称：{3}]", (actionCode.type == 0 ? "攻撃" : "防御"), no, c, fn);
            DamageView d = p.GetComponent<DamageView>();
            d.SetUnitMotionControl(this);
            // A non-empty id loads the buff icon named after it; otherwise the icon is reset.
            if (!id.IsEmpty())
            {
                d.SetAttribute(CoreSystem.AssetLoad.Load<Sprite>("commonresource@icon_buff:icon_buff_" + id));
            }
            else
            {
                d.ResetAttribute();
            }
            // Side is taken from the stored actionCode, set by ActionInit or GeneralPanel.
            if (actionCode.side == 0)
            {
                d.InitPlayer(no, view, this);
            }
            else
            {
                d.Init(no, view.camera, panelParent, guideBeacons[7].transform, new Vector2(0, 0), view, this);
            }
            // The first argument is true for every side other than 0.
            d.ShowPanel(actionCode.side != 0, fn, c);
        }

        /// <summary>
        /// Status code to index in calc.ailmentMaterials. Several codes share an index, such as
        /// C0201 to C0208 all using 15, so they look the same. Codes must appear here as well,
        /// because CreateAilment indexes this table for every match.
        /// </summary>
        Dictionary<string, int> enumAilmentMaterial = new Dictionary<string, int>() {
            {"C0101", 0}, //エンゼエスナ
            {"C0102", 1}, //エンゼエスナUP
            {"C0103", 2}, //エアリアルピアス
            {"C0104", 3}, //エアリアルピアスUP
            {"C0105", 4}, //メロメロ
            {"C0106", 5}, //バーサク
            {"C0107", 6}, //空欠
            {"C0108", 7}, //ドレインシフト
            {"C0109", 8}, //ドレインシフトUP
            {"C0110", 9}, //時狭間
            {"C0111", 10}, //時狭間リアタイ
            {"C0112", 10}, //時狭間リアタイ（残り）
            {"C0113", 11}, //隠蔽
            {"C0114", 12}, //隠蔽リアタイ
            {"C0115", 13}, //滅殺
            {"C0116", 14}, //滅殺リアタイ
            {"C0201", 15}, //ダメージ
            {"C0202", 15}, //ダメージリアタイ
            {"C0203", 15}, //ダメージリアタイ（残り）
            {"C0204", 15}, //状態解除
            {"C0205", 15}, //状態回復
            {"C0206", 15}, //状態吸収
            {"C0207", 15}, //MPダメージ
            {"C0208", 15}, //MP回復
            {"C0301", 16}, //スタン
            {"C0302", 16}, //スタン リアルタイム
            {"C0401", 17}, //ブレイク
            {"C0402", 17}, //ブレイク リアルタイム
            {"C0501", 18}, //ブライン
            {"C0502", 18}, //ブライン リアルタイム
            {"C0503", 18}, //ブライン リアルタイム（残り）
            {"C0601", 19}, //抑止
            {"C0602", 19}, //抑止 リアルタイム
            {"C0603", 19}, //抑止 リアルタイム（残り）
            {"C0604", 19}, //抑止解除
            {"C0701", 20}, //Skill Power UP
            {"C0702", 21}, //Skill Damage UP
            {"C0703", 22}, //Skill Guard UP
            {"C0704", 23}, //Status
            {"C0705", 24}, //Link Skill (Physic)
            {"C0706", 25}, //Link Skill (Beast)
            {"C0707", 26}, //Link Skill (None)
            {"C1001", 27}, //リベンジ
        };
        /// <summary>
        /// Status code to index in calc.ailmentEffects; almost every code has its own prefab, with
        /// C0111 and C0112 sharing 10. Indexing a code that is not listed throws
        /// KeyNotFoundException.
        /// </summary>
        Dictionary<string, int> enumAilmentPrefab = new Dictionary<string, int>() {
            {"C0101", 0}, //エンゼエスナ
            {"C0102", 1}, //エンゼエスナUP
            {"C0103", 2}, //エアリアルピアス
            {"C0104", 3}, //エアリアルピアスUP
            {"C0105", 4}, //メロメロ
            {"C0106", 5}, //バーサク
            {"C0107", 6}, //空欠
            {"C0108", 7}, //ドレインシフト
            {"C0109", 8}, //ドレインシフトUP
            {"C0110", 9}, //時狭間
            {"C0111", 10}, //時狭間リアタイ
            {"C0112", 10}, //時狭間リアタイ（残り）
            {"C0113", 11}, //隠蔽
            {"C0114", 12}, //隠蔽リアタイ
            {"C0115", 13}, //滅殺
            {"C0116", 14}, //滅殺リアタイ
            {"C0201", 15}, //ダメージ
            {"C0202", 16}, //ダメージリアタイ
            {"C0203", 17}, //ダメージリアタイ（残り）
            {"C0204", 18}, //状態解除
            {"C0205", 19}, //状態回復
            {"C0206", 20}, //状態吸収
            {"C0207", 21}, //MPダメージ
            {"C0208", 22}, //MP回復
            {"C0301", 23}, //スタン
            {"C0302", 24}, //スタン リアルタイム
            {"C0401", 25}, //ブレイク
            {"C0402", 26}, //ブレイク リアルタイム
            {"C0501", 27}, //ブライン
            {"C0502", 28}, //ブライン リアルタイム
            {"C0503", 29}, //ブライン リアルタイム（残り）
            {"C0601", 30}, //抑止
            {"C0602", 31}, //抑止 リアルタイム
            {"C0603", 32}, //抑止 リアルタイム（残り）
            {"C0604", 33}, //抑止解除
            {"C0701", 34}, //Skill Power UP
            {"C0702", 35}, //Skill Damage UP
            {"C0703", 36}, //Skill Guard UP
            {"C0704", 37}, //Status
            {"C0705", 38}, //Link Skill (Physic)
            {"C0706", 39}, //Link Skill (Beast)
            {"C0707", 40}, //Link Skill (None)
            {"C1001", 41}, //リベンジ
        };

        Coroutine tweenStop;

        //状態異常設置
        public void SetAilment(List<string> id, bool standby)
        {

            // Replaces every current effect with fresh clones for the given codes; standby puts
            // them one sorting order above the sprite, otherwise the default order is used.
            CDebug.Logx(CDEnum.BTL, "[ユニットNo. " + gameObject.name + "] " + dd.unique + " <standby:" + standby + "> (UnitOrder:" + sprite.sortingOrder + ").状態異常[" + no.ToString() + "]:" + string.Join("/", id.ToArray()));
            // Old instances are destroyed first, so the result reflects only this call's codes.
            ClearAilment();
            for (int i = 0; i < id.Count; i++)
            {
                CDebug.Logx(CDEnum.BTL, string.Format(" -> 異常プレハブ[{0}] = {1} / {2}", id[i], enumAilmentPrefab[id[i]], calc.ailmentEffects[enumAilmentPrefab[id[i]]]));
                // Codes whose prefab slot is empty are skipped silently.
                if (!calc.ailmentEffects[enumAilmentPrefab[id[i]]].IsNull())
                {
                    CDebug.Logx(CDEnum.BTL, string.Format(" -> 異常プレハブ[{0}]", ailment.Contains(calc.ailmentEffects[enumAilmentPrefab[id[i]]])));
                    if (!id[i].IsEmpty() && !ailment.Contains(calc.ailmentEffects[enumAilmentPrefab[id[i]]]))
                    {
                        CDebug.Logx(CDEnum.BTL, string.Format(" -> 異常プレハブ[設置] standby => {0}", standby));
                        // Clones are parented to guideBeacons[0], so they follow that beacon.
                        var pre = GameObject.Instantiate(calc.ailmentEffects[enumAilmentPrefab[id[i]]], guideBeacons[0].transform);
                        if (standby)
                        {
                            //↓1卓破滅時の時狭間について、設定のずれで発生不可なので一旦待機中+1
                            EffectData.SetSortingOrder(no, pre, sprite.sortingOrder + 1);
                        }
                        else
                        {
                            // ソートの順番を変更して表示しているので状態異常効果が他キャラクターの後ろに見えてしまう
                            // とりあえず引数で指定ない場合はソートをデフォルト値にするように戻す
                            EffectData.SetSortingOrder(no, pre);
                        }
                        // Tracking the clone lets ClearAilment destroy it and Dead, Escape and
                        // SwitchAilmentParticle hide or show it.
                        ailment.Add(pre);
                    }
                }
            }
        }

        /// <summary>
        /// Destroys every tracked effect clone and empties the list; a null list is replaced first,
        /// so calling it early is harmless.
        /// </summary>
        public void ClearAilment()
        {
            if (ailment.IsNull())
            {
                ailment = new List<GameObject>();
            }
            foreach (GameObject g in ailment)
            {
                CDebug.Logx(CDEnum.BTL, "異常プレハブ [パーティクル消去：" + g.name);
                Destroy(g);
            }
            ailment.Clear();
        }

        /// <summary>
        /// Removes the object from the panel list; nothing happens if it is not there.
        /// </summary>
        public void DelPlateList(GameObject obj)
        {
            panel.Remove(obj);
        }

        /// <summary>
        /// Spawns floating number views for every part of the result, in the order drain, extra MP
        /// damage, additional HP damage, attribute damage, heal, main damage. It changes
        /// ac.viewMode on the way, so each Create call sees the mode set just before it, and the
        /// caller gets back the mode of the last part that set one. Returns the slot number.
        /// </summary>
        public int ViewDamage(ActionCode ac, List<GameObject> dmPrefab)
        {
            string s;
            // This label only feeds the log; the mode itself is passed on inside ac.
            switch (ac.viewMode)
            {
                case -1:
                    s = "ミス";
                    break;
                case 0:
                    s = "HPダメージ";
                    break;
                case 1:
                    s = "MPダメージ";
                    break;
                case 2:
                    s = "HP回復";
                    break;
                case 3:
                    s = "MP回復";
                    break;
                case 10:
                    s = "吸収";
                    break;
                default:
                    s = "";
                    break;
            }
            CDebug.Logx(CDEnum.BTL, "mode=" + ac.viewMode + " [" + s + "]");
            CDebug.Logx(CDEnum.BTL, " 　　　　メイン：" + ac.main.Count + " (" + string.Join("/", ac.main.ConvertAll<string>(delegate (string i)
            {
                return i.ToString();
            }).ToArray()) + ") " );
            CDebug.Logx(CDEnum.BTL, " 　　　　　吸収：" + ac.recovery.Count + " (" + string.Join("/", ac.recovery.ConvertAll<string>(delegate (string i)
            {
                return i.ToString();
            }).ToArray()) + ") " );
            CDebug.Logx(CDEnum.BTL, " 　　　　　属性：" + ac.sub.Count + " (" + string.Join("/", ac.sub.ConvertAll<string>(delegate (string i)
            {
                return i.ToString();
            }).ToArray()) + ") " );
            CDebug.Logx(CDEnum.BTL, " 　　　　　回復：" + ac.heal );
            CDebug.Logx(CDEnum.BTL, " 　　　　　追加：" + ac.extra );
            CDebug.Logx(CDEnum.BTL, " クリティカル値：" + ac.critical.ToString());
            // Side 0 uses the player set-up of the damage view; any other side anchors it to
            // guideBeacons[8] through the battle camera.
            var p = ac.side == 0;
            CDebug.Logx(CDEnum.BTL, (p ? "自軍" : "敵軍") + "ダメージ表示：" + no.ToString() + "番");
            // Drain numbers run first and keep whatever viewMode the caller set.
            if (ac.recovery.Count > 0)
            {
                CDebug.Logx(CDEnum.BTL, "＋＋＋ リカバリ(吸収)ダメージ処理[" + string.Join("/", ac.effect.ConvertAll<string>(delegate (string i)
                {
                    return i.ToString();
                }).ToArray()) + "] ＋＋＋");
                // dmPrefab[0] is used for every part except attribute damage, which uses
                // dmPrefab[1].
                var obj = GameObject.Instantiate(dmPrefab[0], damageParent.transform);
                obj.name = "["+ this.gameObject.name + "] 回復パネル";
                var damageView = obj.GetComponent<DamageViewControl>();
                CDebug.Logx(CDEnum.BTL, "  位置(" + p.ToString() + ")：" + guideBeacons[8].transform.position.ToString());
                if (p)
                {
                    damageView.Initialize(no, view, this);
                }
                else
                { 
                    damageView.Initialize(no, view.camera, damageParent, guideBeacons[8].transform, new Vector2(0, 0), view, this);
                }
                damageView.CreateRecoveryNumbers(ac, viewDamageNumbers.transform, this);
            }
            if (!ac.extra.IsEmpty())
            {
                // Mode 1 is set before the MP numbers are built and stays set for the parts that
                // follow until heal or main change it.
                ac.viewMode = 1;
                CDebug.Logx(CDEnum.BTL, "＋＋＋ エクストラダメージ処理 [" + string.Join("/", ac.effect.ConvertAll<string>(delegate (string i)
                {
                    return i.ToString();
                }).ToArray()) + "](追加MPダメージ用)＋＋＋");
                var obj = GameObject.Instantiate(dmPrefab[0], damageParent.transform);
                obj.name = "[" + this.gameObject.name + "] 追加MPダメージパネル";
                var damageView = obj.GetComponent<DamageViewControl>();
                CDebug.Logx(CDEnum.BTL, "  位置(" + p.ToString() + ")：" + guideBeacons[8].transform.position.ToString());
                if (p)
                {
                    damageView.Initialize(no, view, this);
                }
                else
                {
                    damageView.Initialize(no, view.camera, damageParent, guideBeacons[8].transform, new Vector2(0, 0), view, this);
                }
                damageView.CreateMpDamageNumbers(ac, viewDamageNumbers.transform, this);
            }

            // Additional HP damage does not touch viewMode, so it still carries mode 1 if extra
            // was present.
            if (!ac.additional.IsEmpty())
            {
                CDebug.Logx(CDEnum.BTL, "＋＋＋ エクストラダメージ処理[" + string.Join("/", ac.effect.ConvertAll<string>(delegate (string i)
                {
                    return i.ToString();
                }).ToArray()) + "] (追加HPダメージ用)＋＋＋");
                var obj = GameObject.Instantiate(dmPrefab[0], damageParent.transform);
                obj.name = "[" + this.gameObject.name + "] 追加HPダメージパネル";
                var damageView = obj.GetComponent<DamageViewControl>();
                CDebug.Logx(CDEnum.BTL, "  位置(" + p.ToString() + ")：" + guideBeacons[8].transform.position.ToString());
                if (p)
                {
                    damageView.Initialize(no, view, this);
                }
                else
                {
                    damageView.Initialize(no, view.camera, damageParent, guideBeacons[8].transform, new Vector2(0, 0), view, this);
                }
                damageView.CreateAddDamageNumbers(ac, viewDamageNumbers.transform, this);
            }

            // Looping over sub while indexing attribute requires attribute to have at least as
            // many entries as sub.
            if (ac.attribute.Count > 0)
            {
                CDebug.Logx(CDEnum.BTL, "＋＋＋ サブダメージ処理[" + string.Join("/", ac.effect.ConvertAll<string>(delegate (string i)
                {
                    return i.ToString();
                }).ToArray()) + "] ＋＋＋");
                // One view per attribute hit, each given its index i so it reads the matching sub
                // value.
                for (int i = 0; i < ac.sub.Count; i++)
                {
                    CDebug.Logx(CDEnum.BTL, "サブダメージ表示　+属性：" + ac.attribute[i].ToString() + " / DM=" + ac.sub[i]);
                    var obj = GameObject.Instantiate(dmPrefab[1], damageParent.transform);
                    obj.name = "[" + this.gameObject.name + "] 属性ダメージパネル：" + EffectData.AttributeDamage[ac.attribute[i]];
                    var damageView = obj.GetComponent<DamageViewControl>();
                    CDebug.Logx(CDEnum.BTL, "  位置(" + p.ToString() + ")：" + guideBeacons[8].transform.position.ToString());
                    if (p)
                    {
                        damageView.Initialize(no, view, this);
                    }
                    else
                    {
                        damageView.Initialize(no, view.camera, damageParent, guideBeacons[8].transform, new Vector2(0, 0), view, this);
                    }
                    damageView.CreateSubDamageNumbers(i, ac, viewDamageNumbers.transform, this);
                }
            }

            // Mode 2 marks healing for the heal numbers.
            if (!ac.heal.IsEmpty())
            {
                ac.viewMode = 2;
                CDebug.Logx(CDEnum.BTL, "＋＋＋ ヒール処理[" + string.Join("/", ac.effect.ConvertAll<string>(delegate (string i)
                {
                    return i.ToString();
                }).ToArray()) + "] ＋＋＋");
                var obj = GameObject.Instantiate(dmPrefab[0], damageParent.transform);
                obj.name = "[" + this.gameObject.name + "] ヒールパネル";
                var damageView = obj.GetComponent<DamageViewControl>();
                CDebug.Logx(CDEnum.BTL, "  位置(" + p.ToString() + ")：" + guideBeacons[8].transform.position.ToString());
                if (p)
                {
                    damageView.Initialize(no, view, this);
                }
                else
                {
                    damageView.Initialize(no, view.camera, damageParent, guideBeacons[8].transform, new Vector2(0, 0), view, this);
                }
                damageView.CreateHealNumbers(ac, viewDamageNumbers.transform, this);
            }

            if (ac.main.Count > 0)
            {
                // Main damage runs last with mode 0, so an action with main damage always returns
                // with viewMode 0.
                ac.viewMode = 0;
                CDebug.Logx(CDEnum.BTL, "＋＋＋ メインダメージ処理[" + string.Join("/", ac.effect.ConvertAll<string>(delegate (string i)
                {
                    return i.ToString();
                }).ToArray()) + "] ＋＋＋");
                var obj = GameObject.Instantiate(dmPrefab[0], damageParent.transform);
                obj.name = "[" + this.gameObject.name + "] ダメージパネル";
                var damageView = obj.GetComponent<DamageViewControl>();
                CDebug.Logx(CDEnum.BTL, "  位置(" + p.ToString() + ")：" + guideBeacons[8].transform.position.ToString());
                if (p)
                {
                    damageView.Initialize(no, view, this);
                }
                else
                {
                    damageView.Initialize(no, view.camera, damageParent, guideBeacons[8].transform, new Vector2(0, 0), view, this);
                }
                damageView.CreateDamageNumbers(ac, viewDamageNumbers.transform, this);
            }

            // The slot number is returned whether or not any view was created.
            return no;
        }
    }
}
