// The host's part for the title, the opening and the ending: the objects those scenes hold that
// CameraMove, CameraSizeChangeOP/ED and the story panels look up.
using System;
using UnityEngine;

public static class StoryScenes
{
	// The title: the camera with CameraMove, its white overlay and tap prompt, the version text.
	public static void MainMenu()
	{
		Scenes.Common();
		GameObject cam = Scenes.Obj("Main Camera", null, "MainCamera", typeof(Camera), typeof(Rigidbody), typeof(CameraMove));
		Scenes.Art("white", cam.transform);
		Scenes.Art("Touch", cam.transform);
		Scenes.Obj("IDandVersion", null, null, typeof(GUIText));
	}

	// The opening: the camera's fade from black, then "op1".
	public static void Opning()
	{
		Scenes.Common();
		GameObject cam = Scenes.Obj("Main Camera", null, "MainCamera", typeof(Camera), typeof(CameraSizeChangeOP));
		Scenes.Art("white", cam.transform);
		Scenes.Art("op1", null, typeof(Animator), typeof(story_OP1));
	}

	// The ending: the camera's fade, panels "1"-"6" (each with its finished frame "N0006" and a
	// backdrop "blackN" that the next panel uses), then "owari".
	public static void Ending()
	{
		GameObject cam = Scenes.Obj("Main Camera", null, "MainCamera", typeof(Camera), typeof(CameraSizeChangeED));
		Scenes.Art("white", cam.transform);
		Type[] panels = { typeof(story_ED1), typeof(story_ED2), typeof(story_ED3), typeof(story_ED4), typeof(story_ED5), typeof(story_ED6) };
		for (int i = 1; i <= 6; i++) {
			GameObject panel = Scenes.Art(i.ToString(), null, typeof(Animator), panels[i - 1]);
			if (i < 6) {
				Scenes.Art(i + "0006", panel.transform);
				Scenes.Art("black" + i, null);
			}
		}
		Scenes.Art("owari", null, typeof(story_ED7));
	}
}
