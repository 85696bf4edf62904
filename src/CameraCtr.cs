/*
 * Drives a Unity camera from the mouse: a middle-button drag pans, the scroll wheel zooms, and in
 * 3D mode a left drag with Alt orbits around a pivot object. Update calls pan, zoom and rotate in
 * that order each frame. Pan and zoom share targetPos, and each new input clears the other's flag,
 * so only the latest of the two keeps easing. Both ease by a fixed Lerp fraction per frame and
 * snap once within 0.01. In 2D mode zoom changes orthographicSize instead of position, and no
 * rotation runs.
 */
using UnityEngine;


/// <summary>
/// Selects the branch taken in each per-frame method: _2D zooms by orthographic size and cannot
/// orbit, while _3D zooms by moving along the view direction.
/// </summary>
public enum ViewType
{
    _2D,
    _3D
}

public class CameraCtr : MonoBehaviour {

    /// <summary>
    /// Pivot that CameraRotate orbits around; its position is read on each orbit frame, not cached.
    /// </summary>
    public GameObject 旋转轴心点;

    /// <summary>
    /// Filled in Start from this object's Camera component, so the script has to sit on a camera
    /// before zooming or the screen-centre ray can work.
    /// </summary>
    private Camera myCamera;

    [Tooltip("视角类型")]
    public ViewType viewType;

    //移动灵敏度
    [Tooltip("移动灵敏度")]
    public float moveSensitivity = 100;

    //平移的最小高度限制
    [Tooltip("平移的最小高度")]
    public float minHeight = 0.5f;

    //平移的最大高度限制
    [Tooltip("平移的最大高度")]
    public float maxHeight = 100;

    //平移的渐变速度
    [Tooltip("平移的渐变速度")]
    public float moveDalte = 0.05f;

    //3D视角的缩放最小高度
    [Tooltip("3D视角缩放的最小高度")]
    public float zoomMinHeight = 5;

    //3D视角的缩放最大高度
    [Tooltip("3D视角缩放的最大高度")]
    public float zoomMaxHeight = 100;

    //3D视角的滚轮缩放灵敏度
    [Tooltip("3D视角缩放的灵敏度")]
    public float scrollSensitivity = 250;

    //用于判断当前是否按下了鼠标滚轮
    private bool isMouseCenterDown = false;

    //平移时记录鼠标按下时相机所在的目标位置
    private Vector3 targetPos;

    //缩放的渐变速度
    [Tooltip("缩放的渐变速度")]
    public float zoomDalte = 0.05f;

    //用于判断当前是否可以平移
    private bool isMove = false;

    //用于判断当前是否可以缩放
    private bool isZoom = false;

    //2D视角的缩放灵敏度
    [Tooltip("2D视角缩放的灵敏度")]
    public float zoomSensitivity = 100;

    //2D视角时缩放的目标宽度
    private float targetWidth;

    //2D视角的最小视口宽度限制
    [Tooltip("2D视角的最小视口宽度")]
    public float cameraMinWidth = 1;

    //2D视角的最大视口宽度限制
    [Tooltip("2D视角的最大视口宽度")]
    public float cameraMaxWidth = 100;

    //相机旋转灵敏度
    [Tooltip("旋转的灵敏度")]
    public float rotateSensitivity = 1000;

    //3D视角旋转X轴记录值
    private float xAngle;

    //3D视角旋转Y轴记录值
    private float yAngle;

    //中心点的坐标
    private Vector3 centerPos;

    //当前点击点的坐标
    protected Vector3 currentPos;

    //射线生成距离
    private float distance;

    //射线生成改向
    private Vector3 direction;
    private Ray ray;
    /// <summary>
    /// Bit mask passed to the screen-centre raycast; hits on other layers are ignored.
    /// </summary>
    public LayerMask layerMask;
    private RaycastHit hit;

    //相机旋转最小角度
    [Tooltip("旋转的最小角度")]
    public float minAngle = 30;

    //相机旋转最大角度
    [Tooltip("旋转的最大角度")]
    public float maxAngle = 160;

    // Use this for initialization
    void Start () {
        //记录主摄像机
        myCamera = GetComponent<Camera>();
        //更新记录3DX轴值
        xAngle = transform.eulerAngles.x;
        //更新记录3DY轴值
        yAngle = transform.eulerAngles.y;
    }
	
    // Update is called once per frame
    void Update ()
    {
        //平移
        CameraMove();
        //缩放
        CameraZoom();
        //旋转
        CameraRotate();
    }

