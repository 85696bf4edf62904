using UnityEngine;

/// <summary>
/// Numbering starts at 1, so the default value 0 matches no tower.
/// </summary>
public enum TowerType
{
    太阳塔= 1,
    魔法塔,
    弓箭塔,
    大炮塔,
}

/// <summary>
/// Plain stat holder with no limits. Nothing here keeps HpCur within HpMax or stops values below
/// zero.
/// </summary>
public class TowerAttr
{ 
    /// <summary>
    /// 当前血量
    /// </summary>
    public float HpCur { get; set; }
    /// <summary>
    /// 攻击力
    /// </summary>
    public float Atk { get; set; }

    /// <summary>
    /// 攻速
    /// </summary>
    public float AtkSP { get; set; }

    /// <summary>
    /// 攻击距离
    /// </summary>
    public float AtkRG { get; set; }

    /// <summary>
    /// 物防
    /// </summary>
    public float Def { get; set; }
    /// <summary>
    /// 魔防
    /// </summary>
    public float Mdef { get; set; }
    /// <summary>
    /// 攻击CD
    /// </summary>
    public float AtkCD { get; set; }
    /// <summary>
    /// 最大血量
    /// </summary>
    public float HpMax { set; get; }
    /// <summary>
    /// 炮弹移动速度
    /// </summary>
    public float BulletMoveSpeed { get; set; }

    /// <summary>
    /// 物攻准度
    /// </summary>
    public float 精准度 { get; set; }

    public float BombRG { get; set; }
}
