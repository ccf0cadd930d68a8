using UnityEngine;
using Xunit;

// Cat flight, items, gimmicks and stage scenery on stage 1, and the stage-run rules
// they rest on.
public class FlightTests
{
	static GameObject Body(GameObject cat, string name) { return cat.transform.FindChild(name).gameObject; }

	// Climbs while held, falls when released, rolls on a floor contact, flies again after.
	[Fact]
	public void CatClimbsFallsAndRollsOnContact()
	{
		GameObject floor = null;
		FlightScenes.Fly(() => floor = Scenes.Obj("Floor", null, "Floor"));
		GameObject cat = GameObject.Find("Mike");
		Player_A p = cat.GetComponent<Player_A>();
		float y = cat.transform.position.y;
		Engine.MouseDown = true;
		Engine.Run(0.3f);
		Assert.True(cat.transform.position.y > y + 0.5f);
		Engine.MouseDown = false;
		Engine.Run(0.3f);
		Assert.True(cat.rigidbody2D.velocity.y < 0);

		Body(cat, "Body@Fly").SendMessage("OnCollisionEnter2D", new Collision2D(floor, new Vector2(0, -1)));
		Engine.Frame();
		Assert.Equal(3, p.State);
		Assert.True(cat.GetComponent<Animator>().GetBool("Roll"));
		Assert.False(cat.rigidbody2D.fixedAngle);
		// The roll animation swaps the bodies and turns the cat.
		Body(cat, "Body@Fly").SetActive(false);
		Body(cat, "Body@Ground").SetActive(true);
		cat.SendMessage("MakeRotate");
		Engine.Frame();
		Assert.NotEqual(0f, cat.transform.eulerAngles.z);
		Engine.Run(0.25f);
		Assert.Equal(1, p.State);
		Assert.True(Body(cat, "Body@Fly").activeSelf && !Body(cat, "Body@Ground").activeSelf);
		Assert.Empty(Engine.Errors);
	}

	// The cat's rays: a floor (layer 18) just below makes it roll with no contact sent; a tap on
	// the cat (its bodies on layer 13) meows, a tap beside it does not.
	[Fact]
	public void CatRollsByItsRaysAndMeowsWhenTapped()
	{
		FlightScenes.Fly();
		GameObject cat = GameObject.Find("Mike");
		Player_A p = cat.GetComponent<Player_A>();
		Engine.Frame();
		Assert.Equal(1, p.State);
		Vector3 at = cat.transform.position;
		FlightScenes.Thing("Floor", "Floor", at.x, at.y - 0.9f).layer = 18;
		Engine.Frame();
		Assert.Equal(3, p.State);
		Assert.True(cat.GetComponent<Animator>().GetBool("Roll"));

		Play.Tap(null);
		Assert.False(GoalScenes.Played("neko01"));
		Play.Tap(cat);
		Assert.True(GoalScenes.Played("neko01"));
		Assert.Empty(Engine.Errors);
	}

	// A big and a small item resize the cats, a coin is held for the mission, matatabi
	// knocks the cat out.
	[Fact]
	public void ItemsResizeCatsHoldCoinsAndKnockOut()
	{
		GameObject big = null, small = null, coin = null, catnip = null;
		Scene1 s = FlightScenes.Fly(() => {
			big = FlightScenes.Thing("Big", "BigItem", 3, 0, typeof(SizeItem));
			Scenes.Obj("Col", big.transform);
			small = FlightScenes.Thing("Small", "SmallItem", 4, 0, typeof(SizeItem));
			Scenes.Obj("Col", small.transform);
			coin = FlightScenes.Thing("Coin", null, 5, 0, typeof(Animator), typeof(Coin));
			coin.GetComponent<Coin>().CoinNumber = 1;
			catnip = FlightScenes.Thing("Catnip", null, 6, 0, typeof(DeadItem));
		});
		GameObject cat = GameObject.Find("Mike");
		FlightScenes.Touch(big, cat);
		Engine.Run(0.1f);
		Assert.Equal(1.3f, cat.transform.localScale.x, 3);
		Assert.Equal(1.04f, cat.rigidbody2D.mass, 3);
		Assert.False(big.renderer.enabled || big.collider2D.enabled);
		FlightScenes.Touch(small, cat);
		Engine.Run(0.1f);
		Assert.Equal(1f, cat.transform.localScale.x, 3);

		FlightScenes.Touch(coin, cat);
		coin.SendMessage("AnimationEnd");
		Assert.True(s.GetComponent<MISSION>().Coin1Flag);
		Assert.False(coin.renderer.enabled || coin.collider2D.enabled);

		FlightScenes.Touch(catnip, cat);
		Engine.Frame();
		Assert.True(cat.GetComponent<Player_A>().MatatabiDeath && cat.rigidbody2D.isKinematic);
		Assert.True(Body(cat, "Matatabi").activeSelf && !Body(cat, "Body@Fly").activeSelf);
		Assert.Empty(Engine.Errors);
	}

