/*
 * Drives each game scene through pressed, dragged, moved and timed input, then checks the sprites,
 * positions, components, animations and shared GameManager.Instance state that the next stage
 * depends on. Each test begins with Start, whose first argument is the scene number, since level
 * 3's NextBtn leads to loaded level 4. Example.Send calls a named method on the scene's object to
 * skip earlier steps.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job of the game, played from the scene's own script.
/// </summary>
public class JobTests : Play
{
	[Fact]
	public void EggsCrackOverTheBowlAndTheFourthBringsTheMixer()
	{
		Start(3, 3);
		// Only Egg1 can be dragged at first, and each crack unlocks the next egg.
		Assert.False(Has<Drag>("Egg2"));
		for(int i = 1; i < 5; i++)
		{
			Assert.True(Has<Drag>("Egg" + i));
			Drag("Egg" + i, 0.9f, -1, 0.1f);
			Assert.True(Cursor.visible);
			Example.Wait(3.2f);
			Assert.Equal("egg-2", SpriteOf("Egg" + i));
			Example.Wait(1.2f);
			// The count is one ahead of the egg number: after Egg1 it is 2, and after Egg4 it is
			// 5.
			Assert.Equal(i + 1, GameManager.Instance.i_eggBreakCount);
			Assert.True(Obj("EggL" + i).transform.localScale.x > 0);
			if(i < 4)
				Assert.True(Has<Drag>("Egg" + (i + 1)));
		}
		// Only after the fourth egg does the mixer reach this point and gain DragMixer.
		Near(0.8350486f, -0.4649869f, Obj("Mixer").transform.position);
		Assert.True(Has<DragMixer>("Mixer"));
	}

	[Fact]
	public void MixingPlaysTheEggLayerUntilItEndsThenNextBtnComesIn()
	{
		Start(3, 3);
		Example.Send("Scene3", "MixerCall");
		// The 0.6 s wait lets the mixer arrive before it is pressed.
		Example.Wait(0.6f);
		Example.Press("Mixer");
		Example.Move(1, -0.5f);
		Example.Wait(1);
		Assert.True(Obj("EggLayer").GetComponent<tk2dSpriteAnimator>().IsPlaying("EggLayer"));
		Assert.True(Playing("MixinginBowl"));
		Example.Wait(2.1f);
		// The mixer is held for 3.1 s in all before release, which removes DragMixer and plays
		// PartyR1 instead of the mixing sound.
		Example.Release();
		Assert.False(Has<DragMixer>("Mixer"));
		Example.Wait(1);
		Near(2.696307f, 1.344396f, Obj("Mixer").transform.position);
		Near(3.83f, -2.01f, Obj("NextBtn").transform.position);
		Assert.True(Playing("PartyR1"));
		Assert.False(Playing("MixinginBowl"));
	}

	[Fact]
	public void NextBtnLoadsTheNextLevelAndLevelThreeAsksForTheInterstitial()
	{
		Start(3, 1);
		// Console output is captured so the interstitial message can be checked, and the finally
		// block restores it so later tests don't write into this StringWriter.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			Example.Press("NextBtn");
			Example.Release();
			Example.Wait(0.1f);
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.Equal(4, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("Scene4"));
		Assert.Contains("would show an AdMob interstitial", log.ToString());
	}

	[Fact]
	public void PiecesAreDippedCoatedAndPlatedAndTheFourthBringsNextBtn()
	{
		Start(4, 3);
		Example.Send("Scene4", "DipItem", "@1");
		Example.Wait(4.2f);
		// The "D" sprite is the dipped piece.
		Assert.Equal("Item-4-1D", SpriteOf("1"));
		Example.Press("1");
		Example.Move(0.5f, -1);
		Example.Wait(2.3f);
		// The child's alpha must reach 1 to two decimal places, which shows the coating is
		// complete.
		Assert.Equal(1, Obj("1").transform.GetChild(0).GetComponent<tk2dSprite>().color.a, 2);
		Assert.True(Playing("DeepReady"));
		// b_Dip is true while a coated piece is being carried and false once it is plated.
		Assert.True(GameManager.Instance.b_Dip);
		Example.Move(3.5f, -2);
		Example.Wait(0.1f);
		Example.Release();
		Example.Wait(1.1f);
		Assert.Equal("Plate", Obj("1").transform.parent.name);
		Near(0.74f, 0.2192005f, Obj("1").transform.localPosition);
		// A plated piece loses Drag and BoxCollider, so it can't be picked up again.
		Assert.False(Has<Drag>("1") || Has<BoxCollider>("1"));
		Assert.False(GameManager.Instance.b_Dip);
		Assert.False(Playing("PartyR1"));
		for(int i = 2; i < 5; i++)
			DipCoatAndPlate("Scene4", i.ToString());
		// The fourth piece lands at the mirrored x of the first.
		Near(-0.74f, 0.2192005f, Obj("4").transform.localPosition);
		Near(3.83f, -2.01f, Obj("NextBtn").transform.position);
		Assert.True(Playing("PartyR1"));
	}

	[Fact]
	public void BagsPourInTheirOrderAndTheSaltGivesTheSpoonDragSpoon()
	{
		Start(5, 3);
		// The bags pour in the order 1, 2, 4, 3, and heaps holds only three entries, so the last
		// bag has no heap check and instead brings the spoon.
		string[] bags = { "Bag1", "Bag2", "Bag4", "Bag3" };
		string[] heaps = { "Flour", "Bread", "RedChilli" };
		for(int i = 0; i < 4; i++)
		{
			Drag(bags[i], 0.5f, 0, 0.1f);
			Example.Wait(1);
			if(i < 3)
				Assert.False(Has<Drag>(bags[i + 1]));
			Example.Wait(4.5f);
			if(i < 3)
			{
				Assert.True(Obj(heaps[i]).transform.localScale.x >= 0.5f);
				Assert.True(Has<Drag>(bags[i + 1]));
			}
		}
		Near(1.149975f, 0.1300724f, Obj("Bag3").transform.position);
		Assert.True(Has<DragSpoon>("Spoon"));
	}

	[Fact]
	public void StirringGrowsTheFinalLayerThenTheSpoonGoesBackAndPlate1ComesIn()
	{
		Start(5, 1);
		Example.Send("Scene5", "SaltBack");
		Example.Wait(2.1f);
		// In the first pass the spoon is stirred by dragging. The second pass restarts the scene
		// and uses SpoonMovePath with a tap, and both routes must grow FinalLayer to 1 and bring
		// Plate1 to the same point.
		Drag("Spoon", 1, -0.4f, 9);
		Assert.True(Obj("FinalLayer").transform.localScale.x >= 1);
		Assert.False(Has<DragSpoon>("Spoon"));
		Example.Wait(2);
		Assert.Equal("speeon-1", SpriteOf("Spoon"));
		Near(-3.01281f, -1.935691f, Obj("Plate1").transform.position);

		Start(5, 1);
		Example.Send("Scene5", "SaltBack");
		Example.Wait(2.1f);
		Example.Send("Scene5", "SpoonMovePath");
		Example.Press("Spoon");
		Example.Release();
		// A tap alone doesn't play the mixing sound.
		Assert.False(Playing("MixinginBowl"));
		Example.Wait(5.1f);
		Assert.Equal(1, Obj("FinalLayer").transform.localScale.x, 3);
		Example.Wait(2);
		Assert.Equal("speeon-1", SpriteOf("Spoon"));
		Near(-3.01281f, -1.935691f, Obj("Plate1").transform.position);
	}

	[Fact]
	public void LevelFivePiecesAreDippedInFlourAndPlated()
	{
		Start(5, 1);
		DipCoatAndPlate("Scene5", "1");
		Assert.Equal("Item-4-1F", SpriteOf("1"));
		Assert.Equal("Plate", Obj("1").transform.parent.name);
		Near(0.74f, 0.2192005f, Obj("1").transform.localPosition);
		// After piece 1 is plated, the item count reads 2.
		Assert.Equal(2, GameManager.Instance.I_itemCount);
	}

	[Fact]
	public void FryingStopsOnThePanButtonAndFourPiecesFillPlate2()
	{
		Start(6, 12.5f);
		Assert.Equal("Item-4-2DF", SpriteOf("2"));
		Assert.True(Obj("PanBtn").activeInHierarchy);
		Example.Press("PanBtn");
		Example.Release();
		Example.Wait(0.1f);
		// The bar's x is recorded here and compared a second later, which proves that PanBtn
		// stopped it.
		float bar = Obj("Barmover").transform.localPosition.x;
		Example.Wait(1);
		Assert.Equal(bar, Obj("Barmover").transform.localPosition.x);
		Assert.False(Obj("pan1").activeSelf);
		Assert.True(Obj("pan2").activeSelf);
		Assert.True(Has<SpoonDrag>("3") && !Has<Rigidbody2D>("3"));
		for(int i = 1; i < 5; i++)
		{
			Drag(i.ToString(), 2.7f, 1.3f, 0.1f);
			Assert.Equal("Plate2", Obj(i.ToString()).transform.parent.name);
			// PartyR1 plays only once the fourth piece is on Plate2.
			Assert.Equal(i == 4, Playing("PartyR1"));
		}
		Example.Wait(1.1f);
		Near(-0.5477901f, 0.1509392f, Obj("4").transform.localPosition);
		Near(3.83f, -2.01f, Obj("NextBtn").transform.position);
	}

	[Fact]
	public void ADrinkAndASauceServeTheMeal()
	{
		Start(7, 1.5f);
		Example.Send("Scene7", "DrinksSelect", "2");
		Example.Wait(1.7f);
		Assert.Equal("drink-2", SpriteOf("Drinks"));
		Near(3.56f, Obj("NextBar").transform.position.x);
		Example.Press("NextBar");
		Example.Release();
		Example.Wait(2);
		Example.Send("Scene7", "SouceSelect", "1");
		Example.Wait(1.7f);
		Assert.Equal("souce-1", SpriteOf("Souceag"));
		Example.Press("NextBar");
		Example.Release();
		Example.Wait(2);
		Near(1.56f, Obj("TapToEat").transform.position.y);
		Assert.True(Has<FinalScene>("Bg (1)") && Has<EatScript>("Bg (1)"));
		Assert.True(Playing("PartyL4") && Playing("PartyHorn"));
		// ButtonSet reaches x = 9 only after the further 3.6 s wait.
		Assert.NotEqual(9, Obj("ButtonSet").transform.position.x);
		Example.Wait(3.6f);
		Near(9, Obj("ButtonSet").transform.position.x);
	}

	[Fact]
	public void EachTapEatsTheNextPieceUntilNoneIsLeft()
	{
		Start(7, 0.1f);
		Example.Send("Scene7", "NextBar2");
		Example.Wait(0.1f);
		// There are five taps for four pieces, so the last tap checks that nothing changes once
		// every piece has been eaten.
		for(int i = 1; i < 6; i++)
		{
			Example.Press("Bg (1)");
			Example.Release();
			Example.Wait(0.6f);
			for(int piece = 1; piece < 5; piece++)
				Assert.Equal(piece <= i ? 0 : 1, Obj(piece.ToString()).transform.localScale.x, 3);
		}
	}

	[Fact]
	public void ButtonsSwingAndParticlesTakeTheirSortingOrder()
	{
		Start(3, 0.1f);
		float low = 0;
		float high = 0;
		// 90 steps of 1/60 s sample 1.5 s of swinging.
		for(int i = 0; i < 90; i++)
		{
			Example.Wait(1f / 60);
			// DeltaAngle maps 0–360 to −180–180, so a tilt of 340 reads as −20.
			float z = Mathf.DeltaAngle(0, Obj("NextBtn").transform.eulerAngles.z);
			low = Math.Min(low, z);
			high = Math.Max(high, z);
		}
		Assert.InRange(low, -20.5f, -19);
		Assert.InRange(high, 19, 20.5f);
		Assert.Equal(20, Obj("PartyR1").GetComponent<Renderer>().sortingOrder);
	}
}
