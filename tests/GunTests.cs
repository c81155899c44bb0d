/*
 * Tests for the gun levels. Each drives the host with script lines such as load, tap and wait,
 * then reads the game's statics, Animator states and the recorded platform calls. Several tests
 * set guncontrol.metakint, which the speedloader fills to six and each shot lowers, or
 * guncontrol.metakid directly between taps to reach a state without playing up to it.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class GunTests : GameTest
{
	[Fact]
	public void LockOpensWithAHintForALoadedGunAndAnAdEveryThirdOpening()
	{
		// Taps alternate opening and closing the lock, so taps one, three and five open it. The
		// first opening, with an empty gun, shows no hint. The second, with one bullet, spawns
		// HelpMe under EmptObj after 0.5 s and removes it within 2.1 s. The fifth tap is the third
		// opening and is the one that calls reklama_Home.
		Run("load 1", "tap lock", "wait 0.6");
		Assert.Equal(0, Obj("EmptObj").transform.childCount);
		Run("tap lock");
		guncontrol.metakint = 1;
		Run("tap lock");
		Assert.True(lockSC.locktrig);
		Assert.Equal(2, Get<lockSC>("lock").BurenceOtv.plays);
		Assert.Equal("lockrotate", Get<Animator>("lock").state);
		Assert.DoesNotContain("reklama_Home", AndroidJavaObject.calls);
		Run("wait 0.5");
		Assert.Equal("HelpMe(Clone)", Obj("EmptObj").transform.GetChild(0).gameObject.name);
		Run("wait 2.1");
		Assert.Equal(0, Obj("EmptObj").transform.childCount);
		Run("tap lock", "tap lock");
		Assert.Contains("reklama_Home", AndroidJavaObject.calls);
	}

	[Fact]
	public void ChamberCounterStepsBySixtyAndWraps()
	{
		// metakid is set before a tap to check the step from 100 and from 360, where the result
		// wraps to 60; the last two taps start from the game's own value.
		Run("load 1");
		guncontrol.metakid = 100;
		Run("tap lock");
		Assert.Equal(40, guncontrol.metakid);
		guncontrol.metakid = 360;
		Run("tap lock");
		Assert.Equal(60, guncontrol.metakid);
		Run("tap lock");
		Assert.Equal(60, guncontrol.metakid);
		Run("tap lock");
		Assert.Equal(120, guncontrol.metakid);
	}

	[Fact]
	public void ColtAndSlideLocksPlayTheirOwnAnimations()
	{
		foreach (var level in new[] { "load 2", "load 3" })
		{
			// Levels 2 and 3 play lockstart and lockstop on their two taps, where level 1's
			// opening plays lockrotate.
			Run(level, "tap lock");
			Assert.Equal("lockstart", Get<Animator>("lock").state);
			Run("tap lock");
			Assert.Equal("lockstop", Get<Animator>("lock").state);
		}
	}

	[Fact]
	public void BulletTapLoadsOneBullet()
	{
		Run("load 1", "tap lock", "tap bullet");
		Assert.Equal(1, guncontrol.metakint);
		Assert.Equal("metakload", Get<Animator>("bulletLoad").state);
		// The 1 s wait lets the first load finish; a bullet tap during it would be refused, as the
		// next test shows.
		Run("wait 1", "tap bullet");
		Assert.Equal(2, guncontrol.metakint);
	}

	[Fact]
	public void SpeedLoaderFillsAnEmptyGunAndVibrates()
	{
		Run("load 1", "tap lock", "tap speedloader");
		Assert.Equal(6, guncontrol.metakint);
		Assert.Equal("moonload", Get<Animator>("speedloaderLoad").state);
		Run("wait 1");
		Assert.Contains("Vibrate", AndroidJavaObject.calls);
	}

	[Fact]
	public void LoadsAreRefusedWhenClosedFullNotEmptyOrBusy()
	{
		Run("load 1", "tap bullet", "tap speedloader");
		Assert.Equal(0, guncontrol.metakint);
		// The direct writes isolate each refusal in turn. With the lock closed nothing loads.
		// While a bullet load runs the speedloader is refused, and after the wait it is refused
		// with one bullet in. A speedloader load then blocks a bullet tap, and once it is done a
		// full six blocks it too.
		Run("tap lock", "tap bullet");
		guncontrol.metakint = 0;
		Run("tap speedloader");
		Assert.Equal(0, guncontrol.metakint);
		Run("wait 1");
		guncontrol.metakint = 1;
		Run("tap speedloader");
		Assert.Equal(1, guncontrol.metakint);
		guncontrol.metakint = 0;
		Run("tap speedloader");
		guncontrol.metakint = 3;
		Run("tap bullet");
		Assert.Equal(3, guncontrol.metakint);
		Run("wait 1");
		guncontrol.metakint = 6;
		Run("tap bullet");
		Assert.Equal(6, guncontrol.metakint);
		Assert.False(guncontrol.metakplustrig);
	}

	[Fact]
	public void TriggerFiresOneBulletWithSoundFlashShakeAndScore()
	{
		// The sequence fills the open gun with six, closes the lock and pulls once, leaving five;
		// the score of 1 shows both on the leaderboard and in PlayerPrefs under ukupnometkova.
		Run("load 0", "load 1", "tap lock", "tap speedloader", "wait 1", "tap lock", "tap trigger");
		Assert.Equal(5, guncontrol.metakint);
		Assert.Equal(1, Get<AudioSource>("trigger").plays);
		Assert.True(Get<Renderer>("flash2").enabled);
		Assert.Equal(15, Get<ParticleSystem>("sparks").emitted);
		Assert.Equal("gunshake", Get<Animator>("gun").state);
		Assert.Equal(1, PlayGamesPlatform.Instance.best["YOUR_LEADERBOARD_ID"]);
		Assert.Equal(1, PlayerPrefs.GetInt("ukupnometkova"));
		// The flash's Update now runs before the shake's.
		var gun = Obj("gun");
		// Moving the gun to the end of Engine.live reverses the Update order, and the second shot
		// must still end in gunshake.
		Engine.live.Remove(gun);
		Engine.live.Add(gun);
		Run("wait 1", "tap trigger");
		Assert.Equal("gunshake", Get<Animator>("gun").state);
	}

	[Fact]
	public void FlashWithoutSparksEndsInSmoke()
	{
		Run("load 2", "tap lock", "tap speedloader", "wait 1", "tap lock", "tap trigger", "wait 0.3");
		Assert.Equal("smokestart", Get<Animator>("smoke").state);
		Assert.False(Get<Renderer>("flash1").enabled || Get<Renderer>("flash2").enabled || Get<Renderer>("flash").enabled);
	}

	[Fact]
	public void NoShotWithTheLockOpenOrAnEmptyGun()
	{
		// The first pull is on a closed empty gun, the second on an open gun holding two bullets;
		// neither fires, plays the sound or adds to _gplay.ukupnometkova.
		Run("load 1", "tap trigger", "tap lock");
		guncontrol.metakint = 2;
		Run("tap trigger");
		Assert.Equal(2, guncontrol.metakint);
		Assert.Equal(0, Get<AudioSource>("trigger").plays);
		Assert.Equal(0, _gplay.ukupnometkova);
	}

	[Fact]
	public void GunButtonsLoadLevelsAndEscapeQuits()
	{
		Run("load 1", "tap scPlus");
		Assert.Equal(2, Application.loadedLevel);
		// scShoot is tapped in level 2, which scPlus loaded, and leads to level 4, the range;
		// scMinus in level 2 leads back to level 0.
		Run("tap scShoot");
		Assert.Equal(4, Application.loadedLevel);
		Run("load 2", "tap scMinus");
		Assert.Equal(0, Application.loadedLevel);
		Run("load 1", "key Escape");
		Assert.True(Engine.quit);
	}
}
