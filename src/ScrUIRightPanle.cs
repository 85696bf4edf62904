/*
 * Drives the right-hand panel that shows and edits the stats of one of four towers, picked by the
 * index TrID (0 to 3). Clicking a tower calls OnTrClick, which stores that tower in ScrTrManageCC,
 * switches TrID, highlights the matching frame and name images, refreshes the panel and rescales
 * the range markers on the field. The buttons wired in Start change GameData for the current TrID
 * and then call 刷新塔的各项属性. That method reads every value back from GameData and pushes it through
 * the Set methods, which also turn the upgrade and point buttons on or off. Other scripts reach
 * the panel through the static Instance set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class ScrUIRightPanle : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it is null until this object has woken, and a second panel in the scene
    /// would replace it.
    /// </summary>
    public static ScrUIRightPanle Instance;
    public GameObject BkUp_Sun_Image, BkUp_Mof_Image, BkUp_Arr_Image, BkUp_Pao_Image;
    public GameObject BkLeft_Sun_Image, BkLeft_Mof_Image, BkLeft_Arr_Image, BkLeft_Pao_Image;
    public GameObject Group_1_Name_Sun_Image, Group_1_Name_Mof_Image, Group_1_Name_Arr_Image, Group_1_Name_Pao_Image;
    public Text Group_1_GoldCoin;
    public Text Group_2_LvVl_Text, Group_2_UpLvNeedCion_Text;
    public Button Group_2_UpLv_Button;
    public Text Group_3_NotUsePoint_Text;
    public Text HpPoint_Text;
    public Button HpAddPoint_Button;
    public Text AtkPoint_Text;
    public Button AtkAddPoint_Button;
    public Text AtkSpPoint_Text;
    public Button AtkSpAddPoint_Button;
    public Text AtkRgPoint_Text;
    public Button AtkRgAddPoint_Button;
    public Image SunHp_Image, MofHp_Image, ArrHp_Image, PaoHp_Image;
    /// <summary>
    /// One range marker per tower index, in the order 0 to 3; 战场上_刷新塔攻击的范围特效 shows at most one of
    /// them at a time by scaling it.
    /// </summary>
    public Transform 太阳塔_RG, 魔法塔_RG, 半藏塔_RG, 排炮塔_RG;//战场上用
    /// <summary>
    /// Starts at 0, so the first refresh in Start shows tower 0 before anything is clicked. Only
    /// values 0 to 3 match the switch cases; any other value leaves the images and markers as they
    /// were.
    /// </summary>
    private int TrID = 0;
    private void Awake() { Instance = this; }
    void Start()
    {
        // Each listener reads TrID when the click happens, not when Start runs, so it acts on
        // whichever tower is selected at that moment. The refresh that follows updates gold,
        // points and the enabled state of the buttons after the change.
        Group_2_UpLv_Button.onClick.AddListener(delegate {
            Debug.Log("点击了升级按钮  当前标签页 = " + TrID);
            AddUpLv(TrID, 1); 刷新塔的各项属性();
        });
        HpAddPoint_Button.onClick.AddListener(delegate {
            Debug.Log("点击了HP加点按钮  当前标签页 = " + TrID);
            AddHpSpot(TrID, 1); 刷新塔的各项属性();
        });
        AtkAddPoint_Button.onClick.AddListener(delegate {
            Debug.Log("点击了Att加点按钮   当前标签页 = " + TrID);
            AddAttSpot(TrID, 1); 刷新塔的各项属性();
        });
        AtkSpAddPoint_Button.onClick.AddListener(delegate {
            Debug.Log("点击了AttSP加点按钮  当前标签页 = " + TrID);
            AddAttSPSpot(TrID, 1); 刷新塔的各项属性();
        });
        AtkRgAddPoint_Button.onClick.AddListener(delegate {
            Debug.Log("点击了AttRGG加点按钮  当前标签页 = " + TrID);
            AddAttRGSpot(TrID, 1); 刷新塔的各项属性();
        });
        // Sets every text and every button state from GameData once, before the first click.
        刷新塔的各项属性();
    }
    /// <summary>
    /// cScr must carry a ScrTowerCC component; if it has none, GetComponent returns null and
    /// reading cCC.TrID throws.
    /// </summary>
    public void OnTrClick(Transform cScr)//当点击一个塔时.
    {
        Debug.Log("我当前选中的塔是 = " + cScr.name);
        ScrTowerCC cCC = cScr.GetComponent<ScrTowerCC>();
        ScrTrManageCC.Instance.当前操作塔 = cCC;
        TrID = cCC.TrID;
        Debug.Log("修改后的hud = " + TrID);
        SetLevelNeedCion(GameData.Get升级需要的金币(GameData.GetDataTrLever(TrID)));
        修改边框颜色();
        刷新塔的各项属性();
        // Runs after TrID is updated, so the marker of the newly chosen tower is the one that gets
        // scaled.
        战场上_刷新塔攻击的范围特效();
    }
    public void SetGold(int cValue)
    {
        // The upgrade button turns on when gold covers the cost, exactly the cost included.
        Group_1_GoldCoin.text = cValue + string.Empty;
        if (cValue < GameData.Get升级需要的金币(GameData.GetDataTrLever(TrID)))
        {
            Group_2_UpLv_Button.interactable = false;
        }
        else
        {
            Group_2_UpLv_Button.interactable = true;
        }
    }
    public void SetLevel(int cValue) { Group_2_LvVl_Text.text = "LV:" + cValue + string.Empty; }
    /// <summary>
    /// Writes a leading space, the number and a closing parenthesis; for example, a cost of 300
    /// shows " 300)".
    /// </summary>
    public void SetLevelNeedCion(int cValue) { Group_2_UpLvNeedCion_Text.text = " " + cValue + ")"; }
    /// <summary>
    /// The cost is read before the level goes up, so the price charged belongs to the level being
    /// left. Get升级所需要的金币 uses TrID, not cID, and the only caller passes TrID, so the two match.
    /// Each call grants 8 unspent points, whatever cValue is. For example, a tower at level 2 pays
    /// the level-2 cost, becomes level 3 and gains 8 points.
    /// </summary>
    private void AddUpLv(int cID, int cValue)
    {
        Debug.Log("执行_升级方法_塔的id = " + cID);
        GameData.AddDataGold(-Get升级所需要的金币());
        GameData.AddDataTrLever(cID, cValue);
        GameData.AddDataTrSpotSurplus(cID, 8);
    }
    private void AddHpSpot(int cID, int cValue)
    {
        Debug.Log("执行_HpSpot方法 塔的id = " + cID);
        GameData.AddDataTrHpSpot(cID, cValue);
    }
    private void AddAttSpot(int cID, int cValue)
    {
        Debug.Log("执行_AttSpot方法 塔的id = " + cID);
        GameData.AddDataTrAttSpot(cID, cValue);
    }
    private void AddAttSPSpot(int cID, int cValue)
    {
        Debug.Log("执行_AttSPSpot方法 塔的id = " + cID);
        GameData.AddDataTrAttSPSpot(cID, cValue);
    }
    private void AddAttRGSpot(int cID, int cValue)
    {
        Debug.Log("执行_AttRGSpot方法 塔的id = " + cID);
        GameData.AddDataTrAttRGSpot(cID, cValue);
        // The range value may have changed, so the markers are rescaled here at once; the caller
        // then refreshes the texts.
        战场上_刷新塔攻击的范围特效();
    }
    /// <summary>
    /// The cast truncates toward zero; for example, 123.9 shows "123".
    /// </summary>
    public void SetHPUI(float cValue) { HpPoint_Text.text = (int)cValue + string.Empty; }
    /// <summary>
    /// Fills the HP bars of all four towers, not only the selected one. The array needs at least
    /// four entries, in the order used by the TrID cases. Unity clamps fillAmount to the range 0 to
    /// 1.
    /// </summary>
    public void SetHPCurUI(float[] cValue)
    {
        SunHp_Image.fillAmount = cValue[0];
        MofHp_Image.fillAmount = cValue[1];
        ArrHp_Image.fillAmount = cValue[2];
        PaoHp_Image.fillAmount = cValue[3];
    }
    public void SetAttUI(float cValue) { AtkPoint_Text.text = (int)cValue + string.Empty; }
    /// <summary>
    /// Multiplies by 100 and then truncates; for example, 0.755 shows "75".
    /// </summary>
    public void SetAttSPUI(float cValue) { AtkSpPoint_Text.text = (int)(cValue * 100) + string.Empty; }
    public void SetAttRGUI(float cValue) { AtkRgPoint_Text.text = (int)(cValue * 100) + string.Empty; }
    /// <summary>
    /// Zero or a negative count disables all four point buttons, and any positive count enables all
    /// four.
    /// </summary>
    public void SetNotUsePointUI(int cValue)
    {
        Group_3_NotUsePoint_Text.text = cValue + string.Empty;
        if (cValue <= 0)
        {
            HpAddPoint_Button.interactable = false;
            AtkAddPoint_Button.interactable = false;
            AtkSpAddPoint_Button.interactable = false;
            AtkRgAddPoint_Button.interactable = false;
        }
        else
        {
            HpAddPoint_Button.interactable = true;
            AtkAddPoint_Button.interactable = true;
            AtkSpAddPoint_Button.interactable = true;
            AtkRgAddPoint_Button.interactable = true;
        }
    }
    /// <summary>
    /// Uses the level of the selected tower TrID, the same value that SetGold compares against.
    /// </summary>
    private int Get升级所需要的金币() { return GameData.Get升级需要的金币(GameData.GetDataTrLever(TrID)); }
    /// <summary>
    /// For TrID 0 to 3, shows only the top frame, left frame and name image that match it and hides
    /// the other nine. Any other value changes nothing.
    /// </summary>
    public void 修改边框颜色()
    {
        switch (TrID)
        {
            case 0:
                BkUp_Sun_Image.SetActive(true);
                BkUp_Mof_Image.SetActive(false);
                BkUp_Arr_Image.SetActive(false);
                BkUp_Pao_Image.SetActive(false);
                BkLeft_Sun_Image.SetActive(true);
                BkLeft_Mof_Image.SetActive(false);
                BkLeft_Arr_Image.SetActive(false);
                BkLeft_Pao_Image.SetActive(false);
                Group_1_Name_Sun_Image.SetActive(true);
                Group_1_Name_Mof_Image.SetActive(false);
                Group_1_Name_Arr_Image.SetActive(false);
                Group_1_Name_Pao_Image.SetActive(false);
                break;
            case 1:
                BkUp_Sun_Image.SetActive(false);
                BkUp_Mof_Image.SetActive(true);
                BkUp_Arr_Image.SetActive(false);
                BkUp_Pao_Image.SetActive(false);
                BkLeft_Sun_Image.SetActive(false);
                BkLeft_Mof_Image.SetActive(true);
                BkLeft_Arr_Image.SetActive(false);
                BkLeft_Pao_Image.SetActive(false);
                Group_1_Name_Sun_Image.SetActive(false);
                Group_1_Name_Mof_Image.SetActive(true);
                Group_1_Name_Arr_Image.SetActive(false);
                Group_1_Name_Pao_Image.SetActive(false);
                break;
            case 2:
                BkUp_Sun_Image.SetActive(false);
                BkUp_Mof_Image.SetActive(false);
                BkUp_Arr_Image.SetActive(true);
                BkUp_Pao_Image.SetActive(false);
                BkLeft_Sun_Image.SetActive(false);
                BkLeft_Mof_Image.SetActive(false);
                BkLeft_Arr_Image.SetActive(true);
                BkLeft_Pao_Image.SetActive(false);
                Group_1_Name_Sun_Image.SetActive(false);
                Group_1_Name_Mof_Image.SetActive(false);
                Group_1_Name_Arr_Image.SetActive(true);
                Group_1_Name_Pao_Image.SetActive(false);
                break;
            case 3:
                BkUp_Sun_Image.SetActive(false);
                BkUp_Mof_Image.SetActive(false);
                BkUp_Arr_Image.SetActive(false);
                BkUp_Pao_Image.SetActive(true);
                BkLeft_Sun_Image.SetActive(false);
                BkLeft_Mof_Image.SetActive(false);
                BkLeft_Arr_Image.SetActive(false);
                BkLeft_Pao_Image.SetActive(true);
                Group_1_Name_Sun_Image.SetActive(false);
                Group_1_Name_Mof_Image.SetActive(false);
                Group_1_Name_Arr_Image.SetActive(false);
                Group_1_Name_Pao_Image.SetActive(true);
                break;
        }
    }
    /// <summary>
    /// First hides all four markers by setting their scale to zero, then scales only the selected
    /// one uniformly by its range. For example, a range of 3.5 gives a scale of (3.5, 3.5, 3.5).
    /// </summary>
    private void 战场上_刷新塔攻击的范围特效()
    {
        太阳塔_RG.localScale = new Vector3(0f, 0f, 0f);
        魔法塔_RG.localScale = new Vector3(0f, 0f, 0f);
        半藏塔_RG.localScale = new Vector3(0f, 0f, 0f);
        排炮塔_RG.localScale = new Vector3(0f, 0f, 0f);
        float RG = GameData.GetTrAttRG(TrID);
        Debug.Log("xx塔_RG = " + RG);
        switch (TrID)
        {
            case 0:
                太阳塔_RG.localScale = new Vector3(RG, RG, RG);
                break;
            case 1:
                魔法塔_RG.localScale = new Vector3(RG, RG, RG);
                break;
            case 2:
                半藏塔_RG.localScale = new Vector3(RG, RG, RG);
                break;
            case 3:
                排炮塔_RG.localScale = new Vector3(RG, RG, RG);
                break;
        }
    }
    /// <summary>
    /// Every value is read fresh from GameData, so the panel shows what is stored rather than a
    /// cached copy. The point count is set before gold, and each setter fixes the enabled state of
    /// its own buttons.
    /// </summary>
    public void 刷新塔的各项属性()
    {
        Debug.Log("<<RefreshUIAllData>>TrID = " + TrID);
        SetNotUsePointUI(GameData.GetDataTrSpotSurplus(TrID));
        SetGold(GameData.GetDataGold());
        SetLevel(GameData.GetDataTrLever(TrID));
        SetLevelNeedCion(GameData.Get升级需要的金币(GameData.GetDataTrLever(TrID)));
        SetHPUI(GameData.GetTrHpMax(TrID));
        SetHPCurUI(GameData.GetTrHpBl_z());
        SetAttUI(GameData.GetTrAtt(TrID));
        SetAttSPUI(GameData.GetTrAttSP(TrID));
        SetAttRGUI(GameData.GetTrAttRG(TrID));
    }
}
