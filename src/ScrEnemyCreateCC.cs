/*
 * Spawns enemy batches on a timer and sets each enemy's stats. Update runs its body at most once
 * every 300 ms of wall-clock time. It skips the body while the saved guide flag is 1 or while more
 * than 100 + Bo*10 enemies are in the manager's two lists. Once at least 生产敌人延迟时间 of game time has
 * built up and no boss preparation is running, it calls 根据战斗力生产不同的敌人. That method splits a clamped
 * count across six enemy types with 根据bo数分配不同兵种 and computes each type's HP, attack and value from
 * the wave number. It then instantiates the prefabs around the origin and passes them to
 * ScrEnemyManageCC through AllEnemys_远处 and SetEnemyBrith.
 */
using UnityEngine;

public class ScrEnemyCreateCC : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake so other scripts can reach this spawner.
    /// </summary>
    public static ScrEnemyCreateCC Instance;

    /// <summary>
    /// Prefabs indexed by enemy type 0 to 5, filled in Start from EnemyObj_0 to EnemyObj_5. The
    /// same index selects the per-type stat arrays below and becomes the enemy's 敌人类型ID.
    /// </summary>
    private GameObject[] EnemyObj_z = new GameObject[6];

    //注意id是ID,不是Id
    private int ID_lj = 0;

    /// <summary>
    /// Wave number used in the population cap in Update and in enemy names. It starts at 1 and is
    /// refreshed from GameData only when a batch spawns, so the cap uses the wave of the last
    /// batch.
    /// </summary>
    private int Bo = 1;

    //生产敌人延迟时间，和生产敌人延迟_计时器
    private float 生产敌人延迟时间 = 0.15f;

    /// <summary>
    /// Game time gathered since the last batch; reset to 0 when a batch spawns.
    /// </summary>
    private float 生产敌人延迟_计时器;

    /// <summary>
    /// Summed from Time.deltaTime on every frame, including frames between the 300 ms ticks, and
    /// moved into the delay timer on each tick that gets past the guards.
    /// </summary>
    private float ls_距上次执行的时间;

    //生产某一敌人的数量
    private int[] 敌人x数量_z = new int[6];

    //敌人xHP
    private int[] 敌人xHP_z = new int[6];

    //敌人xAtk_z
    private int[] 敌人xAtk_z = new int[6];

    //敌人x的价值
    private int[] 敌人x的价值_z = new int[6];

    //生产x敌人的距离
    private int[] 生产x敌人的距离 = new int[] { 1, 2, 4, 6, 6, 8 };

    //攻速
    private float[] 敌人xAtkSP_z = new float[] { 0.5F, 0.7F, 1.2f, 1, 1.2f, 0.2f };

    //攻击距离
    private float[] 敌人xAtkRG_z = new float[] { 1.1F, 2.6F, 1.5f, 5, 2.1f, 8f };

    //移动速度
    private float[] 敌人xMoveSP_z = new float[] { 1.5F, 1.8F, 1, 2.5f, 3.5f, 2f };

    public double MoveSP;

    /// <summary>
    /// Spawn coordinates reused for each enemy: entry 0 is x, entry 1 is z, and y is always 0.
    /// </summary>
    private float[] ls_z;

    private ScrEnemyManageCC enemyManage;


    public GameObject EnemyObj_0;

    public GameObject EnemyObj_1;

    public GameObject EnemyObj_2;

    public GameObject EnemyObj_3;

    public GameObject EnemyObj_4;

    public GameObject EnemyObj_5;


    private void Awake()
    {
        Instance = this;
    }

    const int timeSpanMs = 300;//刷新界面时间=300ms

    /// <summary>
    /// Wall-clock time in milliseconds after which Update's body may run again. It starts at the
    /// count when the object is constructed, so the first check passes once the tick count moves
    /// past it.
    /// </summary>
    int nextSendTickCount = System.Environment.TickCount;

    private void Start()
    {
        // Read here rather than in Awake, so it relies on ScrEnemyManageCC having set its Instance
        // in its own Awake; Unity runs Awake on scene objects before their Start.
        enemyManage = ScrEnemyManageCC.Instance;
        //将数组挂载到脚本上
        EnemyObj_z[0] = EnemyObj_0;

        EnemyObj_z[1] = EnemyObj_1;

        EnemyObj_z[2] = EnemyObj_2;

        EnemyObj_z[3] = EnemyObj_3;

        EnemyObj_z[4] = EnemyObj_4;

        EnemyObj_z[5] = EnemyObj_5;
    }

    /// <summary>
    /// Stays 1 until the saved "fwq_新手引导阀" value is read as something else; while it is 1 the key
    /// is loaded again on every tick.
    /// </summary>
    private int ls_新手引导阀 = 1;

    void Update()
    {
        ls_距上次执行的时间 += Time.deltaTime;
        // Throttles by wall-clock time, not frames. Every early return below skips the
        // rescheduling at the end, so the check repeats on the very next frame.
        if (System.Environment.TickCount > nextSendTickCount)
        {
            if (ls_新手引导阀 == 1)
            {
                // Loads the saved int through ES3. Once it is not 1, this field stops being 1 and
                // the load is never done again.
                ls_新手引导阀 = ES3.Load<int>("fwq_新手引导阀");

                if (ES3.Load<int>("fwq_新手引导阀") == 1)
                {
                    return;
                }
            }

            // The cap grows with the wave: with Bo 3, spawning pauses above 130 enemies counted
            // across both lists.
            if (enemyManage.AllEnemys.Count + enemyManage.AllEnemys_远处.Count > 100 + Bo * 10) return;

            // Adds the game time since it last got here, so the delay is in seconds; ticks are
            // 300 ms apart, so a 0.15 s delay is over by the next tick.
            生产敌人延迟_计时器 += ls_距上次执行的时间;
            ls_距上次执行的时间 = 0f;

            // Boss preparation from ScrUITanChuangPanle holds the timer without resetting it, so a
            // batch follows on the first tick after preparation ends.
            if (生产敌人延迟_计时器 >= 生产敌人延迟时间 && !ScrUITanChuangPanle.Instance.GoBoos时期_准备阀)
            {
                生产敌人延迟_计时器 = 0;

                Bo = GameData.GetDataBo数();

                // Normal mode (cType 0) with a base count of 5 and a maximum of 20.
                根据战斗力生产不同的敌人(Bo, 5, 20, 0);

                // After each batch, GameData.Add_百分比_DataTrHpCur is called with 1.1f for each of
                // indices 0 to 3.
                for (int i = 0; i < 4; i++)
                {
                    GameData.Add_百分比_DataTrHpCur(i, 1.1f);
                }

            }

            // Reached only when no early return happened; schedules the next check 300 ms later.
            nextSendTickCount = System.Environment.TickCount + timeSpanMs;
        }
    }

    //根据战斗力生产不同的敌人。cType=0：通常模式，1：boss模式
    public void 根据战斗力生产不同的敌人(int cBo, int c敌人基础数量, int c最大敌人数量, int cType)
    {
        //每个Bo最大根据战斗力生产多少个怪的和产生的数量
        int ls_总敌人量数量 = 0;

        //基础值
        int ls_基础值 = 0;

        //战斗力
        int ls_战斗力 = 0;

        //获取10进制数据的个位数
        int ls_个位数 = Utils.Get10进制_个位数(cBo);

        // Boss mode (cType 1) up to wave 30 takes a base of cBo*20, for example 400 at wave 20.
        // Every other case takes 600.
        if (cType == 1 && cBo <= 30)
        {
            ls_基础值 = cBo * 20;
        }
        else
        {
            ls_基础值 = 600;
        }

        // In normal mode the base of 600 and c最大敌人数量 20 clamp ls_战斗力 to 20, so every batch is split
        // from 20 enemies.
        ls_战斗力 = cBo * Utils.Get10_100_1000(ls_个位数) + c敌人基础数量 + ls_基础值;

        //边界阀
        int ls_边界 = 3 + ls_战斗力 / 120;

        //上浮阀值
        int ls_上浮 = 2 + ls_战斗力 / 120;

        //当产怪0时，Boss产生的阀值
        if (cType == 0)
        {
            // Worked example for normal mode: with a cBo*Get10_100_1000 term of 0 and a base count
            // of 5, ls_战斗力 is 605 and 605/120 is 5. That makes ls_边界 3+5+2 = 10 and ls_上浮 2+5+5 =
            // 12.
            ls_边界 += 2;

            ls_上浮 += 5;
        }

        // The clamp comes after ls_边界 and ls_上浮 are computed, so those two still grow with the
        // unclamped value.
        if (ls_战斗力 >= c最大敌人数量)
        {
            ls_战斗力 = c最大敌人数量;
        }

        //根据Bo数设置，分配不同兵种
        for (int i = 0; i < 6; i++)
        {
            // Each pass calls 根据bo数分配不同兵种 again and keeps only entry i. The call depends only on
            // its arguments, so all six reads agree.
            敌人x数量_z[i] = 根据bo数分配不同兵种(cBo, ls_战斗力, 6)[i];
        }

        //敌人xHp_z
        敌人xHP_z[0] = cBo * cBo * ls_个位数 * 5 + 1;
        // HP is cBo*cBo*ls_个位数*k+1: with cBo 2 and ls_个位数 2, type 0 gets 41, and the +1 keeps HP
        // at 1 when ls_个位数 is 0. Attack and value scale linearly with cBo; for example, type 5 at
        // wave 3 has attack 60 and value 18.
        敌人xAtk_z[0] = cBo * 1;
        敌人x的价值_z[0] = cBo * 1;

        敌人xHP_z[1] = cBo * cBo * ls_个位数 * 2 + 1;
        敌人xAtk_z[1] = cBo * 7;
        敌人x的价值_z[1] = cBo * 2;

        敌人xHP_z[2] = cBo * cBo * ls_个位数 * 15 + 1;
        敌人xAtk_z[2] = cBo * 3;
        敌人x的价值_z[2] = cBo * 3;


        敌人xHP_z[3] = cBo * cBo * ls_个位数 * 3 + 1;
        敌人xAtk_z[3] = cBo * 12;
        敌人x的价值_z[3] = cBo * 3;
             

        敌人xHP_z[4] = cBo * cBo * ls_个位数 * 5 + 1;
        敌人xAtk_z[4] = cBo * 5;
        敌人x的价值_z[4] = cBo * 4;

        敌人xHP_z[5] = cBo * cBo * ls_个位数 * 3 + 1;
        敌人xAtk_z[5] = cBo * 20;
        敌人x的价值_z[5] = cBo * 6;

        //开始生产
        for (int i = 0; i < 6; i++)
        {
            // Types whose count is 0 are skipped by this inner loop.
            for (int j = 0; j < 敌人x数量_z[i]; j++)
            {
                ID_lj++;

                // The distance argument is the type's entry in 生产x敌人的距离 plus ls_边界. In the
                // normal-mode example above, type 5 gets 8+10 = 18, with ls_上浮 of 12 as the second
                // argument.
                ls_z = Utils.GetRoundfunction(生产x敌人的距离[i] + ls_边界, ls_上浮);

                ScrEnemy_1CC ls_敌人;

                // ScrEnemy_1CC's Awake runs inside Instantiate, before SetEnemyBrith below, so
                // Awake sees the prefab's stored values.
                ls_敌人 = Instantiate(EnemyObj_z[i], new Vector3(ls_z[0], 0, ls_z[1]), Quaternion.identity).GetComponent<ScrEnemy_1CC>();
                ls_敌人.transform.SetParent(GameController.Instance.小兵节点.transform);
                // This check comes after SetParent has already used ls_敌人.
                if (ls_敌人 == null)
                {
                    Debug.LogError("ScrEnemy_1CC is null!");
                }
                // New enemies start in the far list, and the cap in Update sums this list with
                // AllEnemys.
                enemyManage.AllEnemys_远处.Add(ls_敌人);

                // The enemy just added is the last entry, so index ls_远处数量 - 1 addresses it for
                // SetEnemyBrith and for naming.
                int ls_远处数量 = enemyManage.AllEnemys_远处.Count;

                //赋值ID
                enemyManage.AllEnemys_远处[ls_远处数量 - 1].SetEnemyBrith(ID_lj, i, 敌人x的价值_z[i], 敌人xHP_z[i],
                    敌人xAtk_z[i], 敌人xMoveSP_z[i], 敌人xAtkSP_z[i], 敌人xAtkRG_z[i]);
                // Produces names like "enemy_2_5_37" for type 2, wave 5, ID 37. ScrEnemy_1CC
                // builds its attack cooldown key from this name, and ID_lj keeps each name
                // distinct.
                enemyManage.AllEnemys_远处[ls_远处数量 - 1].name = "enemy_" + i + "_" + Bo + "_" + ID_lj;

                //距离越远，越大
                float ls_dis = Vector3.Distance(new Vector3(0, 0, 0), ls_敌人.transform.position);

                // Scale falls with distance from the origin. At distance 0 the linear term is
                // 0.95789474, its fourth power is about 0.842, and adding 0.2 gives about 1.04. At
                // distance 10 the term is about 0.874, giving about 0.78. ScrEnemy_1CC.FixedUpdate
                // repeats this formula once the enemy is in view.
                float ls_xs = -0.008421052f * ls_dis + 0.95789474f;

                ls_xs = ls_xs * ls_xs * ls_xs * ls_xs + 0.2f;

                ls_敌人.transform.localScale = new Vector3(ls_xs, ls_xs, ls_xs);
            }
        }

        // Called once per batch, after every enemy in it has been registered.
        ScrUILeftPanle.Instance.刷新剩余敌人数量();
    }

    //根据bo数分配不同兵种
    private int[] 根据bo数分配不同兵种(int cCurBo数, int c敌人数量, int c兵种数量)
    {
        // One count per type; the caller passes 6.
        int[] ls_nums = new int[c兵种数量];

        float[] ls_percents = new float[c兵种数量];

        for (int i = 0; i < c兵种数量; i++)
        {
            ls_percents[i] = 0;
        }

        // Bands are checked from low to high, so the first band whose upper bound covers cCurBo数
        // wins, and waves of 0 or below also take the first band. Above 100 no band matches, every
        // share stays 0 and the batch is empty.
        if (cCurBo数 <= 2)
        {
            ls_percents[0] = 1;
        }
        else if (cCurBo数 <= 4)
        {
            ls_percents[0] = 0.7f;
            ls_percents[1] = 0.3f;
        }
        else if (cCurBo数 <= 7)
        {
            ls_percents[0] = 0.6f;
            ls_percents[1] = 0.3f;
            ls_percents[2] = 0.1f;
        }
        else if (cCurBo数 <= 15)
        {

            ls_percents[0] = 0.5f;
            ls_percents[1] = 0.3f;
            ls_percents[2] = 0.15f;
            ls_percents[3] = 0.05f;
        }
        else if (cCurBo数 <= 30)
        {

            ls_percents[0] = 0.45f;
            ls_percents[1] = 0.3f;
            ls_percents[2] = 0.1f;
            ls_percents[3] = 0.1f;
            ls_percents[4] = 0.05f;
        }
        else if (cCurBo数 <= 40)
        {

            ls_percents[0] = 0.4f;
            ls_percents[1] = 0.2f;
            ls_percents[2] = 0.2f;
            ls_percents[3] = 0.1f;
            ls_percents[4] = 0.05f;
            ls_percents[5] = 0.05f;
        }
        else if (cCurBo数 <= 50)
        {

            ls_percents[0] = 0.3f;
            ls_percents[1] = 0.2f;
            ls_percents[2] = 0.2f;
            ls_percents[3] = 0.15f;
            ls_percents[4] = 0.1f;
            ls_percents[5] = 0.05f;
        }
        else if (cCurBo数 <= 60)
        {

            ls_percents[0] = 0.25f;
            ls_percents[1] = 0.2f;
            ls_percents[2] = 0.2f;
            ls_percents[3] = 0.2f;
            ls_percents[4] = 0.1f;
            ls_percents[5] = 0.05f;
        }
        else if (cCurBo数 <= 70)
        {

            ls_percents[0] = 0.15f;
            ls_percents[1] = 0.2f;
            ls_percents[2] = 0.3f;
            ls_percents[3] = 0.2f;
            ls_percents[4] = 0.1f;
            ls_percents[5] = 0.05f;
        }
        else if (cCurBo数 <= 80)
        {

            ls_percents[0] = 0.1f;
            ls_percents[1] = 0.1f;
            ls_percents[2] = 0.3f;
            ls_percents[3] = 0.3f;
            ls_percents[4] = 0.1f;
            ls_percents[5] = 0.1f;
        }
        else if (cCurBo数 <= 90)
        {

            ls_percents[0] = 0f;
            ls_percents[1] = 0.1f;
            ls_percents[2] = 0.2f;
            ls_percents[3] = 0.3f;
            ls_percents[4] = 0.3f;
            ls_percents[5] = 0.1f;
        }
        else if (cCurBo数 <= 100)
        {

            ls_percents[0] = 0f;
            ls_percents[1] = 0.1f;
            ls_percents[2] = 0.1f;
            ls_percents[3] = 0.3f;
            ls_percents[4] = 0.3f;
            ls_percents[5] = 0.2f;
        }

        for (int i = 0; i < c兵种数量; i++)
        {
            // The cast truncates toward zero. With 20 enemies at wave 6, shares of 0.6, 0.3 and
            // 0.1 give 12, 6 and 2. Shares that are not whole numbers lose their fraction, so the
            // total can fall below c敌人数量.
            ls_nums[i] = (int)(c敌人数量 * ls_percents[i]);
        }

        return ls_nums;
    }
}
