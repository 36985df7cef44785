// Scene 0 "Intro": the game's data object, the intro that sends the player on, and analytics.
using UnityEngine;

public static class IntroScene
{
	public static void Build()
	{
		GameObject datas = SceneKit.Obj("GameDatas");
		datas.AddComponent<GameDatas>();
		datas.AddComponent<spt_Intro>();
		SceneKit.Obj("UmengManager").AddComponent<UmengManager>();
		SceneKit.Obj("MyUmeng").AddComponent<MyUmeng>();
	}
}