	// A sleeping cat jumps in as an extra cat, things fall when reached or touched, a
	// gear turns, wind pushes the cat.
	[Fact]
	public void GimmicksAddACatDropThingsAndBlow()
	{
		GameObject scot = null, dup = null, col = null, fall = null, fs = null, stone = null, drop = null, gear = null, air = null;
		FlightScenes.Fly(() => {
			scot = Scenes.Cat("Scottish", 1, Vector3.zero);
			dup = FlightScenes.Thing("Duplicate", null, 3, 0, typeof(Animator), typeof(Duplicate));
			dup.GetComponent<Duplicate>().CatType = 1;
			col = FlightScenes.Thing("Col1", null, 2, 0, typeof(DuplicateCol));
			col.transform.parent = dup.transform;
			fall = FlightScenes.Thing("Fall", null, 2, 3, typeof(Rigidbody2D), typeof(Fall));
			fs = FlightScenes.Thing("FallStone", null, 4, 0, typeof(FallStone));
			Scenes.Obj("Piston", Scenes.Obj("Rotate", fs.transform).transform);
			stone = Scenes.Art("Stone", fs.transform, typeof(Rigidbody2D));
			drop = FlightScenes.Thing("Drop", null, 5, 4, typeof(Rigidbody2D), typeof(DropGimmick));
			gear = FlightScenes.Thing("Gear", null, 6, 0, typeof(Rigidbody2D), typeof(Gear));
			gear.rigidbody2D.gravityScale = 0; // held by its axle
			air = FlightScenes.Thing("Air", null, 1, 0, typeof(Air));
			air.transform.rotation = Quaternion.Euler(0, 0, 90);
			air.GetComponent<Air>().force = 100;
		});
		GameObject cat = GameObject.Find("Mike");
		Assert.True(fall.rigidbody2D.isKinematic && stone.rigidbody2D.isKinematic && drop.rigidbody2D.isKinematic);

		FlightScenes.Touch(dup, cat);
		FlightScenes.Touch(col, cat);
		Engine.Frame();
		Assert.True(dup.GetComponent<Animator>().GetBool("JumpFlag"));
		dup.GetComponent<Duplicate>().AnimeEndFlag = true; // the jump animation's end
		Engine.Frame();
		Assert.True(scot.activeSelf && scot.GetComponent<Player_A>().enableUpdate);
		Assert.Equal(3.2f, scot.transform.position.x, 3);

		FlightScenes.Touch(fs, cat);
		FlightScenes.Touch(drop, cat);
		air.transform.position = cat.transform.position - Vector3.up;
		float vy = cat.rigidbody2D.velocity.y;
		air.SendMessage("OnTriggerStay2D", Body(cat, "Body@Fly").collider2D);
		Engine.Frame();
		Assert.True(cat.rigidbody2D.velocity.y > vy + 1);
		Engine.Run(0.5f);
		Assert.True(fall.transform.position.y < 3 && stone.transform.position.y < 0 && drop.transform.position.y < 4);
		Assert.False(GameObject.Find("FallStone/Rotate/Piston"));
		Assert.NotEqual(0f, gear.transform.eulerAngles.z);
		Assert.Empty(Engine.Errors);

		// Under a camera with no Scene1, a touched sleeping cat waits with no error.
		Engine.Reset();
		Engine.Build(() => {
			Scenes.Obj("Main Camera", null, "MainCamera", typeof(Camera));
			dup = FlightScenes.Thing("Duplicate", null, 3, 0, typeof(Animator), typeof(Duplicate));
			Scenes.Obj("Col1", dup.transform, null, typeof(BoxCollider2D), typeof(DuplicateCol));
		});
		Engine.Frame();
		dup.SendMessage("OnTriggerEnter2D", Scenes.Obj("Body", null, "Child_Player", typeof(BoxCollider2D)).collider2D);
		Engine.Frame();
		Assert.Empty(Engine.Errors);
	}