    //相机平移
    private void CameraMove()
    {
        //3D视角
        if (viewType == ViewType._3D)
        {
            //按下时，禁止相机缩放，开启平移
            if (Input.GetMouseButtonDown(2))
            {
                // Set only on the press frame, so a hold that began before this component was
                // enabled does not pan until the button is pressed again.
                isMouseCenterDown = true;

            }
            //松开时禁止平移相机
            if (Input.GetMouseButtonUp(2))
            {
                isMouseCenterDown = false;
            }
            //按下移动鼠标滚轮时
            if (isMouseCenterDown && Input.GetMouseButton(2))
            {
                //获取鼠标水平或垂直方向移动的值
                float X = Input.GetAxis("Mouse X");
                float Y = Input.GetAxis("Mouse Y");

                //相机距离地面的高度平移值
                if (X != 0 || Y != 0)
                {
                    // Moves opposite the drag and is rebuilt from the current position each frame:
                    // Mouse X 2, moveSensitivity 100 and deltaTime 0.02 give a target 4 units
                    // along -right.
                    targetPos = (-X * transform.right + -Y * transform.up) * moveSensitivity * Time.deltaTime + transform.position;
                    isMove = true;
                    // Cancels an unfinished zoom, whose goal this frame has just overwritten in
                    // targetPos.
                    isZoom = false;
                }
            }
            //如果isMove为true，则开始平移
            if (isMove)
            {
                //判断位置是否符合条件
                if (targetPos.y <= minHeight)
                {
                    // Only height is limited; x and z of the target are unbounded.
                    targetPos.y = minHeight;
                }
                if (targetPos.y >= maxHeight)
                {
                    targetPos.y = maxHeight;
                }

                //平移到目标坐标上
                transform.position = Vector3.Lerp(transform.position, targetPos, moveDalte);

                //平移完成则关闭平移功能
                if (Vector3.Distance(transform.position, targetPos) < 0.01f)
                {
                    // With moveDalte 0.05, each frame covers 5 percent of the gap, so a 1-unit gap
                    // needs about 90 frames to fall under 0.01 (0.95^90 ≈ 0.0099); the pace
                    // follows frame count, not deltaTime.
                    transform.position = targetPos;
                    isMove = false;
                }
            }


        }
        //2D视角平移
        else if (viewType == ViewType._2D)
        {
            //按下时，禁止相机缩放，开启平移
            if (Input.GetMouseButtonDown(2))
            {
                // The 2D branch repeats the 3D pan steps unchanged and clamps world y between
                // minHeight and maxHeight.
                isMouseCenterDown = true;

            }
            //松开时禁止平移相机
            if (Input.GetMouseButtonUp(2))
            {
                isMouseCenterDown = false;
            }
            //按下移动鼠标滚轮时
            if (isMouseCenterDown && Input.GetMouseButton(2))
            {
                //获取鼠标水平或垂直方向移动的值
                float X = Input.GetAxis("Mouse X");
                float Y = Input.GetAxis("Mouse Y");

                //相机距离地面的高度平移值
                if (X != 0 || Y != 0)
                {
                    targetPos = (-X * transform.right + -Y * transform.up) * moveSensitivity * Time.deltaTime + transform.position;
                    isMove = true;
                    isZoom = false;
                }
            }
            //如果isMove为true，则开始平移
            if (isMove)
            {
                //判断位置是否符合条件
                if (targetPos.y <= minHeight)
                {
                    targetPos.y = minHeight;
                }
                if (targetPos.y >= maxHeight)
                {
                    targetPos.y = maxHeight;
                }

                //平移到目标坐标上
                transform.position = Vector3.Lerp(transform.position, targetPos, moveDalte);

                //平移完成则关闭平移功能
                if (Vector3.Distance(transform.position, targetPos) < 0.01f)
                {
                    transform.position = targetPos;
                    isMove = false;
                }
            }

        }
    }

