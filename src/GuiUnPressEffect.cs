/*
 * Sets the object's material to mid grey on start and on each left mouse release. Update runs only
 * while the renderer is visible.
 */
using UnityEngine;

public class GuiUnPressEffect :MonoBehaviour {

	Color buttonUnPressEffectColor=new Color(0.5f,0.5f,0.5f,1.0f);

	// Use this for initialization
	void Start ()
	{
		renderer.material.color=buttonUnPressEffectColor;
		enabled=false;
	}



	void  Update (){

		if(Input.GetMouseButtonUp(0)){
			renderer.material.color=buttonUnPressEffectColor;
		}
	}
	void OnBecameVisible(){
		enabled=true;
	}
	
	void OnBecameInvisible(){
		enabled=false;
	}
}
