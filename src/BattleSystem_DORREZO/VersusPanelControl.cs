/*
 * Shows the two-unit versus panel. CreatePanel either hides the panel, or sets the frame sprite by
 * side, fills both units' job icon, HP gauge, HP text, four stats and unique text, and moves the
 * panel on screen. Showing and hiding only switch the local position between the two points built
 * in Start.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace BattleSystem_DORREZO
{
public class VersusPanelControl : MonoBehaviour
{
	//パネル
	public List<Sprite> vsPanelSprite;
	public List<Sprite> jobSprite;

	public Image vsPanel;
	public List<Image> job;
	public List<Image> hpGauge;
	public List<TextMeshProUGUI> hpText;
	public List<TextMeshProUGUI> status;
	public List<TextMeshProUGUI> unique;

	//表示
	List<Vector3> setpos;

	//------------------------
	// Start is called before the first frame update
	void Start()
	{
		// Index 0 is the shown spot at Y 315 and index 1 the hidden spot at Y 415; Start must run
		// before CreatePanel or HidePanel.
		setpos = new List<Vector3> {
					new Vector3(  0,    315,	0),		//表示
					new Vector3(  0,    415,	0),		//非表示
				};

	}

	// Update is called once per frame
	void Update()
	{
	}



	//------------------------
	// パネル作成
	public void CreatePanel(VersusPanelCode _v)
	{

			//パネルを消す
			if(_v.delete){
				HidePanel();

				Debug.Log("VSパネル消去" );

			}else{

		//スプライト設定
				SetPanelFlame(_v.side);
		//スプライト内容
				SetParams(_v.units);

		//位置
				SetPanelPosition(0);
			}
	}

	//------------------------
	// パネル非表示
	public void HidePanel()
	{
		SetPanelPosition(1);
	}

	//------------------------
	//パネルポジション
	void SetPanelPosition(int n)
	{
		this.transform.GetComponent<RectTransform>().localPosition = setpos[n];
	}

	//------------------------
	//パネルフレーム設定
	void SetPanelFlame (int d) {
		vsPanel.sprite = vsPanelSprite[d];
	}

	//------------------------
	//パネルステータス設定
	void SetParams(List<VersusPanelCode.VsUnitInfo> info)
	{
		// info needs at least two units. Unit i's four stats go to status[i * 4 + j], so unit 1's
		// stat 2 lands in status[6].
		for (int i = 0; i < 2; i++)
		{
			job[i].sprite = jobSprite[info[i].job];
			// The fill is current HP over max HP: 30 of 120 gives 0.25.
			hpGauge[i].fillAmount = (float)info[i].hp[0] / (float)info[i].hp[1];
			// The "####" format prints 0 as an empty string, and "###" below does the same for a
			// stat of 0.
			hpText[i].text = info[i].hp[0].ToString("####");
			for (int j = 0; j < 4; j++)
			{
				status[(i * 4) + j].text = info[i].status[j].ToString("###");
			}
			unique[i].text = info[i].unique;
		}
	}
}
}
