/*
 * Checks two Neuron helpers directly, without starting a game: CUtilities.CStringWithFormat's
 * printf-style formatting, and CGeometry's rectangle containment, rectangle and point equality,
 * and point parsing.
 */
using Neuron;
using Xunit;

namespace Game.Tests
{
	public class NeuronRulesTests
	{
		[Fact]
		public void CStringWithFormatFillsPrintfStyleArguments()
		{
			// "%d%%" prints 25 followed by a literal percent sign, and "%0.3f" writes 0.98f with
			// three decimals as "0.980".
			string text = CUtilities.CStringWithFormat("Hello %s !, take %d apples with %d%% discount, only for %0.3f dollers", "Jhon", 12, 25, 0.98f);
			Assert.Equal("Hello Jhon !, take 12 apples with 25% discount, only for 0.980 dollers", text);
			Assert.Equal("Config_07", CUtilities.CStringWithFormat("Config_%02d", 7));
		}

		[Fact]
		public void RectContainsItsTopLeftEdgeButNotItsBottomRightEdge()
		{
			// Origin (10, 20) with size 30x40 spans x 10 to 40 and y 20 to 60; points on the
			// origin's edges count as inside, while x = 40 or y = 60 fall outside.
			CRect rect = CGeometry.CRectMake(10, 20, 30, 40);
			Assert.True(CGeometry.CRectContainsPoint(rect, CGeometry.CPointMake(10, 20)));
			Assert.True(CGeometry.CRectContainsPoint(rect, CGeometry.CPointMake(39.9f, 59.9f)));
			Assert.False(CGeometry.CRectContainsPoint(rect, CGeometry.CPointMake(40, 30)));
			Assert.False(CGeometry.CRectContainsPoint(rect, CGeometry.CPointMake(20, 60)));
			Assert.False(CGeometry.CRectContainsPoint(rect, CGeometry.CPointMake(9.9f, 30)));

			Assert.True(CGeometry.CRectEqualToRect(rect, CGeometry.CRectMake(10, 20, 30, 40)));
			Assert.False(CGeometry.CRectEqualToRect(rect, CGeometry.CRectMake(10, 20, 30, 41)));
			// The "{x, y}" string parses into the point (3, -4.5).
			Assert.True(CGeometry.CPointEqualToPoint(CGeometry.CPointMake(3, -4.5f), CGeometry.CPointFromString("{3, -4.5}")));
		}
	}
}
