/*
 * Each test drives the game through the Play helpers: Start resets the shared GameManager fields
 * and loads a level, Example sends presses, moves, messages and waits, and the asserts then read
 * positions, parents, components, sprite names and counts. Every step depends on the time waited
 * before it, so the waits set which state each assert sees. A test may call Start more than once,
 * and each call reloads the scene before the next part runs.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests : Play
{
	[Fact]
	public void WhatIsLetGoOutsideItsTargetGoesBack()
	{
		Start(3, 3);
		// A drop away from the target sends the egg back to (-4.5, 2.2), leaves its Drag component
		// on and keeps its sprite name.
		Drag("Egg1", -3, -2, 0.2f);
		Near(-4.5f, 2.2f, Obj("Egg1").transform.position);
		Assert.True(Has<Drag>("Egg1"));
		Example.Wait(5);
		Assert.Equal("Egg1", SpriteOf("Egg1"));
		Assert.Equal(1, GameManager.Instance.i_eggBreakCount);

		Start(5, 3);
		// The first bag goes back, only it keeps Drag, and the flour's x scale stays at 0.
		Drag("Bag1", 3, 2, 0.2f);
		Near(-4.214812f, -1.404937f, Obj("Bag1").transform.position);
		Example.Wait(5);
		Assert.True(Has<Drag>("Bag1"));
		Assert.False(Has<Drag>("Bag2"));
		Assert.Equal(0, Obj("Flour").transform.localScale.x);

		Start(4, 3);
		Example.Send("Scene4", "DipItem", "@1");
		Example.Wait(4.2f);
		Vector3 dipped = Obj("1").transform.position;
		// This skips the 2.3 s hold over the bowl that DipCoatAndPlate does, so the piece returns
		// to its dipped spot under ItemSet4.
		Drag("1", 3.5f, -2, 0.2f);
		Near(dipped.x, dipped.y, Obj("1").transform.position);
		Assert.Equal("ItemSet4", Obj("1").transform.parent.name);
		Assert.True(Has<Drag>("1"));

		Start(6, 12.5f);
		Example.Press("PanBtn");
		Example.Release();
		// After PanBtn, piece 1 stays where it is dropped at (-3, 0), and the count Start set to 1
		// does not change.
		Drag("1", -3, 0, 0.2f);
		Near(-3, 0, Obj("1").transform.position);
		Assert.True(Has<SpoonDrag>("1"));
		Assert.Equal(1, GameManager.Instance.I_itemCount);
	}

	[Fact]
	public void ShapesOtherThanThreeAndFourTakeTheSharedSprite()
	{
		// With shape 1 passed to Start, piece 2 takes the Item-1-1 sprite names, not ones of its
		// own.
		Start(4, 0.1f, 1);
		Example.Send("Scene4", "DipItem", "@2");
		Example.Wait(2.1f);
		Assert.Equal("Item-1-1D", SpriteOf("2"));

		Start(5, 0.1f, 1);
		Example.Send("Scene5", "DipItem", "@2");
		Example.Wait(2.1f);
		Assert.Equal("Item-1-1F", SpriteOf("2"));

		Start(6, 9.3f, 1);
		Assert.Equal("Item-1-1DF", SpriteOf("2"));
		Assert.InRange(Obj("2").GetComponent<tk2dSprite>().color.a, 0, 0.5f);
		Example.Wait(2);
		// The precision of 1 rounds alpha to one decimal, so it must be at least 0.95 after 2 s
		// more.
		Assert.Equal(1, Obj("2").GetComponent<tk2dSprite>().color.a, 1);
	}

	[Theory]
	[InlineData(4, "Scene4", "Item-4-3D")]
	[InlineData(5, "Scene5", "Item-4-3F")]
	public void ADippedPieceOfShapeFourTakesItsOwnSprite(int level, string scene, string sprite)
	{
		Start(level, 0.1f);
		Example.Send(scene, "DipItem", "@3");
		Example.Wait(2.1f);
		Assert.Equal(sprite, SpriteOf("3"));
	}

	[Theory]
	[InlineData(4, "Scene4", "Plate")]
	[InlineData(5, "Scene5", "Plate")]
	[InlineData(6, "Scene6", "Plate2")]
	public void AFifthPieceGetsNoSlotAndNoSecondCelebration(int level, string scene, string plate)
	{
		Start(level, 3);
		// Start sets the count to 1, so this raises it to 5 to test a fifth piece; the piece is
		// reparented without moving and the count reaches 6.
		GameManager.Instance.I_itemCount = 5;
		Vector3 before = Obj("1").transform.position;
		Example.Send(scene, "InToPlate", "@1");
		Example.Wait(1.1f);
		Assert.Equal(plate, Obj("1").transform.parent.name);
		Near(before.x, before.y, Obj("1").transform.position);
		Near(8, -2.01f, Obj("NextBtn").transform.position);
		Assert.False(Playing("PartyR1"));
		Assert.Equal(6, GameManager.Instance.I_itemCount);
	}

	[Fact]
	public void TheBowlCountsASecondShellOnlyAfterThreeSeconds()
	{
		Start(3, 0.1f);
		GameObject bowlFloor = Obj("BowlFloor");
		// OnTriggerEnter needs a Collider, so each shell gets a BoxCollider added just to serve as
		// that argument.
		bowlFloor.SendMessage("OnTriggerEnter", Obj("EggBreak1").AddComponent<BoxCollider>());
		Assert.Equal(2, GameManager.Instance.i_eggBreakCount);
		Example.Wait(2.9f);
		// At 2.9 s the second shell is not counted, but at 3.1 s the third one is.
		bowlFloor.SendMessage("OnTriggerEnter", Obj("EggBreak2").AddComponent<BoxCollider>());
		Assert.Equal(2, GameManager.Instance.i_eggBreakCount);
		Assert.Null(GameObject.Find("Egg1"));
		Example.Wait(0.2f);
		bowlFloor.SendMessage("OnTriggerEnter", Obj("EggBreak3").AddComponent<BoxCollider>());
		Assert.Equal(3, GameManager.Instance.i_eggBreakCount);
		Assert.True(Has<Drag>("Egg3"));
	}

	[Fact]
	public void LettingGoOfTheMixerPausesTheClipAndTheNextDragResumesIt()
	{
		Start(3, 3);
		Example.Send("Scene3", "MixerCall");
		Example.Wait(0.6f);
		tk2dSpriteAnimator eggLayer = Obj("EggLayer").GetComponent<tk2dSpriteAnimator>();
		// The mixer drags hold for 1.5, 1.3 and 0.3 s, 3.1 s in all, and DragMixer is gone only
		// after the third.
		Drag("Mixer", 1, -0.5f, 1.5f);
		Assert.True(eggLayer.Paused && eggLayer.IsPlaying("EggLayer"));
		Assert.False(Playing("MixinginBowl"));
		Example.Wait(2);
		Assert.True(Has<DragMixer>("Mixer"));
		Drag("Mixer", 0.5f, -0.3f, 1.3f);
		Assert.True(Has<DragMixer>("Mixer"));
		Drag("Mixer", 0.5f, -0.3f, 0.3f);
		Assert.False(Has<DragMixer>("Mixer"));
	}

	[Fact]
	public void TheOldSauceMovesAsideOnlyForTheSecondSauce()
	{
		Start(7, 1.5f);
		Example.Send("Scene7", "DrinksSelect", "1");
		Example.Wait(1.5f);
		Example.Send("Scene7", "SouceSelect", "1");
		Example.Wait(0.1f);
		Near(3.557075f, Obj("Souceag").transform.position.x);
		Example.Wait(1.5f);
		Example.Send("Scene7", "SouceSelect", "2");
		Example.Wait(0.1f);
		// The first sauce leaves the old one at 3.557; the second moves both to 6.78.
		Near(6.78f, Obj("Souceag").transform.position.x);
		Near(6.78f, Obj("Souceag2").transform.position.x);
	}
}
