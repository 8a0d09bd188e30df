/*
 * Draws an editor-only reference grid in the Scene view, with lines snapped to whole multiples of
 * width and height around this object's position. The texture, cursor and prefab fields are
 * inspector references with no logic here.
 */
using UnityEngine;

public class Grid:MonoBehaviour
{
	
	/// <summary>
	/// pos, z and x are fields reused as loop state on every OnDrawGizmos call.
	/// </summary>
	Vector3 pos;
	float z;
	float x;
	public GameObject cam;
	public float width=11;
	public float height=11;
	
	////Some Resources
	public Texture2D TShape_0;

	public Texture2D TShape_90;
	public Texture2D TShape_180;
	public Texture2D TShape_270;

	public Texture2D Curve_0;
	public Texture2D Curve_90;
	public Texture2D Curve_180;
	public Texture2D Curve_270;

	public Texture2D Sharp_0;
	public Texture2D Sharp_90;
	public Texture2D Sharp_180;
	public Texture2D Sharp_270;

	public Texture2D ZigZag_0;
	public Texture2D ZigZag_90;

	public Texture2D Bridge_0;
	public Texture2D Bridge_90;

	public Texture2D Straight_0;
	public Texture2D Straight_90;

	public Texture2D plusShape;



	public Texture2D Up_Cursor;
	public Texture2D Down_Cursor;
	public Texture2D Lef_Cursor;
	public Texture2D Right_Cursor;
	public Transform CursorCube;

	// For Shape Calculations
	public GameObject LevelPerent;

	public GameObject obj_TShape;
	public GameObject obj_Curve_turn;
	public GameObject obj_Sharp_turn;
	public GameObject obj_ZigZag;
	public GameObject obj_Bridge;
	public GameObject obj_Bridge_wallOnly;
	public GameObject obj_Straight;
	public GameObject obj_plusShape;

	
	void Start ()
	{
	
	}

	void Update ()
	{
	
	}
	
	
	void OnDrawGizmos() {
		
		// Draw Debug Grid
		pos = transform.position;
		// Width and height must be positive for these loops to advance. Each line is snapped down
		// to a multiple of height, e.g. height 11 and pos.z 5: z starts at -95, Floor(-95/11)*11
		// gives -99, then -84 gives -88. Each line spans a fixed world x range of -200 to 200.
		for (z = pos.z - 100; z < pos.z + 100; z += height)
			Gizmos.DrawLine(new Vector3(-200.0f, 0.0f,
			                             Mathf.Floor(z / height) * height),
			                new Vector3(200.0f, 0.0f,
			           Mathf.Floor(z / height) * height));
		// Same snapping along x using width, drawing lines parallel to the z axis over a fixed z
		// range of -200 to 200.
		for (x = pos.x - 100; x < pos.x + 100; x += width)
			Gizmos.DrawLine(new Vector3(Mathf.Floor(x / width) * width,
			                             0.0f,-200.0f),
			                new Vector3(Mathf.Floor(x / width) * width,
			                            0.0f,200.0f));
		
	}
}
