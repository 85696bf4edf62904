/*
 * Each test attaches one engine-only script to a new GameObject, sets Input axes, buttons, keys,
 * touches or the mouse position directly, and runs frames. It then checks transforms, camera size
 * or Text. No game scene is loaded, only the empty one from 重置. Input values stay set until a test
 * changes them, so each phase clears what the previous phase set.
 */
using System.Diagnostics;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// 只靠引擎的脚本：挂到一个GameObject上，设好输入，跑几帧。
/// </summary>
public class 引擎脚本Tests
{
	/// <summary>
	/// Distance from the origin in the xz plane, computed in double and then cast to float.
	/// </summary>
	static float 水平距离(Vector3 a) => (float)Math.Sqrt(a.x * a.x + a.z * a.z);

	[Fact]
	public void CameraCtr_3D视角_中键平移_滚轮缩放_Alt左键绕轴旋转()
	{
		测试.重置();
		GameObject ls_相机 = new GameObject("相机");
		ls_相机.AddComponent<Camera>();
		ls_相机.transform.position = new Vector3(0f, 10f, -10f);
		CameraCtr ls_脚本 = ls_相机.AddComponent<CameraCtr>();
		ls_脚本.旋转轴心点 = new GameObject("轴心");
		ls_脚本.viewType = ViewType._3D;
		ls_脚本.minHeight = 5f;
		ls_脚本.maxHeight = 15f;
		// One frame lets the script's Start run before input is applied.
		测试.帧(1);

		//鼠标往右下移，相机往左上移，高度不超过maxHeight
		Input.SetMouseButton(2, true);
		Input.SetAxis("Mouse X", 1f);
		Input.SetAxis("Mouse Y", -1f);
		测试.帧(150);
		Vector3 ls_位置 = ls_相机.transform.position;
		Assert.True(ls_位置.x < -5f);
		// Panning raises the camera, but maxHeight 15 holds y between 14 and 15.
		Assert.InRange(ls_位置.y, 14f, 15f);
		Input.SetMouseButton(2, false);
		Input.SetAxis("Mouse X", 0f);
		Input.SetAxis("Mouse Y", 0f);
		测试.帧(150);

		//滚轮沿forward(+z)前进
		ls_位置 = ls_相机.transform.position;
		Input.SetAxis("Mouse ScrollWheel", 1f);
		测试.帧(10);
		Assert.True(ls_相机.transform.position.z > ls_位置.z + 1f);
		//超出缩放高度的一步不走
		ls_脚本.zoomMaxHeight = 10f;
		测试.帧(100);
		ls_位置 = ls_相机.transform.position;
		测试.帧(10);
		Assert.Equal(ls_位置, ls_相机.transform.position);
		Input.SetAxis("Mouse ScrollWheel", 0f);

		//Alt+左键：左右移按移动量绕轴心点的世界y轴转，到轴的水平距离和高度不变
		ls_脚本.minAngle = 0f;
		ls_脚本.maxAngle = 60f;
		Input.SetMouseButton(0, true);
		Input.SetAxis("Mouse X", 0.02f);
		测试.帧(5);
		// The left button alone, without Alt, does not rotate.
		Assert.Equal(ls_位置, ls_相机.transform.position);
		Input.SetKey(KeyCode.LeftAlt, true);
		测试.帧(30);
		Vector3 ls_转后 = ls_相机.transform.position;
		Assert.True(Vector3.Distance(ls_位置, ls_转后) > 0.5f);
		// The pivot sits at the origin, so the horizontal distance and height stay the same while
		// the camera orbits.
		Assert.Equal(水平距离(ls_位置), 水平距离(ls_转后), 2);
		Assert.Equal(ls_位置.y, ls_转后.y, 3);
		Assert.InRange(ls_相机.transform.eulerAngles.y, 2f, 40f);
		//上下移绕相机的right轴俯仰，停在maxAngle，到轴心点的距离不变
		Input.SetAxis("Mouse X", 0f);
		Input.SetAxis("Mouse Y", -1f);
		测试.帧(30);
		// Pitch stops at maxAngle 60, and the distance to the pivot at the origin is unchanged.
		Assert.Equal(60f, ls_相机.transform.eulerAngles.x, 2);
		Assert.Equal(ls_转后.magnitude, ls_相机.transform.position.magnitude, 2);
	}