	// The layers move with the camera's scroll, each at its own rate, and wrap when
	// they leave view.
	[Fact]
	public void SceneryMovesWithTheCameraAndWraps()
	{
		GameObject loop = null, non = null, mid = null, tree = null, ctl = null, air = null, left = null, right = null;
		Scene1 s = FlightScenes.Fly(() => {
			loop = FlightScenes.Layer("Loop", "LoopBackGround", 0, typeof(LoopBackGround));
			non = FlightScenes.Layer("Non", "NonLoopBackGround", 0, typeof(NonLoopBackGround));
			mid = FlightScenes.Layer("Mid", null, 0, typeof(BackGroudMiddle));
			tree = FlightScenes.Layer("Tree", null, 0, typeof(TreeBackGround));
			ctl = FlightScenes.Layer("Cloud", "CloudControlToLeft", 0, typeof(CloudControlToLeft));
			air = FlightScenes.Layer("Air", "AirControl", 0, typeof(AirControl));
			left = FlightScenes.Layer("Left", "AirControlToLeft", 0, typeof(AirControlToLeft));
			right = FlightScenes.Layer("Right", "AirControlToRight", 20, typeof(AirControlToRight));
		});
		Engine.Frame();
		float cam = s.rigidbody.velocity.x;
		Assert.Equal(cam / 1.3f, loop.rigidbody2D.velocity.x, 3);
		Assert.Equal(cam / 1.3f, non.rigidbody2D.velocity.x, 3);
		Assert.Equal(cam / 3, mid.rigidbody2D.velocity.x, 3);
		Assert.Equal(cam / 4, tree.rigidbody2D.velocity.x, 3);
		Assert.Equal(cam / 1.3f - 0.4f, ctl.rigidbody2D.velocity.x, 3);
		Assert.Equal(-2.1f, left.rigidbody2D.velocity.x, 3);
		Assert.Equal(cam / 1.3f + 1, right.rigidbody2D.velocity.x, 3);

		// Leaving view on the left, a layer jumps one loop span on (AirControl beside the camera's
		// far side); AirControlToRight leaving on the right jumps back.
		GameObject[] wrap = { loop, ctl, left, right };
		float[] before = System.Array.ConvertAll(wrap, g => g.transform.position.x);
		foreach (GameObject g in wrap) g.SendMessage("OnBecameInvisible");
		air.SendMessage("OnBecameInvisible");
		float[] span = { 38.36f, 0.99f, 2, -2 };
		for (int i = 0; i < wrap.Length; i++) Assert.Equal(span[i], wrap[i].transform.position.x - before[i], 3);
		Assert.Equal(s.transform.position.x + 40, air.transform.position.x, 3);
		Assert.Empty(Engine.Errors);
	}

	// Converge pushes a cat 1 above the lead cat down, not one 0.3 below it.
	[Fact]
	public void ConvergePushesDownOnlyACatWellAboveTheLead()
	{
		GameObject below = null, above = null;
		Scene1 s = FlightScenes.Fly(() => {
			below = Scenes.Cat("Scottish", 1, Vector3.zero);
			above = Scenes.Cat("American", 2, Vector3.zero);
		});
		float x = s.FormerPosition - 1;
		FlightScenes.Join(below, x, s.FormerPositionY - 0.3f);
		FlightScenes.Join(above, x, s.FormerPositionY + 1);
		// Without gravity Converge gives the only vertical force.
		below.rigidbody2D.gravityScale = above.rigidbody2D.gravityScale = 0;
		Engine.Frame();
		Assert.Equal(0f, below.rigidbody2D.velocity.y);
		Assert.True(above.rigidbody2D.velocity.y < 0);
	}

