/*
 * Handles the game-wide UI. It wires the restart and victory buttons and the test buttons, and it
 * watches for victory in Update. On victory it plays a stepped slow-motion sequence before showing
 * the victory window. It also uses taps and drags in a central screen area to open or close the
 * side panels and the camera animation, and it places pooled floating text over world positions.
 * The victory reward is 50 × n² + 100, where n is the value from GameData.GetDataBo数, and both the
 * window text and the victory button use this formula; for example, n = 3 gives 550.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class UIManageCC : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; other scripts call the UI through it.
    /// </summary>
    public static UIManageCC Instance;
    private Camera MCamera;
    public GameObject CanvasGameo;
    // 测试用
    public Button 金币外挂;
    public Button Bo数外挂;
    public Button 全场杀外挂;
    // 游戏重新开始的按钮
    public Button 游戏重开按钮;
    // 游戏失败
    public GameObject ui_GameOver;
    // 胜利
    public GameObject ui_胜利;
    public Button ui_胜利Btn;
    public Text ui_胜利Text;
    public bool ui_胜利界面已经打开阀 = false;
    public Animator Ant_Right;
    public Animator Ant_Left;
    public Animator Ant_Camera;
    Ray ray;
    RaycastHit hit;
    bool 摆动阀 = false;
    bool 是否滑动阀 = false;
    /// <summary>
    /// Ratio of the screen width to 1920, used to scale the tap area; for example, a 1280-wide
    /// screen gives about 0.667, so the x range 500 to 1250 becomes about 333 to 833.
    /// </summary>
    public float sf;


    private void Awake()
    {
        Instance = this;
        MCamera = Camera.main;
        sf = Screen.width / 1920f;
    }
    void Start()
    {
        游戏重开按钮.onClick.AddListener(delegate
        {
            Debug.Log("点击了——重新开始游戏 = ");
            StartCoroutine(LoadScene());
        });
        // Clears the two boss-phase flags, adds the same reward shown in the window and resets the
        // latch flag. The gold is added before the 3.5-second wait in LoadScene ends.
        ui_胜利Btn.onClick.AddListener(delegate
        {
            Debug.Log("点击了ui_胜利Btn= ");
            StartCoroutine(LoadScene());
            ScrUITanChuangPanle.Instance.GoBoos时期阀 = false;
            ScrUITanChuangPanle.Instance.GoBoos时期_准备阀 = false;
            GameData.AddDataGold(50 * GameData.GetDataBo数() * GameData.GetDataBo数() + 100);
            ui_胜利.SetActive(false);
            ui_胜利界面已经打开阀 = false;

        });
        #region "▄︻┻┳═一 测试用按钮"
        金币外挂.onClick.AddListener(delegate
        {
            Debug.Log("点击了金币外挂 = ");
            GameData.AddDataGold(100000000);

        });
        Bo数外挂.onClick.AddListener(delegate
        {
            Debug.Log("点击了Bo数外挂 = ");
            GameData.AddDataBo数(1);

        });
        全场杀外挂.onClick.AddListener(delegate
        {
            Debug.Log("点击了全场杀外挂 = ");
            ScrUITanChuangPanle.Instance.使场上所有敌人自杀();
        });
        #endregion
    }
    /// <summary>
    /// WaitForSeconds counts scaled time, so the wait stretches if Time.timeScale is below 1.
    /// </summary>
    public IEnumerator LoadScene()
    {
        GameController.Instance.加载游戏过场动画(false);
        yield return new WaitForSeconds(3.5f);
        SceneManager.LoadScene("zc_sence_3");
        ui_GameOver.SetActive(false);
    }
    void Update()
    {
        // Victory needs the boss-phase flag set and both enemy lists empty. The latch flag stops
        // the coroutine from starting again on every frame until the victory button clears it.
        if (ScrUITanChuangPanle.Instance.GoBoos时期阀
            && ScrEnemyManageCC.Instance.AllEnemys.Count + ScrEnemyManageCC.Instance.AllEnemys_远处.Count <= 0
            &&!ui_胜利界面已经打开阀)
        {
            ui_胜利界面已经打开阀 = true;
            StartCoroutine(最后一个慢动作再打开胜利界面());
        }
    }
    public IEnumerator 最后一个慢动作再打开胜利界面()
    {
        // WaitForSeconds uses scaled time, so the four waits take 2, 2, 2 and 0.625 real seconds,
        // about 6.6 seconds in all, before timeScale returns to 1 and the window opens.
        Time.timeScale = 0.2f;
        yield return new WaitForSeconds(0.4f);
        Time.timeScale = 0.4f;
        yield return new WaitForSeconds(0.8f);
        Time.timeScale = 0.5f;
        yield return new WaitForSeconds(1f);
        Time.timeScale = 0.8f;
        yield return new WaitForSeconds(0.5f);
        Time.timeScale = 1f; 
        ui_胜利.SetActive(true);
        ui_胜利Text.text = "金币 + " + (50 * GameData.GetDataBo数() * GameData.GetDataBo数() + 100);
    }
    /// <summary>
    /// A mouse down clears the drag flag. A mouse up inside the area, with no drag in between,
    /// toggles the panels. A drag inside the horizontal band always closes them.
    /// </summary>
    void OnGUI()
    {
        if (Event.current.type == EventType.MouseDown)
        {
            是否滑动阀 = false;
        }
        if (Event.current.type == EventType.MouseUp)
        {
            if (是否滑动阀) return;
            Vector2 point = Event.current.mousePosition;
            // The bounds are reference pixels scaled by sf. Event.mousePosition measures y from
            // the top of the screen.
            if (!(point.x > 500f * sf && point.x < 1250f * sf && point.y > 350f * sf && point.y < 750f * sf)) return;

            // 摆动阀 true means the panels were closed, so this tap opens them.
            if (摆动阀)
            {
                打开UI动画_流程();
                摆动阀 = false;
            }
            else
            {
                关闭UI动画_流程();
                摆动阀 = true;
            }
        }
        if (Event.current.type == EventType.MouseDrag)
        {
            // Only the x range is checked for drags; the y bounds apply to taps alone.
            if (!(Event.current.mousePosition.x > 500f * sf && Event.current.mousePosition.x < 1250f * sf)) return;
            是否滑动阀 = true;
            关闭UI动画_流程();
            摆动阀 = true;
        }
    }
    public void 关闭UI动画_流程()
    {
        Ant_Right.SetBool("UI_Right", false);
        Ant_Left.SetBool("UI_Left", false);
        Ant_Camera.SetBool("Camera_拉", false);
    }
    public void 打开UI动画_流程()
    {
        Ant_Right.SetBool("UI_Right", true);
        Ant_Left.SetBool("UI_Left", true);
        Ant_Camera.SetBool("Camera_拉", true);
    }
    /// <summary>
    /// Does nothing if the pool returns null. Utils.GetR gets scale bounds of 0.3·cSize and
    /// 0.5·cSize (0.6 and 1.0 for cSize 2) and pixel offset bounds of −10 to 10 in x and −10 to 30
    /// in y. The offset is added after the world-to-screen projection.
    /// </summary>
    public void 飙血ShowFloatingText(Vector3 cPosition, string cText, Color color, float cSize)
    {
        GameObject go = ScrPoolManger.instance.OutPool("FloatingText");
        if (go != null)
        {
            float ls_缩放 = Utils.GetR(0.3f * cSize, 0.5f * cSize);
            Vector3 ls_偏移 = new Vector3(Utils.GetR(-10f, 10f),
                Utils.GetR(-10f, 30f), 0);
            Vector3 screenPos = MCamera.WorldToScreenPoint(cPosition) + ls_偏移;
            go.transform.SetParent(CanvasGameo.transform);
            go.transform.localScale = new Vector3(ls_缩放, ls_缩放, 0.3f);
            go.transform.position = screenPos;
            go.GetComponent<FloatingText>().Set飙血(cText, color);
        }
    }
}
