/*
 * Checks the rules the jobs depend on: design coordinates fitted to screens of other shapes, pools
 * resetting the objects they hand back, and taps that hit no live food changing nothing.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on.
/// </summary>
public class RuleTests : GameTest {
	[Theory]
	[InlineData(1080, 1920, 0f, 0f, 1080f, 1920f)]
	[InlineData(1440, 1280, 360f, 0f, 1080f, 1280f)]
	[InlineData(720, 1600, 0f, 160f, 720f, 1440f)]
	public void WorldPointFitsTheDesignAreaInTheScreenAndCentresIt(int width, int height, float left, float bottom, float right, float top) {
		Program.Start();
		Camera.main.pixelWidth = width;
		Camera.main.pixelHeight = height;
		Vector3 low = Camera.main.WorldToScreenPoint(MyUtils.getWorldPoint(0f, 0f));
		Vector3 high = Camera.main.WorldToScreenPoint(MyUtils.getWorldPoint(720f, 1280f));
		Assert.Equal(new[] { left, bottom, right, top }, new[] { MathF.Round(low.x), MathF.Round(low.y), MathF.Round(high.x), MathF.Round(high.y) });
	}

	[Fact]
	public void PoolsHandBackAFadedMonkeyAndFloatingScoreAtFullAlpha() {
		Program.Start();
		Do("click 360 640");
		FoodScript food = Foods()[0];
		food.setFoodType(FoodScript.FoodType.BANANA_YELLOW);
		Click(food.gameObject);
		GameObject monkey = Assert.Single(InUse("MonkeyPool"));
		CanvasRenderer text = Assert.Single(InUse("FloatingScorePool")).transform.Find("FloatingScoreCanvas/FloatingScoreText").GetComponent<CanvasRenderer>();
		// After 2.5 s both objects are back in their pools, still faded.
		Do("wait 2.5");
		Assert.Empty(InUse("MonkeyPool"));
		Assert.Empty(InUse("FloatingScorePool"));
		Assert.True(monkey.GetComponent<SpriteRenderer>().material.color.a < 1f);
		Assert.True(text.GetAlpha() < 1f);

		food.setFoodType(FoodScript.FoodType.BANANA_YELLOW);
		food.startEvolving();
		Click(food.gameObject);
		// The next tap reuses the same monkey, with its alpha and the text's alpha back at 1.
		Assert.Same(monkey, Assert.Single(InUse("MonkeyPool")));
		Assert.Equal(1f, monkey.GetComponent<SpriteRenderer>().material.color.a);
		Assert.Equal(1f, text.GetAlpha());
	}

	[Fact]
	public void TapsBetweenFoodsOrOnAVanishedFoodChangeNothing() {
		Program.Start();
		Do("click 360 640");
		FoodScript food = Foods()[0];
		food.setFoodType(FoodScript.FoodType.PIZZA);
		food.startEvolving();
		// The pizza's 1.5 s run out before the first spawn, 2 s into the round.
		Do("wait 1.6");
		Assert.False(food.gameObject.activeSelf);
		Printed();

		// Neither the vanished food nor the gap between rows reacts: there is no sound, score or
		// monkey.
		Click(food.gameObject);
		// Between the first row (bottom at 966.9) and the second (top at 950.8).
		Do("click 360 959");
		Assert.Equal("", Printed());
		Assert.Equal("0", TextOf("ScoreText"));
		Assert.Empty(InUse("MonkeyPool"));
	}
}
