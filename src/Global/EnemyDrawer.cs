/*
 * Creates one prefab instance per map enemy under a list parent and later tweens those instances
 * as the enemy data changes. DrawEnemy must run first, because DrawEnemyMove and OnLineFocus look
 * up the handlers it stores. Moves take half a second at linear speed. Focusing slides the main
 * camera over an enemy on x and z only.
 */
using CoreSystem;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class EnemyDrawer : MonoBehaviour
{
    [SerializeField]
    GameObject _prefab;
    [SerializeField]
    Transform _list;
    [SerializeField]
    List<MapScene.EnemyTarget2Handler> enemys;
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void DrawEnemy(MapScene.MapDataCachesEnemyDataList ed)
    {
        CDebug.Logx(CDEnum.MAP, "DrawEnemy= " + ed.Count.ToString());
        // Replacing the list means later lookups see only the enemies created by this call.
        enemys = new List<MapScene.EnemyTarget2Handler>();
        for (var i = 0; i < ed.Count; i++)
        {
            var go = Instantiate(_prefab , _list);
            // Instances are named enemy_ plus the enemy id, and each handler keeps the id for
            // matching in DrawEnemyMove.
            go.name = "enemy_" + ed[i].id.ToString();
            go.transform.position = ed[i].from.GetPosition();
            var h = go.GetComponent<MapScene.EnemyTarget2Handler>();
            h.id = ed[i].id;
            h.mapData = ed[i].from;
            h.SetEnemy(ed[i].structure);
            enemys.Add(h);
        }
    }
    public void DrawEnemyMove(MapScene.MapDataCachesEnemyDataList ed)
    {
        for (var i = 0; i < ed.Count; i++)
        {
            // Handlers are matched by id, so the order of ed need not match the creation order.
            MapScene.EnemyTarget2Handler h = enemys.Find((a) => { return a.id == ed[i].id; } );
            if(ed[i].enable)
            {
                // Without a destination only visibility changes, and the enemy stays where it is.
                if (ed[i].dest != null)
                {
                    h.gameObject.SetActive(ed[i].visible);
                    if (ed[i].visible)
                    {
                        var p = ed[i].dest.GetPosition();
                        // Running tweens are killed first, so a new move does not compete with an
                        // unfinished one. The flip is decided from the old and new positions
                        // before moving.
                        h.transform.DOKill();
                        h.SetFlip2DVector ( h.transform.position , p );
                        h.transform.DOMove(p , 0.5f).SetEase(Ease.Linear);
                    }
                }
                else
                {
                    h.gameObject.SetActive(ed[i].visible);
                }
            }
            else
            {
                // A disabled enemy is hidden whatever its visible flag says.
                h.gameObject.SetActive(false);
            }
        }
    }
    public void DrawLinesUpdate()
    {

    }
    public void OnLineFocus(int n, float dl)
    {
        // n indexes the creation order. The camera keeps its height and moves to the enemy's x and
        // z over one second, easing out, after a delay of dl seconds.
        var p = enemys[n].transform;
        Camera.main.transform.DOKill();
        var v = Camera.main.transform.position;
        v.x = p.position.x;
        v.z = p.position.z;
        Camera.main.transform.DOMove ( v , 1.0f).SetEase(Ease.OutQuart ).SetDelay(dl);
    }
}
