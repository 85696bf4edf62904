/*
 * Runs a yes/no popup that starts a boss wave. Yes advances the wave counter, closes other UI and
 * starts GoBoss. After 1.5 seconds GoBoss raises the prep flag and kills every enemy; 2.5 seconds
 * later it spawns the wave and raises GoBoos时期阀. No, or a click on the panel itself, plays the
 * close animation and hides the popup after 0.2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScrUITanChuangPanle : MonoBehaviour
{
    public static ScrUITanChuangPanle Instance;
    public GameObject YesNoPanle;
    public Button YNPanle;
    public Button YesBtn;
    public Button NoBtn;
    public Animator YesNoAnaimator;

    public bool GoBoos时期阀;
    public bool GoBoos时期_准备阀;
    //敌人管理器
    ScrEnemyManageCC enemyManager;
    private void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // Cached here, so 使场上所有敌人自杀 needs Start to have run first.
        enemyManager = ScrEnemyManageCC.Instance;
        YesNoAnaimator = YesNoPanle.transform.GetComponent<Animator>();
        YesBtn.onClick.AddListener(() => {
            Debug.Log("点击了_Yes");
            YesNoAnaimator.SetInteger("YesNo", 2);
            // At 3168 or more enemies the press only plays the animation, and no wave begins.
            if (ScrEnemyManageCC.Instance.AllEnemys.Count >= 3168)
            {
                return;
            }
            AudioManager.Instance.PlayAudioEffect("出兵", 1, 1);
            GameData.RefreshDataAll = true;
            GameData.AddDataBo数(1);

            UIManageCC.Instance.关闭UI动画_流程();

            StartCoroutine(GoBoss());


        });
        YNPanle.onClick.AddListener(() => {
            Debug.Log("点击了_NO");
            StartCoroutine(关闭YesNo());
        });
        NoBtn.onClick.AddListener(() => {
            Debug.Log("点击了_NO");
            StartCoroutine(关闭YesNo());
        });
       
    }

    IEnumerator GoBoss()
    {
        yield return new WaitForSeconds(1.5f);
        GoBoos时期_准备阀 = true;

        //boss来了 所有的敌人和敌人视频自杀
        使场上所有敌人自杀();
        //保证场上没有敌人
        yield return new WaitForSeconds(2.5f);
        // Spawns using the wave number just incremented by the Yes handler.
        ScrEnemyCreateCC.Instance.根据战斗力生产不同的敌人(GameData.GetDataBo数(), 15, 10000, 1);

        ScrUILeftPanle.Instance.Text_BoCur.text = "当前波数【" + GameData.GetDataStringBo数() + "】";
        ScrUILeftPanle.Instance.刷新剩余敌人数量();
        GoBoos时期阀 = true;

    }

    //boss来了 所有的敌人和敌人视频自杀
    public void 使场上所有敌人自杀()
    {
        Debug.Log("enemyManager.AllEnemys.Count = "+ enemyManager.AllEnemys.Count+ "     enemyManager.AllEnemys_远处.Count = "+ enemyManager.AllEnemys_远处.Count);
        // Walking each list from the end keeps the remaining indexes valid if killing an enemy
        // removes it from its list.
        for (int i = enemyManager.AllEnemys_远处.Count - 1; i >= 0; i--)
        {
            enemyManager.AllEnemys_远处[i].使这个敌人自杀();
            Debug.Log("杀！！！————2");
        }
        for (int i = enemyManager.AllEnemys.Count - 1; i >= 0; i--)
        {
            enemyManager.AllEnemys[i].使这个敌人自杀();
            Debug.Log("杀！！！————1");
        }
    }

    IEnumerator 关闭YesNo()
    {
        YesNoAnaimator.SetInteger("YesNo", 0);
        yield return new WaitForSeconds(0.2f);
        YesNoPanle.SetActive(false);
    }
}
