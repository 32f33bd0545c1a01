/*
 * Draws a side panel holding a one-column selection grid. Clicking the panel starts an iTween
 * value tween of its rect toward one of two positions, and iTween feeds each step to MoveBox.
 * Picking grid entry 0 or 1 swaps which of two prefab instances is present in the scene.
 */
using UnityEngine;
//animationg UNITY GUI
public class AnimatingUnityGUI : MonoBehaviour{
	public GUISkin leftnav;
	public int selGridInt = -1;
    public GameObject Object1;
    public GameObject Object2;
	public string[] selStrings = new string[] {"Grid 1", "Grid 2", "Grid 3", "Grid 4", "Grid 5","Grid 6","Grid 7","Grid 8","Grid 9"};
	public Rect boxRect = new Rect(-5,14,100,800),initialPosition = new Rect(0, 20, 100, 55),activePosition = new Rect(75, 130, 100, 55);
	public bool boxRectState;
	/// <summary>
	/// Holds the previous grid choice, so spawning and destroying run once per change instead of on
	/// every OnGUI pass.
	/// </summary>
	int lastSel = -1;
	
	void OnGUI(){
		GUI.skin = leftnav;
		GUI.BeginGroup (boxRect, string.Empty, "Box");
		if(GUI.Button(boxRect, string.Empty)){
			if(boxRectState){
				iTween.ValueTo(gameObject, iTween.Hash("from", boxRect, "to", initialPosition, "onupdate", "MoveBox", "easetype", "easeinoutback"));
			}else{
				iTween.ValueTo(gameObject, iTween.Hash("from", boxRect, "to", activePosition, "onupdate", "MoveBox", "easetype", "easeinoutback"));
			}
			// The state flips at click time, so a second click during a tween starts a new tween
			// from the current rect.
			boxRectState = !boxRectState;
		}
		selGridInt = GUI.SelectionGrid(new Rect(14, 25, 100, 800), selGridInt, selStrings, 1);
        if (selGridInt != lastSel)
        {
            lastSel = selGridInt;
            // Entry 0 spawns Object2 and destroys an object tagged "Object1", and entry 1 does the
            // reverse. Any other entry only updates lastSel.
            if (selGridInt == 0)
            {
                Instantiate(Object2, Vector3.zero, transform.rotation);
                Destroy(GameObject.FindWithTag("Object1"));
            }
            else if (selGridInt == 1)
            {
                Instantiate(Object1, Vector3.zero, transform.rotation);
                Destroy(GameObject.FindWithTag("Object2"));
            }
             
        }
        GUI.EndGroup();
    }
	
	/// <summary>
	/// This is the "onupdate" target that iTween calls by name with each interpolated Rect.
	/// </summary>
	void MoveBox(Rect newCoordinates){
		boxRect = newCoordinates;
	}
}
