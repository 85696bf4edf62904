/*
 * Left-side HUD that shows each tower's total damage and kill count, the remaining near and far
 * enemies and the current wave. Every 100 ms it refreshes the stats and makes the boss button
 * blink once any tower reaches the level the wave requires. Clicking the button opens the yes/no
 * dialog unless the boss-phase flag is already set.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ScrUILeftPanle : MonoBehaviour
{
	public static ScrUILeftPanle Instance;

	public Text TrSun_AtkVl_Text;

	public Text TrMof_AtkVl_Text;

	public Text TrArr_AtkVl_Text;

	public Text TrPao_AtkVl_Text;

	public Text TrSun_DeathVl_Text;

	public Text TrMof_DeathVl_Text;

	public Text TrArr_DeathVl_Text;

	public Text TrPao_DeathVl_Text;

	public Button TrSun_Btn;

	public Button TrMof_Btn;

	public Button TrArr_Btn;

	public Button TrPao_Btn;

	public Text Text_Enemy剩余数量;

	public Text Text_BoCur;

	public Button GoBoos_Btn;

	public int GoBoos_Color;

	private const int timeSpanMs = 100;

    private int nextSendTickCount = System.Environment.TickCount;

	private void Awake()
	{
		Instance = this;
	}

	private void Start()
	{
		// Opens the confirmation only while GoBoos时期阀 on ScrUITanChuangPanle is false.
		GoBoos_Btn.onClick.AddListener(delegate
		{
			if (!ScrUITanChuangPanle.Instance.GoBoos时期阀)
			{
				Debug.Log("yes");
				StartCoroutine(打开YesNo());
			}
			else
			{
				Debug.Log("no");
			}
		});
		Text_BoCur.text = "当前波数【" + GameData.GetDataStringBo数() + "】";
		刷新剩余敌人数量();
	}

	private void Update()
	{
        if (System.Environment.TickCount > nextSendTickCount)
        {
            // Integer division applies: wave 4 needs 4·4/3 + 3 = 5 + 3 = 8, and wave 1 needs 0 + 3
            // = 3.
            int ls_GoBoos所需等级 = (GameData.GetDataBo数() * GameData.GetDataBo数() / 3) + 3;
            if (GameData.GetDataTrLever(0) >= ls_GoBoos所需等级 || GameData.GetDataTrLever(1) >= ls_GoBoos所需等级 || GameData.GetDataTrLever(2) >= ls_GoBoos所需等级 || GameData.GetDataTrLever(3) >= ls_GoBoos所需等级)
            {
                // Toggles the red channel between 0 and 255 on each 100 ms pass, which makes the
                // button blink.
                GoBoos_Color = (GoBoos_Color == 255) ? 0 : 255;
                GoBoos_Btn.GetComponent<Image>().color = new Color(GoBoos_Color, 255f, 255f);
            }
            RefreshUIVlText();
            nextSendTickCount = System.Environment.TickCount + timeSpanMs;
        }
    }

    public void 刷新剩余敌人数量()
	{
		// Called from Start and by ScrEnemyManageCC whenever an enemy leaves its lists.
		Text_Enemy剩余数量.text = "近:【" + ScrEnemyManageCC.Instance.AllEnemys.Count + "】 远:【" + ScrEnemyManageCC.Instance.AllEnemys_远处.Count + "】";
	}

	private void RefreshUIVlText()
	{
		// Slots 0 to 3 follow the TrSun, TrMof, TrArr, TrPao order, the same indices ScrTrManageCC
		// uses for its towers. Damage values are truncated to int before formatting.
		float[] dataTrAttValue = GameData.GetDataTrAttValue();
		int[] dataTrDeathEnemy = GameData.GetDataTrDeathEnemy();
		TrSun_AtkVl_Text.text = Utils.将数字转化kmb进((int)dataTrAttValue[0]);
		TrMof_AtkVl_Text.text = Utils.将数字转化kmb进((int)dataTrAttValue[1]);
		TrArr_AtkVl_Text.text = Utils.将数字转化kmb进((int)dataTrAttValue[2]);
		TrPao_AtkVl_Text.text = Utils.将数字转化kmb进((int)dataTrAttValue[3]);
		TrSun_DeathVl_Text.text = Utils.将数字转化kmb进(dataTrDeathEnemy[0]);
		TrMof_DeathVl_Text.text = Utils.将数字转化kmb进(dataTrDeathEnemy[1]);
		TrArr_DeathVl_Text.text = Utils.将数字转化kmb进(dataTrDeathEnemy[2]);
		TrPao_DeathVl_Text.text = Utils.将数字转化kmb进(dataTrDeathEnemy[3]);
	}

	private IEnumerator 打开YesNo()
	{
		ScrUITanChuangPanle.Instance.YesNoPanle.SetActive(true);
		ScrUITanChuangPanle.Instance.YesNoAnaimator.SetInteger("YesNo", 1);
		yield return new WaitForSeconds(0.01f);
	}
}