	[Fact]
	public void CameraCtr_2D视角_中键平移_滚轮改变正交大小()
	{
		测试.重置();
		GameObject ls_相机 = new GameObject("相机");
		Camera ls_camera = ls_相机.AddComponent<Camera>();
		ls_相机.transform.position = new Vector3(0f, 10f, 0f);
		CameraCtr ls_脚本 = ls_相机.AddComponent<CameraCtr>();
		ls_脚本.viewType = ViewType._2D;
		ls_脚本.cameraMinWidth = 2f;
		ls_脚本.cameraMaxWidth = 8f;
		测试.帧(1);

		Input.SetMouseButton(2, true);
		Input.SetAxis("Mouse X", -1f);
		测试.帧(30);
		// A negative Mouse X while the middle button is held moves the camera toward +x.
		Assert.True(ls_相机.transform.position.x > 1f);
		Input.SetMouseButton(2, false);
		Input.SetAxis("Mouse X", 0f);

		Input.SetAxis("Mouse ScrollWheel", -1f);
		// Scrolling back grows the size up to cameraMaxWidth 8; scrolling forward shrinks it down
		// to cameraMinWidth 2.
		测试.帧(150);
		Assert.InRange(ls_camera.orthographicSize, 7.9f, 8f);
		Input.SetAxis("Mouse ScrollWheel", 1f);
		测试.帧(150);
		Assert.InRange(ls_camera.orthographicSize, 2f, 2.1f);
	}

	[Fact]
	public void ScrCeshi_左键拖动_按水平方向绕轴心转()
	{
		测试.重置();
		GameObject ls_物体 = new GameObject("物体");
		ls_物体.transform.position = new Vector3(5f, 1f, 0f);
		ls_物体.AddComponent<ScrCeshi>().旋转轴心点 = new GameObject("轴心");
		// Sets a starting mouse position so the first drag measures from it.
		Input.mousePosition = new Vector3(100f, 100f, 0f);
		测试.帧(1);

		Input.SetMouseButton(0, true);
		// The frame with the button held records where the drag starts.
		测试.帧(1);
		Input.mousePosition = new Vector3(300f, 120f, 0f);
		测试.帧(20);
		Vector3 ls_右拖 = ls_物体.transform.position;
		// A drag to the right swings the object around the pivot at the origin toward -z, keeping
		// radius 5 and height 1.
		Assert.True(ls_右拖.z < -0.5f);
		Assert.Equal(5f, 水平距离(ls_右拖), 3);
		Assert.Equal(1f, ls_右拖.y, 3);

		// Releasing and pressing again starts a new drag; moving left then turns the object back
		// toward +z.
		Input.SetMouseButton(0, false);
		测试.帧(1);
		Input.SetMouseButton(0, true);
		测试.帧(1);
		Input.mousePosition = new Vector3(-100f, 100f, 0f);
		测试.帧(20);
		Assert.True(ls_物体.transform.position.z > ls_右拖.z + 0.5f);
	}