	// Scene1 scrolls slowest while the lead cat is more than 2/3 of the view's half-height (5.4)
	// behind the camera, at a flat middle speed closer in, and docks on a lead cat ahead of it.
	[Fact]
	public void CameraScrollsInThreeBands()
	{
		Scene1 s = FlightScenes.Fly();
		GameObject cat = GameObject.Find("Mike");
		float low = 6.8f / 3;
		cat.transform.position = new Vector3(s.transform.position.x - 3.8f, 0, 0);
		Engine.Frame();
		Assert.Equal(low * 1.05f, s.rigidbody.velocity.x, 3);
		foreach (float behind in new[] { 3.4f, 0.3f }) {
			cat.transform.position = new Vector3(s.transform.position.x - behind, 0, 0);
			Engine.Frame();
			Assert.Equal((low + (6.8f - low) / 3.6f) * 1.05f, s.rigidbody.velocity.x, 3);
		}
		cat.transform.position = new Vector3(s.transform.position.x + 1, 0, 0);
		Engine.Frame();
		Assert.Equal(cat.transform.position.x, s.transform.position.x);
		Assert.Equal(cat.rigidbody2D.velocity.x + 0.01f, s.rigidbody.velocity.x, 3);
	}

	// The chosen cat comes back at the last checkpoint reached, the scenery where it stood then,
	// the gimmicks and items ahead of it as they started.
	[Fact]
	public void RespawnPutsTheChosenCatAtTheLastCheckpointAndResetsTheStage()
	{
		GameObject mike = null, scot = null, cp = null, loop = null, fall = null, neko = null, big = null, coin = null, catnip = null;
		Scene1 s = FlightScenes.Fly(() => {
			// The Scottish cat was chosen and saved on the stage select.
			SaveDataManager.SetInt(GameObject.FindWithTag("EncryptManager").GetComponent<Passward>().MyEncryption("CatsType"), 1);
			mike = GameObject.Find("Mike");
			scot = Scenes.Cat("Scottish", 1, Vector3.zero);
			cp = FlightScenes.Thing("CheckPoint", "CheckPoint", 3, 1, typeof(CheckPoint));
			loop = FlightScenes.Layer("Loop", "LoopBackGround", 0, typeof(LoopBackGround));
			fall = FlightScenes.Thing("Fall", null, 3.5f, 3, typeof(Rigidbody2D), typeof(Fall));
			neko = FlightScenes.Thing("Neko", null, 5, 3, typeof(Rigidbody2D), typeof(Neko));
			big = FlightScenes.Thing("Big", "BigItem", 4, 0, typeof(SizeItem));
			Scenes.Obj("Col", big.transform);
			coin = FlightScenes.Thing("Coin", null, 5, 0, typeof(Animator), typeof(Coin));
			coin.GetComponent<Coin>().CoinNumber = 1;
			catnip = FlightScenes.Thing("Catnip", null, 6, 0, typeof(DeadItem));
		});
		Assert.True(scot.activeSelf && !mike.activeSelf);
		Engine.Run(2, () => scot.transform.position.x > 3);
		FlightScenes.Touch(cp, scot);
		Engine.Frame();
		float loopX = loop.transform.position.x;
		FlightScenes.Touch(big, scot);
		FlightScenes.Touch(coin, scot);
		Engine.Run(2, () => scot.transform.position.x > 4);
		Assert.True(fall.transform.position.y < 3 && loop.transform.position.x > loopX);
		FlightScenes.Touch(catnip, scot);
		// The gimmicks go back while the screen is black.
		Assert.True(Engine.Run(4, () => s.CameraBlackOut));
		Engine.Frame();
		Assert.Equal(new Vector3(3.5f, 3, 0), fall.transform.position);
		Assert.Equal(new Vector3(5, 3, 0), neko.transform.position);
		Assert.True(fall.rigidbody2D.isKinematic && neko.rigidbody2D.isKinematic);
		Assert.True(Engine.Run(2, () => s.DethCount == 1 && !s.DeadFlag));

		Assert.True(scot.activeSelf && !mike.activeSelf);
		Assert.True(s.transform.FindChild("MikeStart").GetComponent<Animator>().GetBool("Scottish"));
		Assert.Equal(new Vector3(3, 1, 0), scot.transform.position);
		Assert.Equal(1f, scot.transform.localScale.x);
		Assert.Equal(10f, s.transform.position.x);
		Assert.Equal(loopX, loop.transform.position.x, 3);
		Assert.True(big.renderer.enabled && big.collider2D.enabled);
		Assert.True(coin.collider2D.enabled && !s.GetComponent<MISSION>().Coin1Flag);
		Assert.Empty(Engine.Errors);
	}

