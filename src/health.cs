/*
 * Draws an immediate-mode GUI bar for CurHealth out of MaxHealth, placed on an 800 by 480
 * reference layout scaled to the screen. Update re-clamps the values every frame and, when
 * isTimeBar is set, drains one point per second.
 */
using UnityEngine;

public class health : MonoBehaviour {
	public GUISkin fontGUI;
	public GUIStyle PlayercurhealthplaceH;
	public GUIStyle PlayercurhealthplaceH_full;
	public Texture health_img;
	public GUIStyle Playercurhealthtext;

	public int MaxHealth = 100;
	public int CurHealth = 100;
	
	public float HealthBarLength;
	public float posX;
	public float posY;
	
	public int HealthBarHeight;

	public bool isTimeBar = false;
	
	private float screenWidthRatio;
	private float screenHeightRatio;
	
	private float curTime;

	void start()
	{
		HealthBarLength = 200;
		curTime = Time.time;
		
	}
	
	void OnGUI()
	{
		GUI.skin = fontGUI;
		
		screenWidthRatio = Screen.width/800f;
		screenHeightRatio = Screen.height/480f;
		
        float curWidth = Screen.width/4;
		// The bar is a quarter of the screen wide, using integer division; for example, width 1600
		// gives 400, so 25 of 100 health fills 100 pixels.
		float trueWidth = CurHealth * (curWidth/MaxHealth);
		
		GUI.Box (new Rect(posX*screenWidthRatio , posY*screenHeightRatio , curWidth , HealthBarHeight *screenHeightRatio) ,"" , PlayercurhealthplaceH_full);
		GUI.DrawTexture (new Rect(posX*screenWidthRatio , posY*screenHeightRatio , trueWidth , HealthBarHeight *screenHeightRatio) , health_img);
		GUI.Box (new Rect(posX*screenWidthRatio , (posY+3)*screenHeightRatio , curWidth , HealthBarHeight ) , "" + CurHealth + "/" + MaxHealth , Playercurhealthtext);
	}
	
	//Method to adjust the health bars
	public void AdjustCurrentHealth(int Adj)
	{
		CurHealth += Adj;
		
		if(CurHealth < 0){
			CurHealth = 0;
		}
		if(CurHealth > MaxHealth){
			CurHealth = MaxHealth;
		}
		// Checked after clamping, so it only takes effect on later calls.
		if(MaxHealth < 1){
			MaxHealth = 1;
		}
		
	}
	
	public void incHP(int val){
        CurHealth += val;
		// Only the top is clamped here; Update's AdjustCurrentHealth(0) catches the rest.
		if(CurHealth > MaxHealth){
			CurHealth = MaxHealth;
		}
    }
	
    //Method to Refresh the HUD
    public void Update()
    {
        AdjustCurrentHealth(0);
		
		if( isTimeBar ) {
			if ( (Time.time - curTime) > 1 ) {
				curTime = Time.time;
				AdjustCurrentHealth(-1);
			}
		}
    }
}
