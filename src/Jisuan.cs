using UnityEngine;

public class Jisuan : MonoBehaviour
{


    /// <summary>
    /// Awake sets this, so the last instance to wake replaces any earlier one.
    /// </summary>
    public static Jisuan Instance { get; private set; }
    private void Awake()
    {
        Instance = this;
    }

  
    //****************函数计算
    /// <summary>
    /// 坐标传进去 返回值为Y补正
    /// 平面坐标以startPoint.x 为中心旋转度过去 最大高度是maxHight
    /// </summary>
    /// <param name="startPoint">开始坐标</param>
    /// <param name="endPoint">近似球为目标点 此时坐标</param>
    /// <param name="maxHight">最大高度</param>
    /// <param name="x">获取高度的位置</param>
    public float Render(Vector3 startPoint, Vector3 endPoint, float maxHight, float x)
    {
        // Upper half of an ellipse. The half-width is a = (end.x - start.x) / 2 and the height is
        // maxHight - start.y, with x measured from start.x. With end.x - start.x = 10, a height of
        // 5 and x = 5, it returns 5. Outside 0..2a it gives NaN.
        return Mathf.Sqrt((1 - Mathf.Pow(x - (endPoint.x - startPoint.x) / 2, 2) / Mathf.Pow((endPoint.x - startPoint.x) / 2, 2)) * Mathf.Pow(maxHight - startPoint.y, 2));
    }
}