	// Every cat knocked out by matatabi for 2 s ends the life; one still flying keeps it going.
	[Fact]
	public void AllCatsKnockedOutForTwoSecondsEndTheLife()
	{
		GameObject scot = null, catnip = null;
		Scene1 s = FlightScenes.Fly(() => {
			scot = Scenes.Cat("Scottish", 1, Vector3.zero);
			catnip = FlightScenes.Thing("Catnip", null, 6, 0, typeof(DeadItem));
		});
		GameObject mike = GameObject.Find("Mike");
		FlightScenes.Join(scot, mike.transform.position.x - 1, 0);
		FlightScenes.Touch(catnip, mike);
		Engine.Run(2.5f);
		Assert.False(s.DeadFlag);
		FlightScenes.Touch(catnip, scot);
		Engine.Run(1.9f);
		Assert.False(s.DeadFlag);
		Engine.Run(0.2f);
		Assert.True(s.DeadFlag);
	}

	// A cat that went out of view is disabled once it has stayed 0.9 further behind the camera
	// for 0.2 s.
	[Fact]
	public void CatOffScreenIsDisabledAfterAFifthOfASecond()
	{
		GameObject scot = null;
		FlightScenes.Fly(() => scot = Scenes.Cat("Scottish", 1, Vector3.zero));
		GameObject mike = GameObject.Find("Mike");
		FlightScenes.Join(scot, mike.transform.position.x - 1, 0);
		scot.SendMessage("OnBecameInvisible");
		Engine.Run(0.3f);
		Assert.True(scot.activeSelf);
		scot.transform.position -= new Vector3(2, 0, 0);
		Engine.Run(0.15f);
		Assert.True(scot.activeSelf);
		Engine.Run(0.1f);
		Assert.False(scot.activeSelf);
	}

	// A speed item steps every cat and the camera up once; a slow item steps them back.
	[Fact]
	public void SpeedItemsStepEveryCatAndTheCamera()
	{
		GameObject scot = null, up = null, down = null;
		Scene1 s = FlightScenes.Fly(() => {
			scot = Scenes.Cat("Scottish", 1, Vector3.zero);
			up = FlightScenes.Thing("Up", "SpeedUp", 3, 0, typeof(SpeedChange));
			down = FlightScenes.Thing("Down", "SpeedDown", 4, 0, typeof(SpeedChange));
		});
		GameObject mike = GameObject.Find("Mike");
		FlightScenes.Touch(up, mike);
		FlightScenes.Touch(up, mike);
		Engine.Frame();
		foreach (GameObject c in new[] { mike, scot }) {
			Assert.Equal(1, c.GetComponent<Player_A>().flag_speed);
			Assert.Equal(3.5f * 1.2f, c.GetComponent<Player_A>().MAXSPEED_X, 3);	// SpeedMode is applied where it is compared
		}
		Assert.Equal(1, s.flag_speed);
		Assert.Equal(6.8f / 3 * 1.3f * 1.05f, s.rigidbody.velocity.x, 3);
		FlightScenes.Touch(down, mike);
		Assert.Equal(0, mike.GetComponent<Player_A>().flag_speed + scot.GetComponent<Player_A>().flag_speed + s.flag_speed);
	}
}