	[Fact]
	public void Scezhuandong_单指移动_按MouseX乘旋转速度转()
	{
		测试.重置();
		GameObject ls_物体 = new GameObject("物体");
		ls_物体.AddComponent<Scezhuandong>().旋转速度 = 2f;
		// A Began touch followed by Moved touches triggers the rotation.
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(10f, 10f) } };
		测试.帧(1);
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2(50f, 10f) } };
		Input.mousePosition = new Vector3(50f, 10f, 0f);
		Input.SetAxis("Mouse X", 3f);
		测试.帧(5);
		// Five frames at Mouse X 3 times speed 2 give 5*3*2 = 30 degrees about y.
		Assert.Equal(30f, ls_物体.transform.eulerAngles.y, 2);

		//斜着放的物体：只绕自己的y轴转，倾斜不变
		ls_物体.transform.localRotation = Quaternion.Euler(60f, 0f, 0f);
		Vector3 ls_上 = ls_物体.transform.up;
		测试.帧(5);
		Assert.Equal(0f, Vector3.Distance(ls_上, ls_物体.transform.up), 3);
	}

	[Fact]
	public void FPS_显示帧率和平均帧率()
	{
		测试.重置();
		GameObject ls_物体 = new GameObject("FPS");
		FPS ls_fps = ls_物体.AddComponent<FPS>();
		ls_fps.fpsText = new GameObject("fpsText").AddComponent<Text>();
		ls_fps.fpsText_pj = new GameObject("fpsText_pj").AddComponent<Text>();
		Stopwatch ls_时钟 = Stopwatch.StartNew();
		int ls_帧数 = 0;
		// Counts the frames run in one real second, to compare with what the script displays.
		while (ls_时钟.Elapsed.TotalSeconds < 1)
		{
			测试.帧(1);
			ls_帧数++;
		}
		double ls_实际 = ls_帧数 / ls_时钟.Elapsed.TotalSeconds;
		Assert.StartsWith("BC_Fps: ", ls_fps.fpsText.text);
		Assert.StartsWith("PC_Fps: ", ls_fps.fpsText_pj.text);
		// Substring(8) skips the eight characters of "BC_Fps: ". Both values must lie within 40%
		// of the measured rate.
		Assert.InRange(double.Parse(ls_fps.fpsText.text.Substring(8), CultureInfo.InvariantCulture), ls_实际 * 0.6, ls_实际 * 1.4);
		Assert.InRange(double.Parse(ls_fps.fpsText_pj.text.Substring(8), CultureInfo.InvariantCulture), ls_实际 * 0.6, ls_实际 * 1.4);
	}

	[Fact]
	public void TestSpeed_从A出发_time秒后在重力下到B()
	{
		测试.重置();
		Transform ls_A = new GameObject("A").transform;
		Transform ls_B = new GameObject("B").transform;
		ls_B.position = new Vector3(10f, 0f, 0f);
		GameObject ls_物体 = new GameObject("物体");
		TestSpeed ls_脚本 = ls_物体.AddComponent<TestSpeed>();
		ls_脚本.pointA = ls_A;
		ls_脚本.pointB = ls_B;
		// The flight from A to B at x 10 takes 1 second.
		ls_脚本.time = 1f;
		float ls_最高 = 0f;
		测试.直到(() =>
		{
			ls_最高 = Math.Max(ls_最高, ls_物体.transform.position.y);
			return ls_物体.transform.position.x >= 9.999f;
		}, 5);
		// A 1-second ballistic flight under 9.81 gravity starts with vertical speed 9.81/2 = 4.905
		// and peaks at 4.905²/(2*9.81), about 1.23.
		Assert.InRange(ls_最高, 1.1f, 1.4f);
		Assert.InRange(ls_物体.transform.position.x, 9.999f, 10.3f);
		Assert.InRange(ls_物体.transform.position.y, -0.35f, 0.1f);
	}

	[Fact]
	public void Jisuan_Render_椭圆弧的高度()
	{
		测试.重置();
		Jisuan ls_脚本 = new GameObject("Jisuan").AddComponent<Jisuan>();
		Assert.Same(ls_脚本, Jisuan.Instance);
		// Over the same 10-unit span, a last argument of 5 gives height 5 and a last argument of 0
		// gives height 0.
		Assert.Equal(5f, ls_脚本.Render(Vector3.zero, new Vector3(10f, 0f, 0f), 5f, 5f), 4);
		Assert.Equal(0f, ls_脚本.Render(Vector3.zero, new Vector3(10f, 0f, 0f), 5f, 0f), 4);
	}

	[Fact]
	public void ScrDestroyMyself_Start后DestroyTime秒销毁()
	{
		测试.重置();
		GameObject ls_物体 = new GameObject("物体");
		ls_物体.AddComponent<ScrDestroyMyself>().DestroyTime = 0.5f;
		// Start runs on this frame, so the clock starts at about the moment the countdown begins.
		测试.帧(1);
		Stopwatch ls_时钟 = Stopwatch.StartNew();
		测试.直到(() => ls_物体 == null, 3);
		// The object must be gone between 0.45 and 1.0 real seconds after Start.
		Assert.InRange(ls_时钟.Elapsed.TotalSeconds, 0.45, 1.0);
	}
}