    //视口空间缩放
    private void CameraZoom()
    {
        //3D视角缩放
        if (viewType == ViewType._3D)
        {
            //判断滚轮的缩放值
            float Z = Input.GetAxis("Mouse ScrollWheel");
            if (Z != 0)
            {
                // Positive scroll moves forward: Z 0.1, deltaTime 0.02 and scrollSensitivity 250
                // place the target 0.5 units ahead.
                targetPos = Z * myCamera.transform.forward * Time.deltaTime * scrollSensitivity + transform.position;

                //是否超过缩放限制
                if (targetPos.y <= zoomMinHeight || targetPos.y >= zoomMaxHeight)
                {
                    // A step that would reach or pass either height limit is dropped rather than
                    // clamped; the target becomes the current position, so the easing below ends
                    // at once.
                    targetPos = transform.position;
                }
                isZoom = true;
                // Cancels any pan in progress, since targetPos now holds the zoom goal.
                isMove = false;
            }

            //判断是否需要缩放
            if (isZoom)
            {
                //开始过渡缩放
                transform.position = Vector3.Lerp(transform.position, targetPos, zoomDalte);

                //判断缩放是否完成
                if (Vector3.Distance(transform.position, targetPos) < 0.01f)
                {
                    transform.position = targetPos;
                    isZoom = false;
                }
            }
        }
        //2D视角缩放
        else if (viewType == ViewType._2D)
        {
            //判断滚轮的缩放值
            float Z = Input.GetAxis("Mouse ScrollWheel");
            if (Z != 0)
            {
                //计算目标改变位置
                targetWidth = myCamera.orthographicSize - Z * Time.deltaTime * zoomSensitivity;
                // Positive scroll shrinks the size, which zooms in: size 5, Z 0.1, deltaTime 0.02
                // and zoomSensitivity 100 give 4.8, which is then kept within
                // cameraMinWidth..cameraMaxWidth.
                targetWidth = Mathf.Clamp(targetWidth, cameraMinWidth, cameraMaxWidth);

                isZoom = true;
                isMove = false;
            }

            if (isZoom)
            {
                //过渡滚动视口宽度值
                myCamera.orthographicSize = Mathf.Lerp(myCamera.orthographicSize, targetWidth, zoomDalte);

                //判断缩放是否完成
                if (Mathf.Abs(myCamera.orthographicSize - targetWidth) <= 0.01f)
                {
                    isZoom = false;
                    // Snapping here ends the approach, which a fixed-fraction Lerp alone would
                    // never quite finish.
                    myCamera.orthographicSize = targetWidth;
                }
            }
        }
    }

    //3D视角旋转相机
    private void CameraRotate()
    {


        //3D视角
        if (viewType == ViewType._3D)
        {
            //判断鼠标左键是否按下
            if (Input.GetMouseButton(0))
            {
                // Orbiting needs the left button held together with either Alt key; a plain left
                // drag does nothing here.
                if (Input.GetKey(KeyCode.LeftAlt)||Input.GetKey(KeyCode.RightAlt))
                {

                    //计算水平旋转
                    float X = Input.GetAxis("Mouse X") * Time.deltaTime * rotateSensitivity;

                    //计算垂直旋转
                    float Y = Input.GetAxis("Mouse Y") * Time.deltaTime * rotateSensitivity;

                    //旋转相机
                    if (Y != 0 || X != 0)
                    {
                        yAngle += X;
                        // Keeps the previous pitch so only the clamped change is applied: xAngle
                        // 150 and Y -20 give 170, which is clamped to 160, so the camera tilts
                        // just 10 degrees.
                        float ls_上次xAngle = xAngle;
                        // xAngle starts from transform.eulerAngles.x, which lies in 0..360; a
                        // start value of 10 is raised to minAngle 30 on the first orbit frame, a
                        // sudden 20-degree tilt.
                        xAngle = ClampAngle(xAngle - Y, minAngle, maxAngle);

                        Debug.Log("x = " + Y);
                        Debug.Log("xAngle = " + xAngle);

                        // 旋转轴心点 must be assigned. Horizontal motion turns about world up through
                        // the pivot; vertical motion tilts about the camera's right axis, within
                        // minAngle and maxAngle.
                        transform.RotateAround(旋转轴心点.transform.position, new Vector3(0, 1, 0), X);
                        // Yaw is applied first about world up, then pitch about the camera's right
                        // axis as it stands after that yaw.
                        transform.RotateAround(旋转轴心点.transform.position, transform.right, xAngle - ls_上次xAngle);
                    }
                }
            }
        }
    }

    //空间角度计算
    private float ClampAngle(float angle, float min, float max)
    {
        // Wraps by one turn only when the angle is beyond ±360, then clamps: 370 becomes 10 and,
        // with a min of 30, the method returns 30.
        if (angle < -360)
        {
            angle += 360;
        }
        if (angle > 360)
        {
            angle -= 360;
        }
        return Mathf.Clamp(angle, min, max);
    }

    //获取屏幕中心点
    private void GetScreenCenter()
    {
        // Aims a ray through the screen centre; the integer halves drop half a pixel on odd sizes.
        ray = myCamera.ScreenPointToRay(
            new Vector3(Screen.width / 2, Screen.height / 2, 0));

        // currentPos changes only on a hit within layerMask; with no hit it keeps its earlier
        // value.
        if (Physics.Raycast(ray, out hit, float.MaxValue, layerMask.value))
        {
            currentPos = hit.point;
        }
    }
}
