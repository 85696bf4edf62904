/*
 * Loads saved data on wake, then plays either the first-run guide intro or a transition animation
 * followed by a delayed floor announcement. Update runs behind a 100 ms tick throttle. It
 * autosaves through a keyed timer, and while the guide flag is set it adds up elapsed time until
 * it clears the flag and starts one scene load.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
	public static GameController Instance;

	public Transform GameAction动画;

	public Transform 加载过度场景界面;

	public Transform 加载播报层数UI;

	public GameObject 弓箭节点;

	public GameObject 小兵节点;

	private const int timeSpanMs = 100;

    private int nextSendTickCount = System.Environment.TickCount;

    private bool 加载场景中阀;

	private float ls_新手引导的黑屏时间;

	private float ls_距上次执行的时间;

	public int ls_新手引导阀;

	private void Awake()
	{
		Instance = this;
		加载场景中阀 = false;
		GameData.是否处于初始化过程中 = false;
		弓箭节点 = new GameObject("eff_jian_res_");
		小兵节点 = new GameObject("小兵节点_");
		Debug.Log("《《GameController》》开始读取");
		GameData.读取_检查_所有数据储存服务器();
		// A value of 1 makes Start play the guide intro instead of the normal opening sequence.
		ls_新手引导阀 = ES3.Load<int>("fwq_新手引导阀");
	}

	private void Start()
	{
		GameData.Set初始TrHpCur_z();
		if (ls_新手引导阀 == 1)
		{
			GameAction动画.gameObject.SetActive(true);
			AudioManager.Instance.PlayBGAudio("新手引导旁白", 1f, 1f);
			return;
		}
		加载游戏过场动画(true);
		StartCoroutine(UI播报当前层数());
		AudioManager.Instance.PlayBGAudio("GameBJ正义之路", 0.4f, 0.75f);
	}

	private void Update()
	{
        ls_距上次执行的时间 += Time.deltaTime;
        if (System.Environment.TickCount > nextSendTickCount)
        { 
		// Passes the time since the previous gated pass to the keyed timer, and skips saving while
		// GameData reports that initialization is in progress.
		if (Utils.GetTimeDicByKey("SaveDataEz3", 3f, ls_距上次执行的时间, "剩余时间01~~~~") <= 0f && !GameData.是否处于初始化过程中)
		{
			GameData.保存所有用户数据();
		}
		if (ls_新手引导阀 != 0)
		{
			ls_新手引导的黑屏时间 += ls_距上次执行的时间;
			if (ls_新手引导的黑屏时间 >= 3.167f && !加载场景中阀)
			{
				ES3.Save("fwq_新手引导阀", 0);
				// Set before the coroutine starts, so the load begins only once even though later
				// passes still exceed 3.167 s.
				加载场景中阀 = true;
				StartCoroutine(UIManageCC.Instance.LoadScene());
			}
            nextSendTickCount = System.Environment.TickCount + timeSpanMs;
		}
		ls_距上次执行的时间 = 0f;
        }
    }

    public void 加载游戏过场动画(bool c阀)
	{
		Transform ls_过场界面 = Instantiate(加载过度场景界面);
		ls_过场界面.SetParent(UIManageCC.Instance.CanvasGameo.transform, false);
		Animator ls_过场动画 = ls_过场界面.Find("scale").GetComponent<Animator>();
		if (c阀)
		{
			ls_过场动画.SetBool("bool", true);
		}
		else
		{
			ls_过场动画.SetBool("bool", false);
		}
		ls_过场界面.Find("scale").Find("Text").GetComponent<Text>().text = "这一层充满了" + Utils.Get修饰词();
	}

	private IEnumerator UI播报当前层数()
	{
		yield return new WaitForSeconds(2.6f);
		Transform Ceng_ = Instantiate(加载播报层数UI);
		Ceng_.SetParent(UIManageCC.Instance.CanvasGameo.transform, false);
		Ceng_.Find("Ant").Find("Text").GetComponent<Text>().text = "当前难度 ： 第 " + GameData.GetDataBo数() + " 层";
	}
}
