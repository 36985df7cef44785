/*
 * Mirrors the GameDatas money and diamond totals onto rows of digit quads. A row is redrawn only
 * when its value differs from the cached copy. Money uses nine digits capped at 999,999,999, and
 * diamonds use five digits capped at 99,999. Index 0 holds the least significant digit.
 */
using UnityEngine;

public class spt_UI_GUILevel : MonoBehaviour {
	public GameObject[] ui_money;
	public GameObject[] ui_diamond;
	
	public Texture2D[] num_tex;
	
	int t_money;
	int t_diamond;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The cache starts at 0, so a zero balance at startup is never drawn, and the quads keep
		// their initial textures.
		if(t_money != GameDatas.USER_MONEY) {
			t_money = GameDatas.USER_MONEY;
			// Only the cached copy is capped. At 1,200,000,000 the cache (999,999,999) never
			// equals the stored value, so this block redraws every frame.
			if (t_money > 999999999) {
				t_money = 999999999;
			}
	// For 123456789, index 8 gets 1, and index 7 gets 23456789 / 10000000 = 2.
	ui_money[8].renderer.material.mainTexture = num_tex[t_money / 100000000];
	ui_money[7].renderer.material.mainTexture = num_tex[(t_money % 100000000) / 10000000];
	ui_money[6].renderer.material.mainTexture = num_tex[(t_money % 10000000) / 1000000];
	ui_money[5].renderer.material.mainTexture = num_tex[(t_money % 1000000) / 100000];
	ui_money[4].renderer.material.mainTexture = num_tex[(t_money % 100000) / 10000];
	ui_money[3].renderer.material.mainTexture = num_tex[(t_money % 10000) / 1000];
	ui_money[2].renderer.material.mainTexture = num_tex[(t_money % 1000) / 100];
	ui_money[1].renderer.material.mainTexture = num_tex[(t_money % 100) / 10];
	ui_money[0].renderer.material.mainTexture = num_tex[(t_money % 10)];
		}
		if(t_diamond != GameDatas.USER_DIAMOND) {
			t_diamond = GameDatas.USER_DIAMOND;
			// The same rule applies: a stored diamond count above 99,999 causes a redraw every
			// frame.
			if (t_diamond > 99999) {
				t_diamond = 99999;
			}
	ui_diamond[4].renderer.material.mainTexture = num_tex[t_diamond / 10000];
	ui_diamond[3].renderer.material.mainTexture = num_tex[(t_diamond % 10000) / 1000];
	ui_diamond[2].renderer.material.mainTexture = num_tex[(t_diamond % 1000) / 100];
	ui_diamond[1].renderer.material.mainTexture = num_tex[(t_diamond % 100) / 10];
	ui_diamond[0].renderer.material.mainTexture = num_tex[(t_diamond % 10)];
		}
	}
}
