/*
 * Checks three things through assertions. Repeated calls on one key count a timer down by the step
 * and start over after reaching zero. Two digit helpers give the last digit and a power of ten. A
 * formatter shortens numbers with k, m and b.
 */
using Xunit;

/// <summary>
/// 工作所依赖、但游戏里看不出来的规则。
/// </summary>
public class UtilsTests
{
	[Fact]
	public void 倒计时到0重来_个位数配10_100_1000定波的数值_kmb文字()
	{
		Assert.Equal(0.6f, Utils.GetTimeDicByKey("测试倒计时", 1f, 0.4f), 4);
		Assert.Equal(0.2f, Utils.GetTimeDicByKey("测试倒计时", 1f, 0.4f), 4);
		Assert.True(Utils.GetTimeDicByKey("测试倒计时", 1f, 0.4f) <= 0f);
		Assert.Equal(0.6f, Utils.GetTimeDicByKey("测试倒计时", 1f, 0.4f), 4);

		//第37波用个位7，乘10；个位0的波血量只有1
		Assert.Equal(7, Utils.Get10进制_个位数(37));
		Assert.Equal(0, Utils.Get10进制_个位数(50));
		Assert.Equal(10, Utils.Get10_100_1000(7));
		Assert.Equal(100, Utils.Get10_100_1000(42));
		Assert.Equal(1000, Utils.Get10_100_1000(420));

		Assert.Equal("999", Utils.将数字转化kmb进(999));
		Assert.Equal("1.5k", Utils.将数字转化kmb进(1500));
		// 999999 gives 999.9k rather than 1000.0k, so the fraction is cut, not rounded to nearest.
		Assert.Equal("999.9k", Utils.将数字转化kmb进(999999));
		Assert.Equal("2.5m", Utils.将数字转化kmb进(2500000));
		Assert.Equal("1.2b", Utils.将数字转化kmb进(1200000000));
	}
}
