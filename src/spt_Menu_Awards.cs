using UnityEngine;

public class spt_Menu_Awards : MonoBehaviour {
	public Texture2D[] tex;
	
	public GameObject image;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	// 更换图片显示的贴图
	public void SetShowImage(int index) {
		// index must be within tex.
		image.renderer.material.mainTexture = tex[index];
	}
}
