/*
 * Mounts a battle-map asset bundle, loads its scene additively and makes it active, then collects
 * the stage's spawn transforms. Callers run LoadStageScene as a coroutine and can poll isLoad,
 * which is set only after the four positions are gathered. An invalid scene logs an error and
 * leaves isLoad false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using CoreSystem;

namespace BattleSystem.GEARSofDRAGOON3
{
    public class StageLoader : MonoBehaviour
    {
        // 味方が3箇所、敵が1箇所
        public List<Transform> positions;
        Scene scene;
        GameObject stage;
        public bool isLoad;

        public IEnumerator LoadStageScene(string fn)
        {
            yield return AssetLoad.AssetBundleMount("BattleMaps/" + fn);
            yield return SceneManager.LoadSceneAsync(fn, LoadSceneMode.Additive);
            Scene scene = SceneManager.GetSceneByName(fn);
            if (!scene.IsValid()) { Debug.LogError("ステージシーンがないです：" + fn); yield break; }
            stage = GameObject.Find(fn);
            SceneManager.SetActiveScene(scene);
            GameObject obj;
            if (obj = GameObject.Find("FlyCam"))
            {
                obj.SetActive(false);
                CDebug.Logx(CDEnum.BTL, "テストカメラ無効");
            }
            CDebug.Logx(CDEnum.BTL, "ステージ名=" + stage.name);
            positions = new List<Transform>();
            for (int i = 0; i < 4; i++)
            {
                // Each of GuideBeacons/Pos0 to Pos3 must exist under the stage root.
                positions.Add(stage.transform.Find("GuideBeacons/Pos" + i).transform);
            }
            isLoad = true;
        }
    }
}
