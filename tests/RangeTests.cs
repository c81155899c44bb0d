/*
 * Tests for the shooting range, level 4, using pointer presses and releases on objects and the
 * host's tilt and drag commands for aiming.
 */
using UnityEngine;
using Xunit;

public class RangeTests : GameTest
{
	[Fact]
	public void ShotPlaysFlashesRecoilsAndLeavesOneHole()
	{
		Run("load 4");
		// The press fires at once, with the sound, the fire sprite and the hand raised from -2 to
		// -1.9; the release drops the hand back and leaves one hole as a child of target.
		Press("shootObj");
		Assert.Equal(1, Get<AudioSource>("positionSR").plays);
		Assert.True(Get<SpriteRenderer>("fireSprite").enabled);
		Assert.Equal(-1.9, Obj("hand").transform.position.y, 3);
		Release();
		Assert.Equal(-2, Obj("hand").transform.position.y, 3);
		Assert.Equal(1, Obj("target").transform.childCount);
	}

	[Fact]
	public void ZoomRunsWhileHeldAndStopsOnRelease()
	{
		Run("load 4");
		var zoom = Get<Animator>("zoom");
		// zoomP runs the zoom animator forward at speed 1 only while held; zoomM runs it backward
		// at speed -1.
		Press("zoomP");
		Assert.True(zoom.enabled);
		Assert.Equal(1, zoom.speed);
		Release();
		Assert.False(zoom.enabled);
		Press("zoomM");
		Assert.Equal(-1, zoom.speed);
	}

	[Fact]
	public void TiltAimsWhenOnAndTheJoystickWhenOff()
	{
		// With tilt on, a tilt of (1, 0.5) for 1 s moves the range to (-0.6, 0.3), opposite in x.
		// With tilt off, a downward drag moves only y, here to 0.31 - 0.6.
		Run("load 4", "tap inputAcc", "tilt 1 0.5", "wait 1");
		Assert.Equal(Color.gray, Get<SpriteRenderer>("inputAcc").color);
		Assert.Equal(-0.6, Obj("shootingRange").transform.position.x, 3);
		Assert.Equal(0.3, Obj("shootingRange").transform.position.y, 3);
		Run("tap inputAcc");
		Assert.Equal(Color.white, Get<SpriteRenderer>("inputAcc").color);
		float x = Obj("shootingRange").transform.position.x;
		Run("drag 0 -100 1");
		Assert.Equal(x, Obj("shootingRange").transform.position.x, 3);
		Assert.Equal(0.31 - 0.6, Obj("shootingRange").transform.position.y, 3);
	}

	[Fact]
	public void RangeIsClampedBeforeEachStep()
	{
		// A tilt of (-10, -10) held for 5 s ends at the bounds, x 2.2 and y -2.2.
		Run("load 4", "tap inputAcc", "tilt -10 -10", "wait 5");
		Assert.Equal(2.2, Obj("shootingRange").transform.position.x, 3);
		Assert.Equal(-2.2, Obj("shootingRange").transform.position.y, 3);
	}

	[Fact]
	public void BackFromTheRangeLoadsTheGunLevel()
	{
		// Back from the range returns to level 3, the gun level it came from, with menuInt 3.
		Run("load 3", "tap scShoot", "tap applicationback");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(3, thegame.menuInt);
	}
}
