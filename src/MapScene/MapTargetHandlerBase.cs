/*
 * Base for map-node components. It holds the node's data, its town and its markers, and the shared
 * scene services are given to it through the Set methods. Most virtual members do nothing here and
 * are overridden by subclasses. The On* selection methods pass mapData.id to the scene control, so
 * SetMap and SetMapSceneControl must run before any of them.
 */
using UnityEngine;
using DG.Tweening;
using CoreSystem;
using UnityEngine.EventSystems;

using MapScene;
namespace MapScene{
	public class MapTargetHandlerBase : CoreMonoBehaviour
	{
		public DataSet.MapData mapData;

		/// <summary>
		/// The towns.
		/// </summary>
		public TargetTownHandlerBase towns;
		/// <summary>
		/// The targets.
		/// </summary>
		public TargetMotionHandlerBase[] targets;

		/// <summary>
		/// The _map move manager.
		/// </summary>
        protected MapMoveHandler _mapMoveHandler=null;
		/// <summary>
		/// The _map scene control.
		/// </summary>
		protected MapTargetHandlerBaseInterface _mapSceneControl=null;
		/// <summary>
		/// Filled only through SetTargetDrawer. Subclass code that reads info targets needs it set
		/// first.
		/// </summary>
		protected TargetDrawer _targetDrawer=null;
		public bool IsSelected;

		public Camera maincamera;

		/// <summary>
		/// Reads mapData.id, so it throws until mapData is set.
		/// </summary>
		public int mapId {
			get{ return mapData.id; }
		}
		[SerializeField]
		protected Shader _shader=null;
		[SerializeField]
		protected Material _material=null;
		/// <summary>
		/// The target handler.
		/// </summary>
		[SerializeField]
		public TargetHandler targetHandler;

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
		/// Same child toggling as in the subclass: children are deactivated while off-screen and
		/// turned back on when visible again.
		/// </summary>
		void OnBecameInvisible () {
			foreach (Transform child in transform) child.gameObject.SetActive (false);
		}

		void OnBecameVisible () {
			foreach (Transform child in transform) child.gameObject.SetActive (true);
		}	

		/// <summary>
		/// Sets the map.
		/// </summary>
		/// <param name="m">M.</param>
		public virtual void SetMap(DataSet.MapData m)
		{
		}


		public virtual void SetInputEbabled(bool b){
		}

		/// <summary>
		/// GetNum returns 0 in this class, so without an override every n maps to targets[0].
		/// </summary>
		public virtual TargetMotionHandlerBase GetTarget( int n)
		{
			return targets[GetNum(n)];
		}
		public virtual int GetNum( int n)
		{
			return 0;
		}
		public void SetTargetDrawer( TargetDrawer tar)
		{
			_targetDrawer = tar;
		}
		public void SetMapMoveHandler( MapMoveHandler tar)
		{
			_mapMoveHandler = tar;
		}
		
		public void SetMapSceneControl( MapTargetHandlerBaseInterface tar)
		{
			_mapSceneControl = tar;
		}

		/// <summary>
		/// Units the update standby.
		/// </summary>
		public virtual void UnitUpdateStandby()
		{
		}
		/// <summary>
		/// Ons the position update.
		/// </summary>
		public virtual void OnPosUpdate()
		{
		}
		public virtual void InfoUpdate()
		{
		}

		public virtual void UpdateSelect(DataSet.UIMapData da)
		{

		}
		public virtual void UpdateSelect(bool da)
		{
			
		}

		/// <summary>
		/// These forwarders use _mapSceneControl without a null check. Calling them before
		/// SetMapSceneControl throws NullReferenceException.
		/// </summary>
		public virtual void OnSelectTown()
		{
			_mapSceneControl.OnSelectTown(mapData.id);
		}

		public virtual void OnShowTown()
		{
			_mapSceneControl.OnShowTown (mapData.id);
		}

		public virtual void OnSelectMove(bool b)
		{
			_mapSceneControl.OnSelectMove(mapData.id,b);
		}

		public virtual void OnShowMove()
		{
			_mapSceneControl.OnShowMove (mapData.id);
		}
		/// <summary>
		/// Passes the pointer event through unchanged, without the map id.
		/// </summary>
		public virtual void OnHideTown (PointerEventData ev) {
			_mapSceneControl.OnHideTown (ev);
		}

		public virtual void OnSelectUnit(int n)
		{
			_mapSceneControl.OnSelectUnit (mapData.id,n);
		}

		public virtual void OnShowUnit(int n)
		{
			_mapSceneControl.OnShowUnit (mapData.id, n);
		}
		public virtual void OnHideUnit () {
			_mapSceneControl.OnHideUnit ();
		}
	}
}
