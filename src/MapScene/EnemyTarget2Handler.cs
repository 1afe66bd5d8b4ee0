/*
 * Drives a map enemy marker whose child transform `_objs` holds an instantiated enemy model.
 * `SetEnemy` swaps that model for a prefab picked by index from `_EnemyPrefabObject`. The model
 * can be turned to face a direction in three ways: snapped to one of four yaw angles, set
 * instantly, or tweened with DOTween. The model holder is also shown and hidden as this object's
 * renderer enters and leaves camera view.
 */
using DG.Tweening;
using CoreSystem;
using UnityEngine;
using UnityEngine.EventSystems;

namespace MapScene {
    public class EnemyTarget2Handler : CoreMonoBehaviour, IPointerEnterHandler, IPointerExitHandler {
        [SerializeField]
        private Transform _objs;

        [SerializeField]
        private GameObject _enemy;

        // マップの情報
        public DataSet.MapData mapData;

        public MapTargetHandlerBaseInterface _mapSceneControl;

        [SerializeField]
        private EnemyPrefabObject _EnemyPrefabObject;

        [SerializeField]
        private Vector3 _view;

        void Awake() {
        }



        // Start is called before the first frame update
        void Start() {
        }

        // Update is called once per frame
        void Update() {
        }


        void LateUpdate() {
        }


        /// <summary>
        /// 方向転換
        /// </summary>
        public void SetFlip2DVector(Vector3 f, Vector3 d) {
            // Assigning eulerAngles sets the world rotation, so any pitch or roll on `_objs` is
            // reset to zero and only the snapped yaw remains.
            _objs.transform.eulerAngles = new Vector3(0, SetFlip2D(f, d), 0);
        }

        /// <summary>
        /// Snaps the offset from f to d to a yaw of 0, 90, 180 or 270 degrees. The z test runs
        /// first, so a diagonal offset such as (1,0,1) gives 0. A zero offset matches no branch and
        /// also gives 0.
        /// </summary>
        public float SetFlip2D(Vector3 f, Vector3 d) {
            float an = 0;
            float[] dir = new float[] { 0, 90, 180, 270 };
            Vector3 n = d - f;
            if (n.z > 0) an = dir[0]; // 上
            else if (n.x > 0) an = dir[1]; // 右
            else if (n.z < 0) an = dir[2]; // 下 
            else if (n.x < 0) an = dir[3]; // 左
            return an;
        }

        /// <summary>
        /// 方向転換
        /// </summary>
        public void SetFlipVector(Vector3 f, Vector3 d) {
            SetFlipA(d - f);
        }

        /// <summary>
        /// 方向転換
        /// </summary>
        /// <param name="n"></param>
        public void SetFlipA(Vector3 n) {
            // Tweens the local rotation over 0.3 seconds. SetFlip, by contrast, sets the world
            // rotation at once, and the two differ when the parent is rotated.
            _objs.transform.DOLocalRotateQuaternion(Quaternion.LookRotation(n, Vector3.up), 0.3f);
        }

        /// <summary>
        /// 方向転換
        /// </summary>
        /// <param name="n"></param>
        public void SetFlip(Vector3 n) {
            _objs.transform.rotation = Quaternion.LookRotation(n, Vector3.up);
        }


        /// <summary>
        /// Unity calls these visibility callbacks only for a Renderer on this same GameObject. They
        /// toggle the whole model holder rather than the renderer itself.
        /// </summary>
        private void OnBecameInvisible() {
            _objs.gameObject.SetActive(false);
        }

        private void OnBecameVisible() {
            _objs.gameObject.SetActive(true);
        }

        /// <summary>
        /// An index outside the prefab table leaves the current model untouched. Otherwise the new
        /// model is created under `_objs` at the local origin before the old one is destroyed.
        /// DestroyImmediate removes the old model within the same frame.
        /// </summary>
        public void SetEnemy(int n) {
            if(n >= 0 && n < _EnemyPrefabObject.datas.Length) {
                var tmp = _enemy;
                if(n >= 0 && n < _EnemyPrefabObject.datas.Length) {
                    _enemy = Instantiate(_EnemyPrefabObject.datas[n], _objs);
                    _enemy.transform.localPosition = Vector3.zero;
                }
                if(tmp != null) {
                    DestroyImmediate(tmp);
                }
            }
        }



        /// <summary>
        /// Starts at -1 until some caller assigns an id.
        /// </summary>
        public int id = -1;

        public void SetMapSceneControl(MapTargetHandlerBaseInterface tar) {
            _mapSceneControl = tar;
        }


        public void OnPointerEnter(PointerEventData e) {
        }

        public void OnPointerExit(PointerEventData e) {
        }
    }
}
