/*
 * Declares two enums: enemy kinds numbered from 1, and eight directions.
 */
using UnityEngine;

public enum 敌人类型
{
    步兵 = 1,
    射手
}

public enum bl_Guidance
{
    Up, Down, Left, Right, LeftUp, RightUp, LeftDown, RightDown
}
