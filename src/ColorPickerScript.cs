using UnityEngine;

public class ColorPickerScript : MonoBehaviour {

    public Material[] color_mat;
    Renderer rend;

    
    Material cur_met;
    // Use this for initialization
    void Start () {
        rend = GetComponent<Renderer> ();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Applies the material at GameConstant.color_int, which must lie within color_mat. rend is
    /// assigned in Start, so this must not run before Start.
    /// </summary>
    public void color_buttton()
    {
        

        rend.material = color_mat[GameConstant.color_int];
    }

    /// <summary>
    /// Called by a colour swatch with its index in color_mat.
    /// </summary>
    public void color_swatch(int clr_int)
    {
        GameConstant.color_int = clr_int;
        color_buttton();
    }
}
