/*
 * Drives single game components on objects built by hand, one fact per component. Each test builds
 * its objects inside Host.Build and then advances time with Host.Frame or Host.Run so the
 * per-frame updates run. Static flags that components read, such as
 * GameController_TLC.areaCleared, Gun.gunIsZoomed or FPSInputController.firstFire, are set by the
 * test before the frames that read them. Play.Make places every object on the ground plane at the
 * given x and z, so the expected distances, angles and thresholds below can be worked out by hand.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ComponentTests : Play {

	[Fact]
	public void ArrowHeadAimsAtTheFirstTargetLeftAndShowsWholeMetres() {
		// These locals start as null and are filled inside the Build callback, then read once it
		// returns.
		ArrowHead arrow = null;
		GameObject first = null, effect = null;
		Host.Build(() => {
			arrow = Make("arrow").AddComponent<ArrowHead>();
			first = Make("first", z: 5f);
			// The first target stands 5 m ahead on z, so the arrow should read 5m and face 0
			// degrees. The second stands 12.9 m along x, so it should later read 12m (whole
			// metres, not rounded to 13) and face 90 degrees.
			arrow.totalTargetPlaces = new[] { first, Make("second", x: 12.9f) };
			arrow.distanceText = Make("distanceText");
			arrow.distanceText.AddComponent<Text>();
			arrow.distanceText1 = Make("distanceText1");
			arrow.distanceText1.AddComponent<Text>();
			arrow.finalDestiEffect = effect = Make("finalDestiEffect");
			effect.SetActive(false);
		});
		// Set before the first frame so the final destination effect stays hidden while targets
		// remain.
		GameController_TLC.areaCleared = false;
		Host.Frame();
		Assert.Equal("5m", arrow.distanceText.GetComponent<Text>().text);
		Assert.Equal(0f, arrow.transform.eulerAngles.y, 3);

		// Object.Destroy takes effect at the end of a frame, so two frames are run: one for the
		// destroy and one for the arrow to aim at the next target still present.
		Object.Destroy(first);
		Host.Run(2 * Host.FrameTime);
		Assert.Equal("12m", arrow.distanceText.GetComponent<Text>().text);
		Assert.Equal("12m", arrow.distanceText1.GetComponent<Text>().text);
		Assert.Equal(90f, arrow.transform.eulerAngles.y, 3);
		// The effect stays off while the area is not cleared, even though targets are left.
		Assert.False(effect.activeSelf);

		GameController_TLC.areaCleared = true;
		Host.Frame();
		Assert.True(effect.activeSelf);

		// With the last target gone too, the arrow still shows the final destination's effect.
		Object.Destroy(arrow.totalTargetPlaces[1]);
		// After one frame with no targets left, the effect is switched off by hand. The next frame
		// must turn it on again, so the arrow sets it on every update and not just once.
		Host.Frame();
		effect.SetActive(false);
		Host.Frame();
		Assert.True(effect.activeSelf);
	}

	[Fact]
	public void VehiclesAiDrivesToADestinationWaitsThereAndGoesOn() {
		GameObject vehicle = null;
		// The stops are 40 m apart, and each is 20 m from the vehicle's start at the origin.
		var stops = new[] { Make("east", x: 20f), Make("west", x: -20f) };
		Host.Build(() => {
			vehicle = Make("vehicle");
			vehicle.AddComponent<NavMeshAgent>();
			var ai = vehicle.AddComponent<VehiclesAi>();
			ai.AllDestinations = new[] { stops[0].transform, stops[1].transform };
			// At 10 m/s a stop 20 m away takes 2 s, so the 2.5 s run below leaves room to arrive.
			// The 2 to 3 s wait at a stop keeps the vehicle still for the following 0.5 s.
			ai.patrolspeed = 10f;
			ai.patrolPointLeastDelay = 2;
			ai.patrolPointMostDelay = 3;
			// The guard is a static enemy with no destinations set; it must stay where it was made
			// and cause no exception.
			var guard = Make("guard", z: 10f);
			guard.AddComponent<NavMeshAgent>();
			guard.AddComponent<VehiclesAi>().isStaticEnemy = true;
		});
		Host.Run(2.5f);
		var first = System.Array.Find(stops, s => Vector3.Distance(s.transform.position, vehicle.transform.position) <= 3f);
		Assert.NotNull(first);
		var waiting = vehicle.transform.position;
		Host.Run(0.5f);
		Assert.Equal(waiting, vehicle.transform.position);

		// The next pick is random and may be the same stop, where it waits again.
		for (int i = 0; i < 40 && Vector3.Distance(first.transform.position, vehicle.transform.position) <= 3f; i++) Host.Run(1f);
		// 40 m between the stops at 10 m/s takes 4 s.
		Host.Run(4f);
		Assert.True(Vector3.Distance(first == stops[0] ? stops[1].transform.position : stops[0].transform.position, vehicle.transform.position) <= 3f);
		Assert.Equal(new Vector3(0f, 0f, 10f), GameObject.Find("guard").transform.position);
		Assert.DoesNotContain(Host.Log, line => line.Contains("Exception"));
	}

	[Fact]
	public void MovmentSlidesTowardTheHeldSideAndStopsOnItsMarker() {
		movment mover = null;
		AudioSource sound = null;
		Host.Build(() => {
			mover = Make("mover").AddComponent<movment>();
			mover.Rtarget = Make("Rtarget", x: 0.5f);
			mover.Ltarget = Make("Ltarget", x: -0.5f);
			mover.Ctarget = Make("Ctarget", z: 1f);
			mover.RightArrow = Make("RightArrow");
			mover.RightGlow = Make("RightGlow");
			mover.leftArrow = Make("leftArrow");
			mover.leftGlow = Make("leftGlow");
			sound = Make("PlayerMovementSound").AddComponent<AudioSource>();
		});
		// Both shared settings are fixed before any frame, so the outcome does not depend on what
		// earlier tests left behind.
		PlayerPrefs.SetString("SoundOn", "True");
		Gun.gunIsZoomed = false;
		// A touch at x 1800 is expected to count as the right side, since the mover should head
		// for Rtarget.
		Input.touches = new[] { new Touch { position = new Vector2(1800f, 500f) } };
		// The test expects 0.25 after 0.5 s, which works out to 0.5 units a second toward Rtarget.
		Host.Run(0.5f + Host.FrameTime);
		Assert.Equal(0.25f, mover.transform.position.x, 3);
		Assert.True(sound.enabled);

		// A further second would carry the mover past 0.5, so the exact position shows it stops on
		// the marker.
		Host.Run(1f);
		Assert.Equal(new Vector3(0.5f, 0f, 0f), mover.transform.position);
		// Releasing the touch is expected to hide the right arrow and its glow and to silence the
		// movement sound.
		Input.touches = new Touch[0];
		Host.Run(2 * Host.FrameTime);
		Assert.False(mover.RightArrow.activeSelf);
		Assert.False(mover.RightGlow.activeSelf);
		Assert.False(sound.enabled);
	}

	[Fact]
	public void WeaponGUIactivatorSwapsInTheTiltHudAndPassesItsReach() {
		WeaponGUIactivator activator = null;
		Host.Build(() => {
			activator = Make("weapon").AddComponent<WeaponGUIactivator>();
			// The activator is kept inactive while it is wired up, so the later SetActive(true)
			// triggers its activation only after the input flags are set.
			activator.gameObject.SetActive(false);
			activator.turnThisOn = Make("tiltHud");
			activator.turnThisOn1 = Make("gamepadHud");
			activator.turnTheseOff = new[] { Make("oldTiltHud") };
			activator.turnTheseOff1 = new[] { Make("oldGamepadHud") };
			activator.turnThisOn.SetActive(false);
			activator.turnThisOn1.SetActive(false);
			activator.FPSCameraGO = Make("FPSCamera");
			activator.FPSCameraGO.AddComponent<AutoFireController>();
			activator.myAttackDist = 25f;
		});
		InputControl.PlayWithGyrocontrols = true;
		InputControl.PlayWithGamepad = false;
		// The checks follow at once, with no frame between, so the HUD swap and the reach hand-off
		// happen on activation.
		activator.gameObject.SetActive(true);
		Assert.True(activator.turnThisOn.activeSelf);
		Assert.False(activator.turnTheseOff[0].activeSelf);
		Assert.False(activator.turnThisOn1.activeSelf);
		Assert.True(activator.turnTheseOff1[0].activeSelf);
		Assert.Equal(25f, activator.FPSCameraGO.GetComponent<AutoFireController>().weaponAttackDist);
	}

	[Fact]
	public void UseWeaponHoldsOnlyWithThePlayerNear() {
		GameObject player = null;
		Host.Build(() => {
			Make("useWeapon").AddComponent<UseWeapon>();
			// The use point sits at the origin. The expected threshold lies between 2.9 m and 3.5
			// m, and the player is found by the Player tag.
			player = Make("Player", z: 3.5f);
			player.tag = "Player";
			player.AddComponent<InputControl>();
		});
		InputControl.PlayWithGyrocontrols = true;
		Host.Frame();
		Assert.False(InputControl.instance.useHold);
		player.transform.position = new Vector3(0f, 0f, 2.9f);
		Host.Frame();
		Assert.True(InputControl.instance.useHold);
	}

	[Fact]
	public void WithoutFireGameOverEndsTheGameWithTheMoverNear() {
		GameObject mover = null;
		Host.Build(() => {
			// At exactly 3 m the game is not yet over; moving to 2.9 m must end it, so the check
			// is strictly below 3.
			mover = Make("mover", x: 3f);
			Make("goal").AddComponent<WithoutFireGameOver>().mover = mover;
		});
		GameController.isGameOver = false;
		Host.Frame();
		Assert.False(GameController.isGameOver);
		mover.transform.position = new Vector3(2.9f, 0f, 0f);
		Host.Frame();
		Assert.True(GameController.isGameOver);
	}

	[Fact]
	public void StartDecreasingHealthTurnsTheDecreaserOnAfterFirstFire() {
		startDecreasingHealth starter = null;
		Host.Build(() => {
			starter = Make("starter").AddComponent<startDecreasingHealth>();
			// Without firstFire nothing happens, however long the timer runs.
			starter.timer = 1f;
			starter.decreaser = Make("decreaser");
			starter.decreaser.SetActive(false);
		});
		FPSInputController.firstFire = false;
		Host.Run(2f);
		Assert.False(starter.decreaser.activeSelf);

		FPSInputController.firstFire = true;
		// The countdown starts only once firstFire is set. The decreaser comes on between 0.9 s
		// and 1.1 s later, and the starter object is destroyed between 2.9 s and 3.1 s later.
		Host.Run(0.9f);
		Assert.False(starter.decreaser.activeSelf);
		Host.Run(0.2f);
		Assert.True(starter.decreaser.activeSelf);
		Host.Run(1.8f);
		// Unity's bool conversion on an object is false once it has been destroyed.
		Assert.True(starter.gameObject);
		Host.Run(0.2f);
		Assert.False(starter.gameObject);
		// Reset so later tests do not start with the flag set.
		FPSInputController.firstFire = false;
	}

	[Fact]
	public void SizeGrowsFlatUntilTwo() {
		Transform grower = null;
		Host.Build(() => grower = Make("grower").AddComponent<size>().transform);
		Host.Run(1f);
		// The y scale stays 0 while x and z grow equally.
		Assert.Equal(1.1f, grower.localScale.x, 2);
		Assert.Equal(0f, grower.localScale.y);
		Assert.Equal(1.1f, grower.localScale.z, 2);

		Host.Run(12f);
		// The scale is capped near 2; the upper bound leaves room for a final step that lands just
		// past 2.
		Assert.InRange(grower.localScale.x, 2f, 2.002f);
		Assert.InRange(grower.localScale.z, 2f, 2.002f);
	}

	[Fact]
	public void LevelGlowBlinksEvery075Seconds() {
		Image image = null;
		Host.Build(() => {
			var go = Make("glow");
			image = go.AddComponent<Image>();
			go.AddComponent<levelGlow>();
		});
		// At 0.7 s the image is still on and by 0.8 s it is off, then 0.75 s later it is on again.
		Host.Run(0.7f);
		Assert.True(image.enabled);
		Host.Run(0.1f);
		Assert.False(image.enabled);
		Host.Run(0.75f);
		Assert.True(image.enabled);
	}

	[Fact]
	public void DeletemeCountsTheScoreUpByTen() {
		deleteme counter = null;
		Host.Build(() => counter = Make("counter").AddComponent<deleteme>());
		Host.Frame();
		// One frame is expected to give a score of 1, and one more second a score of 10.
		Assert.Equal(1, counter.score);
		Host.Run(1f);
		Assert.Equal(10, counter.score);
	}

	[Fact]
	public void MoveForwardMovesAlongItsOwnAxis() {
		Transform mover = null;
		Host.Build(() => {
			mover = Make("mover").AddComponent<MoveForward>().transform;
			// Turned 90 degrees about y, its forward axis points along world x, so one second at
			// 10 units/s ends at x 10 with z unchanged.
			mover.eulerAngles = new Vector3(0f, 90f, 0f);
		});
		Host.Run(1f);
		Assert.Equal(10f, mover.position.x, 3);
		Assert.Equal(0f, mover.position.z, 3);
	}

	[Fact]
	public void Testing1LogsEachPropellerUnderTheBody() {
		Host.Build(() => {
			var body = Make("commanche");
			Make("commanche_propeller").transform.parent = body.transform;
			var tail = Make("tail");
			tail.transform.parent = body.transform;
			Make("commanche_propeller").transform.parent = tail.transform;
			Make("commanche_propeller_blur").transform.parent = tail.transform;
			Make("finder").AddComponent<testing1>().deadBody = body.transform;
		});
		Host.Frame();
		// Both exact "commanche_propeller" names are found, one a direct child and one a
		// grandchild, so the search goes through the whole hierarchy. The blur object has a longer
		// name and is left out, and nothing else may be logged.
		Assert.Equal(new[] { "namecommanche_propeller", "namecommanche_propeller" }, Host.Log);
	}

	[Fact]
	public void DeleteFakeEnemyRemovesTheFake() {
		GameObject fake = null;
		Host.Build(() => {
			fake = Make("fake");
			Make("enemy").AddComponent<deleteFakeEnemy>().myFake = fake;
		});
		Host.Frame();
		// Unity's overloaded equality treats a destroyed object as null.
		Assert.True(fake == null);
	}
}
