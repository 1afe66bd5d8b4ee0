/*
 * Runs one battle visual effect that lives on a spawned object. A caller first passes in the
 * attacker and defender, and optionally a UI shake target and a camera. It then calls the one Play
 * method that matches lavel, which moves or aims the object using the units' guideBeacons
 * transforms, plays the shared sound, starts light tweens and spawns the configured sub-particles
 * at the firing, landing, destroy or collision moments. Each Play method that takes a
 * ParticlePlayer raises pp.isPlayParticle on entry and lowers it at method end or when its tween
 * or coroutine finishes, and most of them set isHit when the effect lands. Most effects end
 * through FadeType or the lifetime and duration coroutines, which emit Destroy sub-particles and
 * destroy the object; this ending is tied to the isDestroy flag that CreateSubParticle records.
 * Audio goes through one static AudioSource on a hidden "SoundPlayer" object, so all instances
 * share it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using CoreSystem;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem.GEARSofDRAGOON3
{
    /// <summary>
    /// Holds the tuning values for one effect prefab, grouped by the Play method that reads them; a
    /// given prefab only needs the group matching its lavel plus the shared sound, light and
    /// teardown fields.
    /// </summary>
    public class ParticleSetter : MonoBehaviour
    {
        /// <summary>
        /// Effect kind; lavelText holds the display text for each value in the same order.
        /// </summary>
        public enum Lavel //行動の種類
        {
            Shot, //ショット
            Direction, //軌道
            Laser,//レーザ
            Slash,//スラッシュ
            Bomb,//爆撃（アタマンダー）
            Hits,//着弾
            Aura,//範囲表示
            Misc,//その他
            Emission,//放射
        }

        /// <summary>
        /// Indexed by (int)lavel, so its nine entries must stay in enum order, and a new Lavel
        /// value needs a string added at the same position.
        /// </summary>
        public static List<string> lavelText = new List<string> { "ショット", "軌道", "レーザー", "スラッシュ", "爆撃", "ヒット", "オーラ", "その他", "放射" };

        public string named = "";
        public Lavel lavel = Lavel.Misc;
        public bool onlyOne = true;//一度だけ再生する
        public float castDelay = 0.1f;//発射時のウェート
        /// <summary>
        /// Extra real-time wait in EndLaser, after the beam has shrunk to zero and before isHit is
        /// set.
        /// </summary>
        public float attackDelay = 0.1f;
        /// <summary>
        /// Used as the wait in IsHit, DurationDestroy and LifetimeDestroy, and as the Destroy delay
        /// at the end of EndLaser and EndEmission.
        /// </summary>
        public float endDelay = 0.1f;//砕け散る前の時間
        /// <summary>
        /// Matched by type against a SubEffects moment in CreateSubParticle; when the list is
        /// empty, CreateSubParticle returns null instead of a list.
        /// </summary>
        public List<SubParticle> subParticles = new List<SubParticle>();//子のパーティクル
        public string tagType;//タグ種

        /// <summary>
        /// PlaySound does nothing while this is null.
        /// </summary>
        public AudioClip clip;//再生オーディオ
        public string sound;
        public float soundDelay;//再生前の時間
        /// <summary>
        /// Copied onto the shared AudioSource, so a looping clip keeps playing until StopSound
        /// runs, which OnDestroy does.
        /// </summary>
        public bool soundLoop;
        /// <summary>
        /// Seconds before teardown in LifetimeDestroy and the fades; it also scales light tween
        /// lengths and caps how long RainFall runs.
        /// </summary>
        public float lifetime;//消滅前の時間

        /// <summary>
        /// Passed to DOMove as the duration in seconds, not as a speed, so a larger value gives a
        /// slower flight (the default 5 gives a 5-second move).
        /// </summary>
        public float moveSpeed = 5;//移動速度
        /// <summary>
        /// Half-range of random offset per axis added to the target beacon; (0.5,0,0) moves the
        /// target by up to 0.5 left or right.
        /// </summary>
        public Vector3 moveNoise = Vector3.zero; //ばらつき 

        /// <summary>
        /// Cast to int and used as an index into the defender's UnitMotionControl.guideBeacons in
        /// Shot, Slash and Bomb.
        /// </summary>
        public Beacon beacon;
        public Beacon shotPos;

        /// <summary>
        /// Prefab that DirectionSpawn instantiates; while it is null, the Direction effect spawns
        /// nothing.
        /// </summary>
        public GameObject obstacle;
        /// <summary>
        /// When false, spawned obstacles take the prefab's own rotation instead of this object's
        /// rotation.
        /// </summary>
        public bool fixRotation;
        public bool normal;//生成物を法線に向ける
        /// <summary>
        /// Only read for the wall orbit, to choose which side the object turns to.
        /// </summary>
        public DirectionType directionType;

        public Beacon laserFire;//Lazer
        public Beacon laserLanding;
        /// <summary>
        /// Full width the LineRenderer grows to; with zero or less, the grow loop never runs and
        /// isLaserWidth stays false.
        /// </summary>
        public float maxWidth;

        public Beacon auraPos;

        /// <summary>
        /// Selects the teardown coroutine that FadeType starts.
        /// </summary>
        public MiscType fadeType;
        /// <summary>
        /// Loop flag that SetParticleLoops writes onto this object's ParticleSystem and those of
        /// all its children.
        /// </summary>
        public bool motion;

        public float shakeDelay;
        /// <summary>
        /// Axis pattern for the hit shake: all axes, y only or x only.
        /// </summary>
        public ShakeDirection shakeType;

        /// <summary>
        /// RainFall makes PlayHits also start the RainFall coroutine.
        /// </summary>
        public HitType hitType;
        /// <summary>
        /// Prefab scattered by RainFall; when it is null, RainFall exits at once.
        /// </summary>
        public GameObject rainfall;
        /// <summary>
        /// Keeps the RainFall loop running; the loop clears it itself when it hits the spawn count
        /// or the time cap.
        /// </summary>
        private bool isFall;


        /// <summary>
        /// Read differently per effect: Shot spins by it in world space in an endless loop, Aura
        /// adds it on local axes in an endless loop, and Slash uses each component as a random ±
        /// range for a single rotation.
        /// </summary>
        public Vector3 rotate = Vector3.zero;//回転
        public float roteTime = 0.5f;//回転の時間
        public Orbit orbit = Orbit.Forward;//軌道
        public int count = 10;//生成数
        /// <summary>
        /// Multiplies the spacing between successive Direction spawns.
        /// </summary>
        public int frequency = 1;//拡散度
        /// <summary>
        /// At zero or less, Direction spawns every object in one frame; above zero, it is the
        /// real-time gap between spawns. The fades also use it as the delay before shrinking.
        /// </summary>
        public float timeSpawn = 0.01f;//生成間隔
        public bool useObjectForward = true;//オブジェクトの正面を使ってデータを生成するか
        public Vector3 direction = Vector3.forward;//方向
        /// <summary>
        /// Scaled by 0.01 before use, so a noise of 10 gives at most 0.1 of sideways deviation per
        /// axis.
        /// </summary>
        public Vector3 directionNoise = Vector3.zero;//ばらつき
        /// <summary>
        /// Replaced by -(count/2) whenever the wall orbit runs, so a value set in the inspector
        /// does not survive that path.
        /// </summary>
        public float wallOffset = -10;//壁の位置
        public float wallDistance = 2;//壁の位置

        /// <summary>
        /// Seconds the beam takes to grow from 0 to maxWidth; outLaserSpeed is the same for
        /// shrinking.
        /// </summary>
        public float inLaserSpeed = 0.1f;//レーザー速度
        public float outLaserSpeed = 0.1f;//レーザー速度

        /// <summary>
        /// Sweep and hold time for the laser and emission; PlayLaser divides this field in place by
        /// 3 when there are several attackers.
        /// </summary>
        public float irradiationTime = 1;//放射時間
        /// <summary>
        /// Vertical offset added to the aim vector in Emission, which lifts the aim point by that
        /// many units.
        /// </summary>
        public float irradiationAngle = 2;//放射角度

        public Beacon meteorPos = Beacon.Meteor;//発生場所
        public Vector3 randomRotation = Vector3.zero;//ランダム回転
        /// <summary>
        /// Ease for the Shot and Bomb moves.
        /// </summary>
        public Ease easing = Ease.InExpo;//アニメーションのEASE
        public float meteorForce = 300;//逆出の度合い

        /// <summary>
        /// Shake strength, vibrato and randomness passed to DOTween's shake calls; the UI shake
        /// multiplies the strength by 100.
        /// </summary>
        public float vibration = 0.25f;
        public int vibrato = 25;
        public float entropy = 90f;
        public bool sortOrder = true;

        public float magnitude = 4f;
        /// <summary>
        /// Shake length in seconds; fadeOut lets the shake die down toward its end.
        /// </summary>
        public float duration = 0.5f;
        public bool fadeOut = true;

        /// <summary>
        /// A spawn happens when rate is below a roll of 0 to 99, so a rate of 25 spawns on 74 of
        /// the 100 possible rolls.
        /// </summary>
        public int rate = 25;
        public float wait = 0.25f;
        /// <summary>
        /// RainFall stops once the spawn count exceeds this value, so 20 allows 21 spawns.
        /// </summary>
        public int max = 20;

        /// <summary>
        /// Half-width of the square, on x and z around this object, that rainfall is scattered
        /// over.
        /// </summary>
        public float areaSize = 10f;
        public Vector3 areaOffset = Vector3.up;
        /// <summary>
        /// Length of the sink, shrink or alpha fade in the teardown coroutines.
        /// </summary>
        public float miscFadeTime = 0.5f;

        public float lightPower;
        /// <summary>
        /// Lights that Lightings tweens; null entries are skipped.
        /// </summary>
        public List<LightingSetter> setLight = new List<LightingSetter>();

        public float maxIntensity;
        public float minIntensity;
        public float lightLoopTime;
        /// <summary>
        /// Chooses the flicker direction: when true it goes from minIntensity to maxIntensity, when
        /// false the reverse.
        /// </summary>
        public bool loopping;

        [HideInInspector]
        public bool isDestroy;

        /// <summary>
        /// Time.time stamp; RainFall uses it as the start of its lifetime cap.
        /// </summary>
        private float timeTemp;
        /// <summary>
        /// Number of Direction objects spawned so far; PlayDirection resets it, and either its own
        /// loop or DirectionUpdate counts it up to count.
        /// </summary>
        private int counter;

        /// <summary>
        /// Fetched from this object in PlayLaser; LaserControl stops changing width if it becomes
        /// null.
        /// </summary>
        private LineRenderer line;
        /// <summary>
        /// True once LaserControl reaches full width and false again after shrinking to zero;
        /// EndLaser waits on it.
        /// </summary>
        private bool isLaserWidth;
        /// <summary>
        /// Keeps LaserUpdate copying endpoints; EndLaser clears it after the beam has shrunk.
        /// </summary>
        private bool isLaser;
        /// <summary>
        /// Set when more than one attacker fires, which switches the target to beacon 12 and
        /// enables the sideways sweep.
        /// </summary>
        private bool multiLaser;
        /// <summary>
        /// Index 0 is the attacker's guide beacon 6, index 1 the defender's beacon 12 or 6; Laser
        /// and Emission append and then read these indices, so they expect the list to be empty on
        /// entry.
        /// </summary>
        List<Transform> laserPositon = new List<Transform>();

        /// <summary>
        /// Needed by ShakeCamera; it is set by SetCamera or PlayBomb and must be set before a hit
        /// with a UI shaker in Quake mode or a collision.
        /// </summary>
        private Camera cameraObj;
        private ParticlePlayer particlePlayer;
        private GameObject defender;
        private GameObject attacker;
        /// <summary>
        /// When set, PlayHits shakes this object's RectTransform instead of moving the defender.
        /// </summary>
        private GameObject shaker;

        [HideInInspector]
        public bool attSide;

        /// <summary>
        /// Static, so every instance plays through the same object and source, and a new PlaySound
        /// cuts off the clip that is playing.
        /// </summary>
        private static GameObject audioObj;
        private static AudioSource audioSource;

        public enum DirectionType
        {
            Right,
            Left,
        }

        public enum HitType
        {
            Normal,
            RainFall,
        }

        /// <summary>
        /// Only Forward and wall have their own branches; the other values fall back to the
        /// useObjectForward direction.
        /// </summary>
        public enum Orbit
        {
            Liner,
            Forward,
            wall,
            direct,
        }

        public enum ShakeDirection
        {
            Quake,
            Vertical,
            Horizontal,
        }

        public enum LightingType
        {
            amplification,
            attenuation,
            flicker
        }

        /// <summary>
        /// Misc, and any other value without a case, goes to LifetimeDestroy in FadeType.
        /// </summary>
        public enum MiscType
        {
            Misc,
            Obstacle,
            Scaling,
            FadeOut
        }

        /// <summary>
        /// Moments at which CreateSubParticle spawns the matching SubParticle entries.
        /// </summary>
        public enum SubEffects
        {
            Spawn,
            Destroy,
            Collision,
            firing,
            landing
        }
        private void Awake()
        {
        }

        void Start()
        {
        }
        /// <summary>
        /// Set when the effect reaches its hit moment; PlayHits does not set it.
        /// </summary>
        [HideInInspector]
        public bool isHit;
        void Update()
        {
        }

        /// <summary>
        /// Lets Slash and Aura report a hit endDelay seconds after they start, measured in scaled
        /// time unlike the realtime waits elsewhere.
        /// </summary>
        IEnumerator IsHit()
        {
            yield return new WaitForSeconds(endDelay);
            isHit = true;
        }

        /// <summary>
        /// Called on spawned child setters (obstacles, rainfall, sub-particles) to start only their
        /// teardown, because they never get a Play call.
        /// </summary>
        void StartSubParticle()
        {
            FadeType();
        }

        /// <summary>
        /// ユニットの位置を取得する
        /// </summary>
        /// <param name="att">攻撃者</param>
        /// <param name="def">防御者</param>
        public void SetObjectPosison(GameObject att, GameObject def)
        {
            // Must run before any Play method, since they all read attacker.name and defender.
            attacker = att;
            defender = def;
        }

        /// <summary>
        /// The two-argument overload leaves shaker as it was, so a shaker set earlier stays in
        /// effect.
        /// </summary>
        public void SetObjectPosison(GameObject att, GameObject def, GameObject shake)
        {
            attacker = att;
            defender = def;
            shaker = shake;
        }

        /// <summary>
        /// Waits endDelay in real time, emits the Destroy sub-particles, then destroys the object
        /// behind a wait on isDestroy.
        /// </summary>
        IEnumerator DurationDestroy()
        {
            CDebug.Logx(CDEnum.BTL, "DurationDestroy(" + gameObject.name + ")");

            // endDelay秒後にこのスクリプトのゲームオブジェクトごと消去
            yield return new WaitForSecondsRealtime(endDelay);
            // Passing true records isDestroy = true, even when there are no sub-particles.
            CreateSubParticle(SubEffects.Destroy, transform.position, transform.rotation, true);

            //消す命令が出るまで止まる
            yield return new WaitForSecondsSkipFunc(-1, () => !isDestroy);
            // Kills the transform's tweens first, so endless rotations or moves do not keep
            // running on a destroyed transform.
            gameObject.transform.DOKill();
            Destroy(gameObject);
        }

        /// <summary>
        /// Like DurationDestroy, but the first wait is lifetime + endDelay; with 2 and 0.1 that is
        /// 2.1 real seconds.
        /// </summary>
        IEnumerator LifetimeDestroy()
        {
            CDebug.Logx(CDEnum.BTL, "LifetimeDestroy(" + gameObject.name + ")");

            // endDelay秒後にこのスクリプトのゲームオブジェクトごと消去
            yield return new WaitForSecondsRealtime(lifetime + endDelay);
            CreateSubParticle(SubEffects.Destroy, transform.position, transform.rotation, true);

            //消す命令が出るまで止まる
            yield return new WaitForSecondsSkipFunc(-1, () => !isDestroy);
            gameObject.transform.DOKill();
            Destroy(gameObject);
        }

        /// <summary>
        /// すべてのDoTweenのアニメーション動作を強制的に完了までもっていかせます
        /// </summary>
        public void DOTweenCompleteAll()
        {
            // DOTween.CompleteAll acts on every active tween, not only this object's.
            DOTween.CompleteAll(false);
        }

        /// <summary>
        /// 弾道エフェクト
        /// 発射点から着弾点に向かって飛んでいき着弾する弾のエフェクト汎用
        /// </summary>
        /// <param name="pp">参照</param>
        public void PlayShot(ParticlePlayer pp)
        {
            // Lowered in the OnComplete below, so the count stays raised for the whole flight.
            pp.isPlayParticle += 1;
            PlaySound();
            Lightings();

            CDebug.Logx(CDEnum.BTL, "PlayShot() ATT:" + attacker.name + " DEF:" + defender);
            // The target is read once here, so the shot does not follow a defender that moves
            // during the flight.
            var moveTemp = defender.GetComponent<UnitMotionControl>().guideBeacons[(int)beacon].position;
            Vector3 newPos = moveTemp + new Vector3(
                UnityEngine.Random.Range(-moveNoise.x, moveNoise.x),
                UnityEngine.Random.Range(-moveNoise.y, moveNoise.y),
                UnityEngine.Random.Range(-moveNoise.z, moveNoise.z));
            // Faces the object at the noisy target before moving, so the particle direction
            // matches the flight.
            this.transform.rotation = Quaternion.LookRotation(newPos - this.transform.position);
            // Endless incremental spin; it only stops when DurationDestroy kills the transform's
            // tweens.
            if (this.rotate != Vector3.zero)
            {
                this.transform
                    .DORotate(rotate, roteTime, RotateMode.FastBeyond360)
                    .SetEase(Ease.Linear)
                    .SetLoops(-1, LoopType.Incremental);
            }
            this.transform
                    .DOMove(newPos, moveSpeed)
                    .SetEase(easing)
                    .OnStart(() =>
                    {
                        // Firing effects face from the target back toward the object, opposite to
                        // its flight direction.
                        CreateSubParticle(SubEffects.firing, this.transform.position, Quaternion.LookRotation(this.transform.position - newPos));
                    })
                    .OnComplete(() =>
                    {
                        CreateSubParticle(SubEffects.landing, this.transform.position, this.transform.rotation);
                        // Teardown starts at landing, and isHit and the counter are updated in the
                        // same callback.
                        StartCoroutine(DurationDestroy());
                        isHit = true;
                        pp.isPlayParticle -= 1;
                    });
        }

        /// <summary>
        /// Spawns count obstacles along a line, all at once or spaced in time, then tears down via
        /// LifetimeDestroy.
        /// </summary>
        public void PlayDirection(ParticlePlayer pp)
        {
            particlePlayer = pp; particlePlayer.isPlayParticle += 1;
            PlaySound();
            Lightings();

            CDebug.Logx(CDEnum.BTL, "PlayDirection() ATT:" + attacker.name + " DEF:" + defender);
            counter = 0;
            Vector3 directionTemp = Vector3.forward;

            // Records the start time; timeTemp is also restamped after each timed spawn.
            timeTemp = Time.time;

            if (timeSpawn <= 0)
            {
                for (int i = 0; i < count; i++)
                {
                    if (useObjectForward) directionTemp = transform.forward;
                    // Forward re-aims at the defender's guide beacon 1 on every pass and overrides
                    // the useObjectForward direction.
                    if (this.orbit == Orbit.Forward) directionTemp = (defender.GetComponent<UnitMotionControl>().guideBeacons[1].transform.position - transform.position).normalized;
                    if (this.orbit == Orbit.wall)
                    {
                        // count 10 gives -5 and count 7 gives -3, because the integer division
                        // drops the remainder.
                        wallOffset = -(int)(count / 2);
                        directionTemp = transform.position + transform.forward * wallDistance + transform.right * wallOffset;
                        // Reassigns the object's forward to its current right or left on every
                        // pass, which also changes the transform.forward used in the spawn offset
                        // below.
                        transform.forward = this.directionType == DirectionType.Right ? transform.right : -transform.right;
                    }
                    // The offset grows with counter; with forward and directionTemp both (0,0,1)
                    // and frequency 1, spawns land 1, 2, 3 and so on units ahead.
                    DirectionSpawn(transform.forward + (directionTemp * frequency * counter));
                    counter++;
                }
                // In this branch the hit, the teardown and the counter decrement all happen in the
                // same frame as the spawns.
                isHit = true;
                StartCoroutine(LifetimeDestroy());
                particlePlayer.isPlayParticle -= 1;
            }
            else
            {
                // DirectionUpdate finishes the spawning, sets isHit and lowers the counter.
                StartCoroutine(DirectionUpdate());
            }
        }

        IEnumerator DirectionUpdate()
        {
            Vector3 directionTemp = Vector3.forward;
            if (timeSpawn > 0)
            {
                // One spawn per timeSpawn real seconds; counter continues from PlayDirection's
                // reset, so count 10 with 0.05 takes about half a second.
                while (counter < count)
                {
                    if (this.orbit == Orbit.Forward) directionTemp = (defender.GetComponent<UnitMotionControl>().guideBeacons[1].transform.position - this.transform.position).normalized;
                    else if (orbit == Orbit.wall) directionTemp = this.GetComponent<ParticleSetter>().directionType == DirectionType.Right ? this.transform.right : -this.transform.right;
                    else if (useObjectForward) directionTemp = this.transform.forward + new Vector3(this.transform.right.x * UnityEngine.Random.Range(-directionNoise.x, directionNoise.x), this.transform.right.y * UnityEngine.Random.Range(-directionNoise.y, directionNoise.y), this.transform.right.z * UnityEngine.Random.Range(-directionNoise.z, directionNoise.z)) * 0.01f;
                    // Same offset formula as the instant path, so both modes produce the same
                    // spacing.
                    DirectionSpawn(transform.forward + (directionTemp * frequency * counter));
                    counter++;
                    // Real-time wait, so the spacing is unaffected by Time.timeScale.
                    yield return new WaitForSecondsRealtime(timeSpawn);
                    timeTemp = Time.time;
                }
                isHit = true;
            }
            // Runs after the loop, so teardown is delayed by the whole spawn time plus lifetime
            // and endDelay.
            StartCoroutine(LifetimeDestroy());
            particlePlayer.isPlayParticle -= 1;
        }

        /// <summary>
        /// position arrives as an offset from this object and is converted to world space here.
        /// </summary>
        void DirectionSpawn(Vector3 position)
        {
            if (obstacle != null)
            {
                position += transform.position;
                var rotateTemp = this.transform.rotation;

                //法線に向ける
                if (!fixRotation) rotateTemp = obstacle.transform.rotation;

                // The rotation is this object's when fixRotation is true and the prefab's
                // otherwise; normal then overrides it with this object's forward.
                var objTemp = Instantiate(obstacle, position, rotateTemp);
                if (normal) objTemp.transform.forward = transform.forward;

                // Only Misc-type children start their own teardown here; children of other types
                // are left to run as they are.
                if (objTemp.GetComponent<ParticleSetter>() && objTemp.GetComponent<ParticleSetter>().lavel == ParticleSetter.Lavel.Misc) objTemp.GetComponent<ParticleSetter>().StartSubParticle();
            }
        }


        /// <summary>
        /// c is the number of attackers; more than one makes a multi-laser, which aims at beacon 12
        /// and sweeps sideways.
        /// </summary>
        public void PlayLaser(int c, ParticlePlayer pp)
        {
            particlePlayer = pp; particlePlayer.isPlayParticle += 1;

            PlaySound();
            Lightings();
            if (c > 1)
            {
                multiLaser = true;
                // The division changes the field itself, so 1.5 becomes 0.5 and a second multi
                // call on the same instance would give about 0.17.
                irradiationTime = irradiationTime / 3;
            }

            List<GameObject> first = new List<GameObject>();
            List<GameObject> end = new List<GameObject>();

            CDebug.Logx(CDEnum.BTL, "PlayLaser() ATT:" + attacker.name + " DEF:" + defender);
            line = GetComponent<LineRenderer>();
            laserPositon.Add(attacker.GetComponent<UnitMotionControl>().guideBeacons[6]);
            if (multiLaser) laserPositon.Add(defender.GetComponent<UnitMotionControl>().guideBeacons[12]);
            else laserPositon.Add(defender.GetComponent<UnitMotionControl>().guideBeacons[6]);
            // The firing effects face along the beam, from the attacker's beacon toward the target
            // beacon.
            var roatetTemp = Quaternion.LookRotation(laserPositon[1].position - laserPositon[0].position + new Vector3(0, 0, 0));
            // CreateSubParticle can return null, so an empty list stands in for it before
            // AddRange.
            first.AddRange(CreateSubParticle(SubEffects.firing, laserPositon[0].position, roatetTemp) ?? new List<GameObject>());
            end.AddRange(CreateSubParticle(SubEffects.landing, laserPositon[1].position, this.transform.rotation) ?? new List<GameObject>());
            if (multiLaser)
            {
                foreach (var e in end) EffectData.SetSortingOrderMinus(4, e);
            }
            // The grow and the timeline start together; EndLaser waits for the grow to reach full
            // width through isLaserWidth.
            StartCoroutine(LaserControl(true));
            StartCoroutine(EndLaser(c, laserPositon, first, end));
        }

        //レーザーの幅を伸ばし縮めします
        IEnumerator LaserControl(bool b)
        {
            // Grows when b is true and shrinks when false; each step is applied once per frame.
            float startwidth;
            if (b)
            {
                isLaser = true;
                startwidth = 0;
                while (startwidth < maxWidth && line != null)
                {
                    // Grows by maxWidth/inLaserSpeed per second; with maxWidth 1 and inLaserSpeed
                    // 0.1, that is 10 per second, or about 0.17 per frame at 60 fps, so full width
                    // in about 6 frames.
                    startwidth += (maxWidth / inLaserSpeed * Time.deltaTime);
                    if (startwidth >= maxWidth)
                    {
                        startwidth = maxWidth;
                        isLaserWidth = true;
                    }
                    // Start and end width stay equal, so the beam has a uniform thickness.
                    line.startWidth = startwidth;
                    line.endWidth = startwidth;
                    yield return null;
                }
            }
            else
            {
                // The shrink always starts from maxWidth, whatever width the beam actually has.
                startwidth = maxWidth;
                while (startwidth > 0 && line != null)
                {
                    startwidth -= (maxWidth / outLaserSpeed * Time.deltaTime);
                    if (startwidth <= 0)
                    {
                        startwidth = 0;
                        isLaserWidth = false;
                    }
                    line.startWidth = startwidth;
                    line.endWidth = startwidth;
                    yield return null;
                }
            }
        }
        //レーザーを終わらせます
        IEnumerator EndLaser(int c, List<Transform> pos, List<GameObject> first, List<GameObject> end)
        {
            // Keeps the defender beacon's start position, because the sweep moves that shared
            // transform and it is put back at the end.
            var old = pos[1].position;
            // Starts the endpoint tracking alongside the rest of this method; it stops when
            // isLaser is cleared below.
            StartCoroutine(LaserUpdate(pos));
            //マルチレーザーのとき別動きさせたいので変更する
            yield return new WaitForSecondsSkipFunc(-1, () => !isLaserWidth);

            if (multiLaser)
            {
                // attSide true sweeps toward -x, otherwise toward +x, 12 units over
                // irradiationTime.
                int plus = -12;
                if (!attSide) plus = 12;

                foreach (var e in end)
                {
                    e.transform.DOMoveX(e.transform.position.x + plus, this.irradiationTime).SetEase(Ease.Linear);
                }
                foreach (var f in first)
                {
                    // Mirrors each firing effect's yaw over the sweep, for example 30° to -30°, so
                    // it follows the moving end.
                    Vector3 pos1 = f.transform.rotation.eulerAngles;
                    f.transform
                        .DORotate(new Vector3(pos1.x, -pos1.y, pos1.z), this.irradiationTime)
                        .SetEase(Ease.Linear);
                }
                // Moving the beacon transform drags the beam end, because LaserUpdate reads it
                // every frame.
                pos[1]
                    .DOMoveX(pos[1].transform.position.x + plus, this.irradiationTime)
                    .SetEase(Ease.Linear);
            }
            yield return new WaitForSecondsRealtime(irradiationTime);//照射時間
            // Waiting on the shrink coroutine keeps the beam visible at full width for
            // irradiationTime before it narrows.
            yield return StartCoroutine(LaserControl(false));
            yield return new WaitForSecondsRealtime(attackDelay);
            isHit = true;
            // Clearing this ends LaserUpdate, and only then are the endpoint effects destroyed.
            isLaser = false;
            foreach (var f in first)
            {
                if (f) Destroy(f);
            }
            foreach (var e in end)
            {
                if (e) Destroy(e);
            }
            // Restores the defender beacon that the sweep moved, so later effects that aim at it
            // are not offset by 12.
            if (multiLaser) pos[1].position = old;
            // The object lingers endDelay seconds after the counter is lowered on the next line.
            Destroy(gameObject, endDelay);
            particlePlayer.isPlayParticle -= 1;
        }

        IEnumerator LaserUpdate(List<Transform> pos)
        {
            while (isLaser)
            {
                // Copying both endpoints each frame lets the beam follow moving units and the
                // multi-laser sweep.
                line.SetPosition(0, pos[0].position);
                line.SetPosition(1, pos[1].position);
                yield return null;
            }
        }

        /// <summary>
        /// 放射攻撃
        /// </summary>
        /// <param name="c">Attacker人数</param>
        /// <param name="p">
        /// プレイヤー：TRUE
        /// 敵：FALSE
        /// </param>
        /// <param name="pp">参照</param>
        public void PlayEmission(int c, bool p, ParticlePlayer pp)
        {
            // Same beacon setup as PlayLaser, but it aims this object's rotation instead of
            // drawing a line, and it does not divide irradiationTime.
            particlePlayer = pp; particlePlayer.isPlayParticle += 1;

            PlaySound();
            Lightings();
            if (c > 1)
            {
                multiLaser = true;
            }

            List<GameObject> first = new List<GameObject>();
            List<GameObject> end = new List<GameObject>();
            CDebug.Logx(CDEnum.BTL, "PlayEmission() ATT:" + attacker.name + " DEF:" + defender);//debugチェック
            laserPositon.Add(attacker.GetComponent<UnitMotionControl>().guideBeacons[6]);
            if (multiLaser) laserPositon.Add(defender.GetComponent<UnitMotionControl>().guideBeacons[12]);
            else laserPositon.Add(defender.GetComponent<UnitMotionControl>().guideBeacons[6]);
            // Endpoint effects are only made when sub-particles exist, so first and end may stay
            // empty.
            if (subParticles.Count > 0)
            {
                var roatetTemp = Quaternion.LookRotation(laserPositon[1].position - laserPositon[0].position + new Vector3(0, 0, 0));
                first.AddRange(CreateSubParticle(SubEffects.firing, laserPositon[0].position, roatetTemp));
                end.AddRange(CreateSubParticle(SubEffects.landing, laserPositon[1].position, this.transform.rotation));
                if (multiLaser)
                {
                    foreach (var e in end) EffectData.SetSortingOrderMinus(4, e);
                }
            }
            // The (0, irradiationAngle, 0) lift tilts the emission upward; with 2, it aims 2 units
            // above the target beacon.
            this.transform.rotation = Quaternion.LookRotation(laserPositon[1].position - laserPositon[0].position + new Vector3(0, irradiationAngle, 0));
            StartCoroutine(EndEmission(p, first, end));
        }

        //放射攻撃を終わらせます
        IEnumerator EndEmission(bool p, List<GameObject> first, List<GameObject> end)
        {
            // In single-target mode, this only holds for irradiationTime and then cleans up.
            if (multiLaser)
            {
                if (p)
                {
                    // The player side mirrors its yaw across the sweep, the same way EndLaser
                    // turns its firing effects.
                    var roatetTemp = this.transform.rotation;
                    var eulerTemp = roatetTemp.eulerAngles;
                    this.transform
                        .DORotate(new Vector3(eulerTemp.x, -eulerTemp.y, eulerTemp.z), this.irradiationTime)
                        .SetEase(Ease.Linear);
                } else
                {
                    //突撃地点に方を向ける
                    var movePos = GameObject.Find("AllLaserEnd").transform.position;
                    // Aims at the scene object "AllLaserEnd", found by name, with the same upward
                    // lift; GameObject.Find returns null when no such object exists.
                    var lookEuler = Quaternion.LookRotation(movePos - laserPositon[0].position + new Vector3(0, irradiationAngle, 0)).eulerAngles;
                    this.transform
                        .DORotate(new Vector3(lookEuler.x, lookEuler.y, lookEuler.z), this.irradiationTime)
                        .SetEase(Ease.Linear);
                }
                int plus;
                // The opposite sign to EndLaser: here attSide true moves the landing effects
                // toward +x.
                if(attSide) plus = 12;
                else plus = -12;
                foreach (var e in end)
                {
                    e.transform.DOMoveX(e.transform.position.x + plus, this.irradiationTime).SetEase(Ease.Linear);
                }
                foreach (var f in first)
                {
                    var roatetTemp = f.transform.rotation;
                    var eulerTemp = roatetTemp.eulerAngles;
                    f.transform
                        .DORotate(
                            new Vector3(eulerTemp.x, -eulerTemp.y, eulerTemp.z),
                            irradiationTime)
                        .SetEase(Ease.Linear);
                }
            }
            // Real-time wait, which also lets the DORotate tweens above finish before cleanup.
            yield return new WaitForSecondsRealtime(irradiationTime);//照射時間
            isHit = true;
            foreach (var f in first)
            {
                if (f) Destroy(f);
            }
            foreach (var e in end)
            {
                if (e) Destroy(e);
            }
            // Unlike the laser, no beacon was moved, so nothing is restored.
            Destroy(gameObject, endDelay);
            particlePlayer.isPlayParticle -= 1;
        }


        /// <summary>
        /// スラッシュの再生
        /// </summary>
        /// <param name="pp">参照</param>
        public void PlaySlash(ParticlePlayer pp)
        {
            // Places the slash at a noisy point on the defender, gives it a random tilt and leaves
            // the rest to FadeType.
            pp.isPlayParticle += 1;
            //サウンド再生
            PlaySound();
            Lightings();

            CDebug.Logx(CDEnum.BTL, "PlaySlash() ATT:" + attacker.name + " DEF:" + defender);

            // Moves the object itself onto the defender's beacon plus random noise within
            // ±moveNoise per axis.
            transform.position = defender.GetComponent<UnitMotionControl>().guideBeacons[(int)beacon].position + new Vector3(
                UnityEngine.Random.Range(-moveNoise.x, moveNoise.x),
                UnityEngine.Random.Range(-moveNoise.y, moveNoise.y),
                UnityEngine.Random.Range(-moveNoise.z, moveNoise.z));

            if (rotate != Vector3.zero)
            {
                // One-off random tilt: rotate (0,0,45) gives a z rotation anywhere between -45°
                // and 45°.
                transform.Rotate(new Vector3(
                    UnityEngine.Random.Range(-rotate.x, rotate.x),
                    UnityEngine.Random.Range(-rotate.y, rotate.y),
                    UnityEngine.Random.Range(-rotate.z, rotate.z)));
            }

            // isHit comes endDelay seconds later, not now.
            StartCoroutine(IsHit());

            CreateSubParticle(SubEffects.firing, transform.position, transform.rotation);

            FadeType();
            // The counter is lowered at once, before the fade or destroy coroutine has run.
            pp.isPlayParticle -= 1;
        }
        /// <summary>
        /// 攻撃ヒットエフェクト  
        /// </summary> 
        /// <param name="pp">参照</param>
        /// <param name="sw">振動のON/OFF</param>
        public void PlayHits(ParticlePlayer pp, bool sw)
        {
            // Optionally shakes either the defender or the UI shaker, may start RainFall, spawns
            // firing sub-particles and starts teardown.
            pp.isPlayParticle += 1;

            PlaySound();
            Lightings();

            CDebug.Logx(CDEnum.BTL, "PlayHits() ATT:" + attacker.name + " DEF:" + defender + " Shaker:" + shaker +" sw:"+sw);

            if (sw)
            {
                // A null shaker (checked with IsNull) means shaking the defender's world position
                // in world units.
                if (shaker.IsNull())
                {
                    // Completes any earlier tween on the defender first, so a previous shake's
                    // reset runs and the captured pos is the resting position.
                    defender.transform.DOComplete();
                    Vector3 pos = defender.transform.position;
                    switch (shakeType)
                    {
                        case ShakeDirection.Quake:
                            defender.transform
                                .DOShakePosition(duration, vibration, vibrato, entropy, false, fadeOut)
                                .SetDelay(shakeDelay)
                                .OnComplete(() =>
                                {
                                    ResetPositon(pos);
                                });
                            break;
                        case ShakeDirection.Vertical:
                            defender.transform
                                .DOShakePosition(duration, new Vector3(0, vibration, 0), vibrato, entropy, false, fadeOut)
                                .SetDelay(shakeDelay)
                                .OnComplete(() =>
                                {
                                    ResetPositon(pos);
                                });
                            break;
                        case ShakeDirection.Horizontal:
                            defender.transform
                                .DOShakePosition(duration, new Vector3(vibration, 0, 0), vibrato, entropy, false, fadeOut)
                                .SetDelay(shakeDelay)
                                .OnComplete(() =>
                                {
                                    ResetPositon(pos);
                                });
                            break;
                    }
                }
                else
                {
                    shaker.GetComponent<RectTransform>().DOComplete();
                    Vector3 pos = shaker.GetComponent<RectTransform>().position;
                    switch (shakeType)
                    {
                        case ShakeDirection.Quake:
                            // Anchor shakes are in UI units, so the strength is multiplied by 100;
                            // a vibration of 0.25 becomes 25.
                            shaker.GetComponent<RectTransform>()
                                .DOShakeAnchorPos(duration, vibration * 100, vibrato, entropy, false, fadeOut)
                                .SetDelay(shakeDelay)
                                .OnComplete(() =>
                                {
                                    ResetPositonShake(pos);
                                });
                            // Only the Quake case with a shaker also shakes the camera, at half
                            // strength; cameraObj must already be set.
                            ShakeCamera(duration, vibration / 2);
                            break;
                        case ShakeDirection.Vertical:
                            shaker.GetComponent<RectTransform>()
                                .DOShakeAnchorPos(duration, new Vector3(0, vibration, 0) * 100, vibrato, entropy, false, fadeOut)
                                .SetDelay(shakeDelay)
                                .OnComplete(() =>
                                {
                                    ResetPositonShake(pos);
                                });
                            break;
                        case ShakeDirection.Horizontal:
                            shaker.GetComponent<RectTransform>()
                                 .DOShakeAnchorPos(duration, new Vector3(vibration, 0, 0) * 100, vibrato, entropy, false, fadeOut)
                                 .SetDelay(shakeDelay)
                                 .OnComplete(() =>
                                 {
                                     ResetPositonShake(pos);
                                 });
                            break;
                    }
                }
            }

            // RainFall keeps spawning after this method returns, until its count or time cap is
            // reached.
            if(hitType == HitType.RainFall)
            {
                isFall = true;
                StartCoroutine(RainFall());
            }
            CreateSubParticle(SubEffects.firing, this.transform.position, this.transform.rotation);

            // The counter is lowered before any shake or rain has finished.
            FadeType();
            pp.isPlayParticle -= 1;
        }

        /// <summary>
        /// Called from the shake OnComplete to snap the defender back to where it was before the
        /// shake.
        /// </summary>
        void ResetPositon(Vector3 p)
        {
            defender.transform.position = p;
        }

        void ResetPositonShake(Vector3 p)
        {
            shaker.GetComponent<RectTransform>().position = p;
        }

        /// <summary>
        /// 攻撃ヒットエフェクト - プレビュー
        /// </summary>
        /// <param name="sw">振動のON/OFF</param>
        public void PlayHits(bool sw)
        {
            // Preview version: it does not touch a ParticlePlayer, always shakes the defender on
            // all axes and does not complete earlier tweens first.
            PlaySound();
            Lightings();
            // Captured before the shake, so OnComplete can put the defender back.
            var pos = defender.transform.position;

            CDebug.Logx(CDEnum.BTL, "PlayHits() ATT:" + attacker.name + " DEF:" + defender);

            if (sw)
            {
                defender.transform
                    .DOShakePosition(duration, vibration, vibrato, entropy, false, fadeOut)
                    .SetDelay(shakeDelay)
                        .OnComplete(() =>
                        {
                            ResetPositon(pos);
                        });
            }

            if (hitType == HitType.RainFall)
            {
                isFall = true;
                StartCoroutine(RainFall());
            }
            CreateSubParticle(SubEffects.firing, this.transform.position, this.transform.rotation);

            FadeType();
        }

        /// <summary>
        /// c is the camera object; it is stored so later camera shakes have a target.
        /// </summary>
        public void PlayBomb(GameObject c, ParticlePlayer pp)
        {
            pp.isPlayParticle += 1;
            PlaySound();
            Lightings();
            SetCamera(c);
            CDebug.Logx(CDEnum.BTL, "PlayBomb(moveSpeed:" + moveSpeed +") ATT:" + attacker.name + " DEF:" + defender);
            // Random tilt within ±randomRotation per axis, applied once before the drop.
            transform.Rotate(new Vector3(
                        UnityEngine.Random.Range(-randomRotation.x, randomRotation.x),
                        UnityEngine.Random.Range(-randomRotation.y, randomRotation.y),
                        UnityEngine.Random.Range(-randomRotation.z, randomRotation.z)));
            // Falls onto the defender's beacon over moveSpeed seconds with the ease easing (InExpo
            // by default), without noise.
            this.transform
                    .DOMove(defender.GetComponent<UnitMotionControl>().guideBeacons[(int)beacon].position, moveSpeed)
                    .SetEase(easing)
                    .OnStart(() =>
                    {
                        CreateSubParticle(SubEffects.firing, this.transform.position, this.transform.rotation);
                    })
                    .OnComplete(() =>
                    {
                        CreateSubParticle(SubEffects.landing, this.transform.position, this.transform.rotation);
                        // Teardown at impact uses LifetimeDestroy, so the object stays lifetime +
                        // endDelay seconds after landing.
                        StartCoroutine(LifetimeDestroy());
                        isHit = true;
                        pp.isPlayParticle -= 1;
                    });
        }

        /// <summary>
        /// Spawns the firing sub-particles at this object's current place, optionally spins it
        /// forever, then starts the fade and the delayed hit.
        /// </summary>
        public void PlayAura(ParticlePlayer pp)
        {
            pp.isPlayParticle += 1;
            PlaySound();
            Lightings();

            CDebug.Logx(CDEnum.BTL, "PlayAura() ATT:" + attacker.name + " DEF:" + defender);

            CreateSubParticle(SubEffects.firing, this.transform.position, this.transform.rotation);

            if (this.rotate != Vector3.zero)
            {
                // LocalAxisAdd with incremental loops keeps adding rotate every roteTime seconds,
                // which gives a steady spin.
                this.transform
                    .DORotate(this.rotate, roteTime, RotateMode.LocalAxisAdd)
                    .SetEase(Ease.Linear)
                    .SetLoops(-1, LoopType.Incremental);
            }
            FadeType();
            StartCoroutine(IsHit());
            pp.isPlayParticle -= 1;
        }

        /// <summary>
        /// Scatters rainfall prefabs around this object every wait seconds until the count or time
        /// cap is reached.
        /// </summary>
        IEnumerator RainFall()
        {
            if (rainfall)
            {
                timeTemp = Time.time;
                int v = 0;
                while (isFall)
                {
                    // Each pass is a single roll against rate, so the number of spawns per second
                    // depends on both rate and wait.
                    if (rate < UnityEngine.Random.Range(0, 100))
                    {
                        // Uniform in a 2×areaSize square on x and z, shifted by areaOffset (one
                        // unit up by default).
                        Vector3 posTemp = this.transform.position + new Vector3(UnityEngine.Random.Range(-areaSize, areaSize), 0, UnityEngine.Random.Range(-areaSize, areaSize)) + areaOffset;
                        var objTemp = Instantiate(rainfall, posTemp, rainfall.transform.rotation);
                        EffectData.SetSortingOrder(0 ,objTemp);
                        // Spawned rainfall that has a setter starts its own teardown, because it
                        // gets no Play call.
                        if (objTemp.GetComponent<ParticleSetter>()) objTemp.GetComponent<ParticleSetter>().StartSubParticle();
                        v += 1;
                    }
                    yield return new WaitForSecondsRealtime(wait);
                    // The count is checked after the increment; the time cap uses scaled
                    // Time.time, while the wait between passes is real time.
                    if (v > max || Time.time > timeTemp + lifetime) isFall = false;
                }
            }
        }

        /// <summary>
        /// After lifetime, sinks the object 1 unit relative to where it is and shrinks it to zero
        /// over miscFadeTime, with the shrink delayed by timeSpawn; landing sub-particles and
        /// DurationDestroy follow when the shrink completes.
        /// </summary>
        IEnumerator FadeToGround()
        {
            CDebug.Logx(CDEnum.BTL, "FadeToGround(" + lifetime + ")");
            yield return new WaitForSecondsRealtime(lifetime); //　待つ

            //地中に潜る
            this.transform.DOMoveY(-1, miscFadeTime).SetRelative();
            //縮小
            this.transform
                .DOScale(0, miscFadeTime)
                .SetDelay(timeSpawn)
                .OnComplete(() =>
                {
                    CreateSubParticle(SubEffects.landing, this.transform.position, this.transform.rotation);
                    StartCoroutine(DurationDestroy());
                });
        }

        /// <summary>
        /// Same as FadeToGround without the sink: after lifetime, it shrinks to zero and then
        /// spawns landing sub-particles and tears down.
        /// </summary>
        IEnumerator FadeToScaling()
        {
            CDebug.Logx(CDEnum.BTL, "FadeToScaling(" + lifetime + ")");
            yield return new WaitForSecondsRealtime(lifetime); //　待つ
            this.transform
                .DOScale(0, miscFadeTime)
                .SetDelay(timeSpawn)
                .OnComplete(() =>
                {
                    CreateSubParticle(SubEffects.landing, this.transform.position, this.transform.rotation);
                    StartCoroutine(DurationDestroy());
                });
        }

        /// <summary>
        /// Fades the alpha of every particle material on this object and its children, waits for
        /// the fades, then spawns Destroy sub-particles and tears down.
        /// </summary>
        IEnumerator FadeOut()
        {
            CDebug.Logx(CDEnum.BTL, "FadeOut(" + lifetime + ")");
            yield return new WaitForSecondsRealtime(lifetime); //　待つ

            // The object is added to its own child list so its own ParticleSystem fades too.
            List<GameObject> children = GetAllChildren.GetAll(this.gameObject);
            children.Add(this.gameObject);

            // Counts the running fades: each one adds one and takes one away when it completes,
            // and the wait below is keyed on it.
            int wait = 0;
            foreach (var f in children)
            {
                ParticleSystem particle;
                // Assignment inside the condition: objects without a ParticleSystem give null and
                // are skipped.
                if (particle = f.GetComponent<ParticleSystem>())
                {
                    // Renderer.material gives this renderer its own material instance, so the fade
                    // does not change the shared asset.
                    Material mat = particle.transform.GetComponent<Renderer>().material;
                    // _TintColor is tried before _Color; a material with neither is not faded and
                    // does not count toward the wait.
                    if (mat.HasProperty("_TintColor"))
                    {
                        wait++;
                        mat.
                            DOFade(0, "_TintColor", miscFadeTime)
                            .SetEase(Ease.Linear)
                            .OnComplete(() =>
                            {
                                wait--;
                            });
                    }
                    else if (mat.HasProperty("_Color"))
                    {
                        wait++;
                        mat
                            .DOFade(0, miscFadeTime)
                            .SetEase(Ease.Linear)
                            .OnComplete(() =>
                            {
                                wait--;
                            });
                    }
                }
            }
            // ３：フェード終了まで待つ
            yield return new WaitForSecondsSkipFunc(-1, () => 0 < wait);
            CDebug.Logx(CDEnum.BTL, "フェード終了");

            // ４：消す、子パーティクル生成
            CreateSubParticle(SubEffects.Destroy, this.transform.position, this.transform.rotation);
            // DurationDestroy emits the Destroy sub-particles again after endDelay, so this path
            // spawns them twice.
            StartCoroutine(DurationDestroy());
        }

        /// <summary>
        /// Spawn sub-particles use Quaternion.identity, which CreateSubParticle replaces with each
        /// prefab's own rotation.
        /// </summary>
        public void CreateSpawn()
        {
            CreateSubParticle(SubEffects.Spawn, transform.position, Quaternion.identity);
        }

        /// <summary>
        /// Shared by the trigger and collision callbacks; it needs cameraObj to be set because it
        /// shakes the camera for 0.5 seconds.
        /// </summary>
        void OnCollisionHitSpawn()
        {
            CreateSubParticle(SubEffects.Collision, transform.position, Quaternion.identity);
            ShakeCamera(0.5f, vibration);
        }
        void OnTriggerEnter(Collider other)
        {
            OnCollisionHitSpawn();
        }
        void OnCollisionEnter(Collision collision)
        {
            OnCollisionHitSpawn();
        }

        public void SetCamera(GameObject c)
        {
            cameraObj = c.GetComponent<Camera>();
        }

        /// <summary>
        /// Uses a fixed vibrato of 25 and randomness of 50, and the snapping flag is set to true.
        /// </summary>
        void ShakeCamera(float dur, float vib)
        {
            cameraObj
                .DOShakePosition(
                    dur,
                    vib,
                    25,
                    50,
                    true)
                .OnComplete(() =>
                {
                    // Snaps the camera back to its parent's origin, which assumes that is its rest
                    // position.
                    cameraObj.transform.localPosition = Vector3.zero;
                });
        }

        /// <summary>
        /// The entry point for teardown used by Slash, Hits, Aura and StartSubParticle.
        /// </summary>
        public void FadeType()
        {
            switch (this.fadeType)
            {
                case MiscType.Obstacle:
                    StartCoroutine(FadeToGround());
                    break;
                case MiscType.Scaling:
                    StartCoroutine(FadeToScaling());
                    break;
                case MiscType.FadeOut:
                    StartCoroutine(FadeOut());
                    break;
                default:
                    StartCoroutine(LifetimeDestroy());
                    break;
            }
        }

        /// <summary>
        /// Starts one tween per light; its length is lifetime or lightLoopTime scaled by the
        /// setter's own rate.
        /// </summary>
        public void Lightings()
        {
            foreach (var e in setLight)
            {
                //スキップ
                if (e.IsNull()) continue;
                switch (e.type)
                {
                    case LightingType.amplification:
                        // With lifetime 2 and e.rate 0.5, the light reaches maxIntensity in 1
                        // second.
                        e.light
                            .DOIntensity(maxIntensity, (lifetime * e.rate))
                            .SetEase(Ease.Linear);
                        break;
                    case LightingType.attenuation:
                        e.light
                            .DOIntensity(minIntensity, (lifetime * e.rate))
                            .SetEase(Ease.Linear);
                        break;
                    case LightingType.flicker:
                        float min; float max;
                        if (loopping)
                        {
                            min = minIntensity;
                            max = maxIntensity;
                        }
                        else
                        {
                            min = maxIntensity;
                            max = minIntensity;
                        }
                        // Sets the start value first so the yoyo always swings between the two
                        // bounds; this loop never ends on its own.
                        e.light.intensity = min;
                        e.light
                            .DOIntensity(max, lightLoopTime * e.rate)
                            .SetEase(Ease.Linear)
                            .SetLoops(-1, LoopType.Yoyo);
                        break;
                }
            }
        }

        // 子パーティクル生成 
        public List<GameObject> CreateSubParticle(SubEffects timing, Vector3 pos, Quaternion rote, bool destroy = false)
        {
            // Callers must handle null here; isDestroy is still recorded before returning.
            if (subParticles.Count == 0)
            {
                //destroyフラグ登録
                isDestroy = destroy;
                return null;
            }

            List<GameObject> returnObjList = new List<GameObject>();
            GameObject TempObj;// 一時的に保存する変数
            foreach (var e in subParticles)
            {
                if (e.IsNull()) continue;
                // An identity rote is taken to mean "use the prefab's rotation"; the replaced rote
                // is kept for later entries in the same call.
                if (timing == e.type)
                {
                    //リセットの値で作成
                    if (rote == Quaternion.identity && e.@object) rote = e.@object.transform.rotation;
                    // A prefab reference is preferred; the name string is only used when the
                    // prefab slot is empty.
                    if (e.@object)
                    {
                        //Obj入力
                        TempObj = Instantiate(e.@object, pos, rote);
                        // Every sub-particle gets sorting order 0 from EffectData.SetSortingOrder.
                        EffectData.SetSortingOrder(0, TempObj);
                        if (TempObj) CDebug.Logx(CDEnum.BTL, "(Object)SubPrticle生成:".Green() + e.@object.name);
                        else CDebug.Logx(CDEnum.BTL, "(Object)SubPrticle失敗:".Red() + e.@object.name);
                    }
                    else
                    {
                        //空白の時
                        CDebug.Logx(CDEnum.BTL, "(String)サブパーティクル名：" + e.particle);
                        if (!e.particle.IsEmpty()) //名前が存在したらここから
                        {
                            // Loads by name from a Resources "Particle/" folder.
                            TempObj = Instantiate(Resources.Load<GameObject>("Particle/" + e.particle), pos, rote);
                            EffectData.SetSortingOrder(0, TempObj);
                            if (TempObj) CDebug.Logx(CDEnum.BTL, "(String)SubPrticle生成:".Green() + e.particle);
                            else CDebug.Logx(CDEnum.BTL, "(String)SubPrticle失敗:".Red() + e.particle);
                        }
                        else
                        {
                            // エラーメッセージ
                            Debug.LogError("[" + gameObject.name + "/" + e.particle + "]]!!! SubPrticle生成不能 - PrefabもしくはFileが設定されていません。!!!");
                            // Returns null at once, so objects already spawned in this call are
                            // not returned and isDestroy is not updated.
                            return null;
                        }
                    }

                    if (TempObj) //もし生成されていたら
                    {
                        // Child setters start their own teardown through StartSubParticle.
                        if (TempObj.GetComponent<ParticleSetter>()) {//ParticleSettingが入っていたら
                            TempObj.GetComponent<ParticleSetter>().StartSubParticle();//サブになにか引っ付いていただり合図
                        }
                        returnObjList.Add(TempObj);
                    }
                }
            }
            //destroyフラグ登録
            isDestroy = destroy;
            // isDestroy is recorded only after all matching entries have been spawned.
            return returnObjList;
        }

        /// <summary>
        /// Applies motion to the loop flag of this object's and every child's ParticleSystem.
        /// </summary>
        public void SetParticleLoops()
        {
            if (gameObject.GetComponent<ParticleSystem>())
            {
                // MainModule is a struct, but its setters write through to the ParticleSystem, so
                // assigning loop on this copy takes effect.
                var main = GetComponent<ParticleSystem>().main; //主となるモジュール
                main.loop = motion;
            }
            foreach (var e in GetAllChildren.GetAll(gameObject))
            {
                if (e.GetComponent<ParticleSystem>())
                {
                    var main = e.GetComponent<ParticleSystem>().main; //主となるモジュール
                    main.loop = motion;
                }
            }
        }

        /// <summary>
        /// Looks up the shared player by name on every call and creates it, with an AudioSource,
        /// only when it is missing.
        /// </summary>
        public void PlaySound()
        {
            if (!clip.IsNull())
            {
                // 音再生オブジェクトがなかったら作る
                audioObj = GameObject.Find("SoundPlayer");
                // A missing player is created hidden and not saved with the scene.
                if (audioObj == null)
                {
                    audioObj = new GameObject("SoundPlayer");
                    audioObj.hideFlags = HideFlags.HideAndDontSave; // おおおお！決められたGameObjectに割り当てるのではなく作る場合は、Hierarchy上に現れないようにする設定にしていないと、シーン移動で破棄されない
                }
                // AudioSourceコンポネントを確保する
                audioSource = audioObj.GetComponent<AudioSource>();
                if (audioSource == null)
                {
                    audioSource = audioObj.AddComponent<AudioSource>();
                }
                // オブジェクト上の音再生を停止して、引数で指定した音を再生します。
                if (audioSource.isPlaying) audioSource.Stop();
                // The clip and its loop flag replace whatever another setter was playing.
                audioSource.clip = clip;
                audioSource.loop = soundLoop;
                audioSource.Play();
            }
        }
        /// <summary>
        /// Stops the shared source whatever it is playing, so it can also cut off a clip started by
        /// another setter.
        /// </summary>
        public void StopSound()
        {
            if (audioSource.IsNull()) return;
            if (audioSource.isPlaying)
            {
                CDebug.Logx(CDEnum.BTL, "再生停止");
                audioSource.Stop();
            }
        }

        /// <summary>
        /// Destroying any setter stops the shared sound, including a looping clip.
        /// </summary>
        void OnDestroy()
        {
            StopSound();
        }
    }
}
