/*
 * Drives one spawned enemy from spawn to removal. ScrEnemyCreateCC instantiates it and calls
 * SetEnemyBrith to set its stats. Start then picks the nearest hero to chase and an index 0 to 3
 * from the spawn quadrant. After a 1 s pause, FixedUpdate moves the enemy toward that hero and,
 * once it is in view and in range, attacks that index in GameData. Damage arrives through
 * SetAddHp_CheckDeath or 使这个敌人自杀, and all of these pass through SetHp. SetHp updates the bar and
 * floating text and, at 0 HP, hands the enemy to ScrEnemyManageCC.执行某人的火葬流程; 火化流程 then plays the
 * death, records the kill, sinks the body and destroys it 8 s later.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ScrEnemy_1CC : MonoBehaviour
{

    #region 属性值
    /// <summary>
    /// Set by SetEnemyBrith from the spawner's running counter.
    /// </summary>
    public int ID;               //该敌人的ID

    /// <summary>
    /// Only when this is 1 does FixedUpdate check attack range and rescale the enemy. This class
    /// never changes it.
    /// </summary>
    public int 是否进入视野阀;

    /// <summary>
    /// Index 0 to 5 matching the spawner's type arrays. SetEnemyBrith overwrites it after Awake has
    /// already used it to pick 敌人Name, so the name comes from the prefab's stored value.
    /// </summary>
    public int 敌人类型ID;      //具体是什么敌人

    public string 敌人Name;    //具体是什么敌人

    /// <summary>
    /// Passed to GameData.AddDataTrDeathEnemy when a kill is credited.
    /// </summary>
    public int howmuch;     //死了可加多少钱

    /// <summary>
    /// Set to 1 two seconds into 开始火化; from then on, FixedUpdate only sinks the body.
    /// </summary>
    public int 尸体火化开启阀 = 0;   //尸体火化流程启动阀值

    /// <summary>
    /// Set in Start from the spawn quadrant. Attacks subtract HP at this index in GameData, not at
    /// TargetHeroID.
    /// </summary>
    public int 距离最近的TrID;   //与距离最近的TrId

    /// <summary>
    /// Index into ScrTrManageCC.Instance.GameoHeros, picked once in Start; the enemy chases this
    /// hero and measures range to it only.
    /// </summary>
    private int TargetHeroID = 1;     //要追踪的英雄
    /// <summary>
    /// Filled once in Start with one distance per hero, in the heroes' array order.
    /// </summary>
    private List<float> DistanceHeroZ = new List<float>();     //与各位英雄的距离

    //脚本自己的时间 
    private float 脚本累计时间 = 0;

    //枚举类型 步兵和骑兵
    public enum 敌人类型 { 步兵, 骑兵 }
    public 敌人类型 EnemyType = 敌人类型.步兵;

    //尸体火化
    public float 尸体火化时间 = 3;

    //状态控制
    private float 火化下沉加速度 = 0.1f;

    //Hp等属性
    public float HpMax = 1;
    /// <summary>
    /// Overwritten by HpMax in Awake and again in SetEnemyBrith.
    /// </summary>
    public float Hpcur = 5;
    public float Atk = 1f;

    //AtkSP攻速
    private float AtkSP = 1f;

    //攻击cd
    private float AtkCD = 1f;

    //动画控制
    private Animator EnemyAnimator;
    /// <summary>
    /// Turns true 1 s after Start. Until then FixedUpdate does nothing unless the body is sinking.
    /// </summary>
    private bool isMove = false;
    /// <summary>
    /// Ensures the run animation is switched on only on the first moving step.
    /// </summary>
    private int 跑步开启阀 = 0;

    //攻击范围
    private float AtkRG = 2f;

    //Hp预制物
    public Transform HpGroup_;
    /// <summary>
    /// The bar's fill, scaled on x to Hpcur/HpMax by SetHp.
    /// </summary>
    private Transform Hp_;

    //动画默认播放速度
    protected float 动画默认播放速度;
    /// <summary>
    /// Units per second along the direction to the target hero; set to 0 after death.
    /// </summary>
    public float MoveSP = 1f;      //敌人移动速度

    #endregion

    #region 固定数据
    //民兵
    private readonly List<string> ls_yinyue_民兵Hit_z = new List<string>();
    //长枪兵
    private readonly List<string> ls_yinyue_长枪兵Hit_z = new List<string>();
    //勇者剑士
    private readonly List<string> ls_yinyue_勇者剑士Hit_z = new List<string>();
    //弓箭手
    private readonly List<string> ls_yinyue_弓箭手Atk_z = new List<string>();
    //侦察骑兵
    private readonly List<string> ls_yinyue_侦察骑兵Hit_z = new List<string>();
    //排炮车
    private readonly List<string> ls_yinyue_排炮车Atk_z = new List<string>();

    #endregion





    #region 常规3函数 start

    private void Awake()
    {
        // Type ids outside 0 to 5 leave 敌人Name unset, and 播放兵种随机音乐 then plays nothing.
        switch (敌人类型ID)
        {
            case 0:
                敌人Name = "民兵";
                break;
            case 1:
                敌人Name = "长枪兵";
                break;
            case 2:
                敌人Name = "勇者剑士";
                break;
            case 3:
                敌人Name = "弓箭手";
                break;
            case 4:
                敌人Name = "侦察骑兵";
                break;
            case 5:
                敌人Name = "排炮车";
                break;
        }

        // These stat steps only hold the prefab defaults; SetEnemyBrith repeats them with the
        // spawner's values.
        Hpcur = HpMax;
        GetAtkCD(AtkSP);
        EnemyAnimator = GetComponent<Animator>();
        // The prefab needs a child named HpGroup that holds one named Hp, or the next line fails
        // on a null reference.
        HpGroup_ = transform.Find("HpGroup");
        Hp_ = HpGroup_.Find("Hp");

        //民兵
        for (int i = 0; i < 4; i++)
        {
            // Builds clip names "民兵Hit_0" to "民兵Hit_3". The loop counts per type (4, 2, 2, 1, 4,
            // 1) set how many variants 播放兵种随机音乐 can pick from.
            ls_yinyue_民兵Hit_z.Add("民兵Hit_" + i);
        }

        //长枪兵
        for (int i = 0; i < 2; i++)
        {
            ls_yinyue_长枪兵Hit_z.Add("长枪兵Hit_" + i);
        }

        //勇者剑士
        for (int i = 0; i < 2; i++)
        {
            ls_yinyue_勇者剑士Hit_z.Add("勇者剑士Hit_" + i);
        }

        //弓箭手
        for (int i = 0; i < 1; i++)
        {
            ls_yinyue_弓箭手Atk_z.Add("弓箭手Atk_" + i);
        }

        //侦察骑兵
        for (int i = 0; i < 4; i++)
        {
            ls_yinyue_侦察骑兵Hit_z.Add("侦察骑兵Hit_" + i);
        }

        //排炮车
        for (int i = 0; i < 1; i++)
        {
            ls_yinyue_排炮车Atk_z.Add("排炮车Atk_" + i);
        }

    }

    private void Start()
    {
        // Start runs after the spawner's loop has placed the enemy, so these distances use its
        // final spawn position.
        for (int i = 0; i < ScrTrManageCC.Instance.GameoHeros.Length; i++)
        {
            DistanceHeroZ.Add(Vector3.Distance(transform.position, ScrTrManageCC.Instance.GameoHeros[i].transform.position));
        }
        //得到最近的英雄
        TargetHeroID = DistanceHeroZ.GetMinID();

        // Maps quadrant to index: x and z both ≥ 0 gives 2, x ≤ 0 with z ≥ 0 gives 0, both ≤ 0
        // gives 3, and x ≥ 0 with z ≤ 0 gives 1. A point on an axis takes the first matching
        // branch; for example, (0, 0, 5) gives 2.
        if (transform.position.x >= 0 && transform.position.z >= 0)
        {
            距离最近的TrID = 2;
        }
        else if (transform.position.x <= 0 && transform.position.z >= 0)
        {
            距离最近的TrID = 0;
        }
        else if (transform.position.x <= 0 && transform.position.z <= 0)
        {
            距离最近的TrID = 3;
        }
        else if (transform.position.x >= 0 && transform.position.z <= 0)
        {
            距离最近的TrID = 1;
        }

        //身体正对原点
        transform.LookAt(new Vector3(0, 0, 0));

        动画默认播放速度 = EnemyAnimator.speed;

        //延迟1秒之后移动
        StartCoroutine(Enemy移动前停顿1秒());
    }

    private IEnumerator Enemy移动前停顿1秒()
    {
        yield return new WaitForSeconds(1);
        isMove = true;
    }

    private void FixedUpdate()
    {

        if (尸体火化开启阀 == 1)
        {
            // Sinking speeds up: the factor grows by 0.1 on each fixed step, reaching 1.1 after 10
            // steps. Inside FixedUpdate, Time.deltaTime is the fixed step. This runs before the
            // isMove check, so a body sinks even if it never started moving.
            火化下沉加速度 += 0.1f;
            Vector3 ls_下沉 = new Vector3(0, -0.005f, 0) * 火化下沉加速度 * Time.deltaTime;
            transform.Translate(ls_下沉, Space.World);
            return;
        }

        if (!isMove) return;

        //判断是否攻击   进入视野后才去判断
        if (是否进入视野阀 == 1)
        {
            // Distance to the same hero the enemy walks toward.
            float ls_distanceToHero = Vector3.Distance(transform.position, ScrTrManageCC.Instance.GameoHeros[TargetHeroID].transform.position);

            // In range, the return skips the move step, so the enemy stays put for as long as the
            // hero is within AtkRG.
            if (ls_distanceToHero <= AtkRG)
            {
                //播放攻击动画
                if (EnemyAnimator.GetCurrentAnimatorStateInfo(0).IsName("run")) EnemyAnimator.SetBool("run", false);
                // The cooldown is tracked by Utils.GetTimeDicByKey under "Enemy_CD" plus this
                // object's unique name. An attack fires when the call returns 0 or less.
                if (Utils.GetTimeDicByKey("Enemy_CD" + this.gameObject.name, AtkCD, Time.deltaTime) <= 0)
                {
                    播放兵种随机音乐(敌人Name);
                    EnemyAnimator.SetTrigger("attack");
                    // Atk is truncated to an int, so an attack of 7.9 removes 7; after death Atk
                    // is 0.
                    GameData.AddDataTrHpCur(距离最近的TrID, -(int)Atk);
                }
                return;
            }
        }

        if (跑步开启阀 == 0)  //开启跑步动画
        {
            跑步开启阀 = 1;
            EnemyAnimator.SetBool("run", true);
        }

        //移动          
        Vector3 moveDir = (ScrTrManageCC.Instance.GameoHeros[TargetHeroID].transform.position - transform.position).normalized;
        // Normalising keeps the speed at MoveSP units per second at any distance. The direction
        // also includes any height difference to the hero.
        Vector3 ls_移动 = moveDir * MoveSP * Time.deltaTime;
        transform.Translate(ls_移动, Space.World);


        // Uses the spawner's distance-to-scale formula, about 1.04 at the origin and about 0.78 at
        // distance 10, applied only while the enemy is in view.
        if (是否进入视野阀 == 1)
        {
            //根据到原点的距离，计算 放大的系数

            float dis = Vector3.Distance(new Vector3(0, 0, 0), transform.position);

            float xs = -0.008421052f * dis + 0.95789474f;

            xs = xs * xs * xs * xs + 0.2f;

            transform.localScale = new Vector3(xs, xs, xs);
        }
    }

    private void 播放兵种随机音乐(string c兵种名)
    {
        // Matches on 敌人Name, so the clip list and volume follow the name set in Awake; any other
        // name plays nothing.
        switch (c兵种名)
        {
            case "民兵":

                // The clip index comes from Utils.GetR(0, Count) on this type's list.
                AudioManager.Instance.PlayAudioEffect(ls_yinyue_民兵Hit_z[Utils.GetR(0, ls_yinyue_民兵Hit_z.Count)], 0.8F);
                break;
            case "长枪兵":

                string ls_name = ls_yinyue_长枪兵Hit_z[Utils.GetR(0, ls_yinyue_长枪兵Hit_z.Count)];
                AudioManager.Instance.PlayAudioEffect(ls_name, 0.9F);
                break;
            case "勇者剑士":

                AudioManager.Instance.PlayAudioEffect(ls_yinyue_勇者剑士Hit_z[Utils.GetR(0, ls_yinyue_勇者剑士Hit_z.Count)], 1F);
                break;
            case "弓箭手":
                AudioManager.Instance.PlayAudioEffect(ls_yinyue_弓箭手Atk_z[Utils.GetR(0, ls_yinyue_弓箭手Atk_z.Count)], 0.9F);
                break;
            case "侦察骑兵":

                ls_name = ls_yinyue_侦察骑兵Hit_z[Utils.GetR(0, ls_yinyue_侦察骑兵Hit_z.Count)];
                AudioManager.Instance.PlayAudioEffect(ls_name, 0.8F);
                break;
            case "排炮车":
                AudioManager.Instance.PlayAudioEffect(ls_yinyue_排炮车Atk_z[Utils.GetR(0, ls_yinyue_排炮车Atk_z.Count)], 1F);
                break;

        }
    }

    //获取攻击cd
    private void GetAtkCD(float cAttSpeed)
    {
        // The interval in seconds is the reciprocal of the speed: AtkSP 0.5 gives 2 s and 1.2
        // gives about 0.83 s.
        AtkCD = 1 / cAttSpeed;
    }




    #endregion



    #region 愤怒和官员


    #region  通用代码：敌人扣血加血，敌人死亡代码

    //敌人扣血加血，敌人死亡，剑代码
    public void SetAddHp_CheckDeath(ScrEffjianCC cjian)
    {
        // A positive Atk removes HP and a negative one heals, because SetHp subtracts the value.
        float ls_reduceHp = cjian.Atk;

        SetHp(ls_reduceHp, cjian.TrId);

        // SetHp has already started the death sequence at 0 HP; this second call falls under the
        // rule noted in SetHp.
        if (Hpcur <= 0)
        {
            //敌人死亡
            ScrEnemyManageCC.Instance.执行某人的火葬流程(this, cjian.TrId);
        }
    }

    //敌人扣血加血，敌人死亡，Tr代码
    public void SetAddHp_CheckDeath(ScrTowerCC cTr)
    {
        // This overload leaves death handling entirely to SetHp.
        float ls_reduceHp = cTr.attr.Atk;

        SetHp(ls_reduceHp, cTr.TrID);
    }

    public void 使这个敌人自杀()
    {
        // Hpcur is kept at or below HpMax, so subtracting HpMax + 11111 always takes it to 0.
        float ls_reduceHp = HpMax + 11111;

        Debug.Log("ls_reduceHp = " + ls_reduceHp);

        // Attacker id -1 falls to GetColorByTrId's default yellow.
        SetHp(ls_reduceHp, -1);
    }

    //GetColorByTrId
    private Color GetColorByTrId(int cAtkId)
    {
        // Ids 0 to 3 each get their own colour; any other id keeps this yellow, the same as id 0.
        Color ls_Color = new Color32(255, 255, 0, 255);

        switch (cAtkId)
        {
            case 0:
                ls_Color = new Color32(255, 255, 0, 255);
                break;

            case 1:
                ls_Color = new Color32(0, 137, 255, 255);
                break;

            case 2:
                ls_Color = new Color32(255, 0, 0, 255);
                break;

            case 3:
                ls_Color = new Color32(255, 160, 0, 255);
                break;
        }


        return ls_Color;
    }

    //飙血增加缩放的系数
    private float Get飙血的bl(float cReduceHp, int cAtkId)
    {
        float ls_bl = 0;

        // Thresholds are checked from the highest ratio down and the first match wins. With HpMax
        // 100, 250 damage gives 1.2, 50 damage gives ratio 0.5 and 0.9, and 5 damage gives 0.8.
        if (cReduceHp / HpMax >= 2)
        {
            ls_bl = 1.2f;
        }
        else if (cReduceHp / HpMax >= 1)
        {
            ls_bl = 1.1f;
        }
        else if (cReduceHp / HpMax >= 0.8f)
        {
            ls_bl = 0.99f;
        }
        else if (cReduceHp / HpMax >= 0.6f)
        {
            ls_bl = 0.95f;
        }
        else if (cReduceHp / HpMax >= 0.4f)
        {
            ls_bl = 0.9f;
        }
        else if (cReduceHp / HpMax >= 0.3f)
        {
            ls_bl = 0.89f;
        }
        else if (cReduceHp / HpMax >= 0.2f)
        {
            ls_bl = 0.88f;
        }
        else if (cReduceHp / HpMax >= 0.1f)
        {
            ls_bl = 0.85f;
        }
        else
        {
            ls_bl = 0.8f;
        }

        // Enemies with HpMax of 5 or less get 1 before any attacker bonus.
        if (HpMax <= 5) ls_bl = 1;

        // Attacker id 1 adds 1 on top; for example, 0.9 becomes 1.9.
        if (cAtkId == 1)
        {
            ls_bl += 1;
        }


        return ls_bl;
    }

    //Hp值相关设置和UI相关设置
    private void SetHp(float cReduceHp, int cAtkId)
    {
        // A negative cReduceHp heals; the two clamps below keep Hpcur within 0 to HpMax.
        Hpcur -= cReduceHp;

        if (Hpcur <= 0)
        {
            Hpcur = 0;
        }

        if (Hpcur >= HpMax)
        {
            Hpcur = HpMax;
        }

        // The bar is shown only while the enemy is damaged but alive, and it is hidden again at 0.
        // The fill below is Hpcur/HpMax on x; for example, 30 of 120 gives 0.25.
        if (Hpcur < HpMax && Hpcur > 0)
        {
            //血条显示
            HpGroup_.gameObject.SetActive(true);
        }

        //血条更新
        Hp_.localScale = new Vector3(Hpcur / HpMax, 0.1f, 0.1f);


        //飙血数字
        UIManageCC.Instance.飙血ShowFloatingText(transform.position, "" + cReduceHp,
            GetColorByTrId(cAtkId), Get飙血的bl(cReduceHp, cAtkId));

        // Called on every hit at 0 Hp; 执行某人的火葬流程 acts only while the enemy is still in a list,
        // and the death sequence takes it out at once, so it starts only once.
        if (Hpcur <= 0)
        {
            //血条关闭
            HpGroup_.gameObject.SetActive(false);
            //播放音效
            AudioManager.Instance.PlayAudioDieEffect(敌人类型ID);
            //执行火葬流程
            ScrEnemyManageCC.Instance.执行某人的火葬流程(this, cAtkId);

        }
        else if (cReduceHp > 0)//播放受伤动画
        {
            //敌人受伤动画
            EnemyAnimator.SetTrigger("hurt");
        }
    }

    //敌人死亡掉落
    public int GetDrop()
    {
        // Adds HpMax/10, Atk, twice MoveSP and three times AtkRG, then truncates. HpMax 41, Atk 2,
        // MoveSP 1.5 and AtkRG 1.1 give 4.1+2+3+3.3 = 12.4, so 12. 开始火化 sets Atk, MoveSP and AtkRG
        // to 0, so a call after it returns only HpMax/10.
        float ls_drop = 0;

        ls_drop += HpMax / 10;

        ls_drop += Atk;

        ls_drop += MoveSP * 2;

        ls_drop += AtkRG * 3;

        return (int)ls_drop;
    }
    #endregion


    #region  生产敌人数据相关
    public void SetEnemyBrith(int cId, int c敌人类型ID, int cHowmuch, float cHpMax, float cAtk, float cMoveSP, float cAtkSP, float cAtkRG)
    {
        // Called by the spawner right after Instantiate, so it replaces the stats Awake set from
        // the prefab; 敌人Name and the sound lists stay as Awake built them.
        ID = cId;

        敌人类型ID = c敌人类型ID;

        howmuch = cHowmuch;

        // The enemy starts at full HP.
        Hpcur = cHpMax;
        HpMax = cHpMax;
        Atk = cAtk;
        MoveSP = cMoveSP;
        AtkSP = cAtkSP;

        // Recomputes the cooldown from the new speed; for example, type 5's 0.2 gives 5 s.
        GetAtkCD(AtkSP);

        // The range is the spawner's value offset by what Utils.GetR(-0.5f, 1f) returns.
        AtkRG = cAtkRG + Utils.GetR(-0.5f, 1f);
    }
    #endregion


    #region 火葬敌人条代码

    //执行某人的火葬流程
    public void 火化流程(int cTrID)
    {
        // Runs the death sequence as a coroutine on this enemy.
        StartCoroutine(开始火化(cTrID));
    }

    //开始火化
    private IEnumerator 开始火化(int cTrID)
    {
        //玩家累计打死敌人数量的数据
        if (cTrID >= 0 && cTrID <= 100)
        {
            // A kill is credited only for attacker ids 0 to 100, so the -1 from 使这个敌人自杀 earns
            // nothing.
            GameData.AddDataTrDeathEnemy(cTrID, 1, howmuch);
        }

        AudioManager.Instance.PlayAudioEffect("死亡", 0.22F);

        //前置操作1：播放动画
        EnemyAnimator.SetBool("dead", true);
        //移动，攻击无效化
        Atk = 0;
        // Zeroing MoveSP stops movement and the 9999 s cooldown blocks further attacks while the
        // dead animation plays; with Atk at 0, any attack that still fires removes nothing.
        AtkSP = 0;
        AtkCD = 9999;
        AtkRG = 0;
        MoveSP = 0;

        //丛列表移除某个敌人
        ScrEnemyManageCC.Instance.丛列表移除某个敌人(this);


        // The enemy leaves the manager's list before any waiting. The body then lies for 2 s,
        // sinks for 6 s, and is destroyed 8 s after the sequence began.
        yield return new WaitForSeconds(2);

        // From the next fixed step onward, FixedUpdate only sinks the body.
        尸体火化开启阀 = 1;

        yield return new WaitForSeconds(6);

        //摧毁本身这个敌人
        Destroy(this.gameObject);
    }



    #endregion




    #endregion
}
