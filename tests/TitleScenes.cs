// The host's part for the splash logo and the title (MainMenu): the objects, tags and children the
// title's scripts look up, and the prefabs they load (Prefabs/QuitBoard, the options plate).
using UnityEngine;
using static Scenes;

public static class TitleScenes
{
	// The title's prefabs and scenes, after Play.Setup.
	public static void Add()
	{
		Engine.Prefab("Prefabs/QuitBoard", () => {
			GameObject board = Obj("QuitBoard", null, null, typeof(BoxCollider2D), typeof(QuitBoard));
			Art("Yes", board.transform, typeof(BoxCollider2D), typeof(Animator), typeof(QuitYes));
			Art("Cancel", board.transform, typeof(BoxCollider2D), typeof(Animator), typeof(QuitCancel));
			return board;
		});
		Engine.Prefab("Prefabs/OptionPlate", () => {
			GameObject plate = Obj("OptionPlate");
			foreach (string b in new[] { "Close", "Policy", "Inquiry" }) Art(b, plate.transform, typeof(BoxCollider2D), typeof(OptionButton)).layer = 19;
			foreach (string b in new[] { "DortedorLogo", "Garvevik" }) Art(b, plate.transform, typeof(BoxCollider2D), typeof(DortedorLink)).layer = 19;
			return plate;
		});
		Engine.Scenes["Logo"] = Logo;
		Engine.Scenes["MainMenu"] = MainMenu;
	}

	public static void Logo()
	{
		Logo logo = Obj("Logo", null, null, typeof(SpriteRenderer)).AddComponent<Logo>();
		logo.m_fadeSpeed = 1;
		logo.m_waitMax = 1;
		logo.m_strNextScene = "MainMenu";
	}

	// The title: the camera (white fade, blinking Touch prompt), version text, Start, Option and
	// sound buttons (Option and sound on layer 19, which a start tap passes over), and the scenery layers.
	public static void MainMenu()
	{
		Common();
		GameObject cam = Obj("Main Camera", null, "MainCamera", typeof(Camera), typeof(Rigidbody));
		Art("white", cam.transform);
		Art("Touch", cam.transform);
		Obj("IDandVersion", null, null, typeof(GUIText));
		cam.AddComponent<CameraMove>();
		Art("Start", null, typeof(BoxCollider2D), typeof(Animator), typeof(GameStart)).tag = "GameStart";
		GameObject option = Art("Option", null, typeof(BoxCollider2D), typeof(Animator), typeof(Option));
		option.tag = "Option";
		option.layer = 19;
		option.transform.position = new Vector3(-7, -4, 0);
		option.GetComponent<Option>().OptionPlate = (GameObject)Resources.Load("Prefabs/OptionPlate");
		GameObject sound = Art("Sound", null, typeof(BoxCollider2D), typeof(Animator), typeof(SoundOnOff));
		sound.layer = 19;
		sound.transform.position = new Vector3(7, -4, 0);

		Art("Far", null, typeof(Rigidbody2D), typeof(TitleBackGround)).rigidbody2D.isKinematic = true;
		Art("Middle", null, typeof(Rigidbody2D), typeof(TitleBackGroundMiddle)).rigidbody2D.isKinematic = true;
		Art("Cloud", null, typeof(Cloud)).GetComponent<Cloud>().Speed = 0.01f;
		Art("Hill", null, typeof(Loop));
		GameObject ground = Art("Ground", null, typeof(jimenLoop));
		ground.renderer.size = new Vector3(5, 1, 0);
		Art("Tree", null, typeof(Tree));
	}
}
