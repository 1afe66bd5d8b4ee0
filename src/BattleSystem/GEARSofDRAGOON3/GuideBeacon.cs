using UnityEngine;

namespace BattleSystem.GEARSofDRAGOON3 {
  /// <summary>
  /// 戦闘：ユーザーガイド制御
  /// </summary>
  public class GuideBeacon : MonoBehaviour {
    // Start is called before the first frame update
    void Start() {

      // 見えなくする
      if (gameObject.GetComponent<MeshRenderer>()) {
        // The object stays active; only its mesh and collider are turned off. A missing component
        // is skipped.
        gameObject.GetComponent<MeshRenderer>().enabled = false;
      }

      // 当たり判定も消す
      if (gameObject.GetComponent<BoxCollider>()) {
        gameObject.GetComponent<BoxCollider>().enabled = false;
      }
    }
  }
}
