/*
 * Sets the material to a fixed colour on start, on enable, and on each left mouse release, but
 * only while the renderer is visible.
 */
using UnityEngine;

public class GuiUnPressEffect_1 :MonoBehaviour {

	/*
	 *  Background image Color set!!
	 */
	Color buttonUnPressEffectColor=new Color(1.0f,0,58.0f/255.0f,138.0f/255.0f);
	
	
	void Start ()
	{
		renderer.material.color=buttonUnPressEffectColor;
		enabled=false;
	}
	/// <summary>
	/// Reapplies the colour each time the component is re-enabled, such as when the object becomes
	/// visible again.
	/// </summary>
	void OnEnable(){
		renderer.material.color=buttonUnPressEffectColor;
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
