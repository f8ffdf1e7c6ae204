/*
 * Sets up the ground's look once, when the object starts, from the level number held by the shared
 * Game_Controller instance. Each case picks one entry of the texture array, and some cases also
 * change the tiling, the tint and the global fog, or switch on the AmplifyColorEffect on a second
 * object. A level outside 1 to 10 leaves the material as it is.
 */
using UnityEngine;

public class change_textures : MonoBehaviour {

    /// <summary>
    /// The switch reads indices 0 to 4, so this array needs at least five textures. Levels 1, 6 and
    /// 8 share index 0; levels 2, 4 and 9 share index 1; levels 3 and 7 share index 2.
    /// </summary>
    public Texture[] ref_terrianTexture;
    /// <summary>
    /// This object must carry an AmplifyColorEffect for levels 3, 4 and 10.
    /// </summary>
    public GameObject ref_color_effect;
    

    // Use this for initialization
    void Start () {
            // The level is read only here, so a later change to it does not retexture an object
            // that has already started.
            int level_no = Game_Controller.Instance.selected_Level;

        switch (level_no)
        {
            case 1:
                // Reading Renderer.material gives this renderer its own material copy, so the
                // edits below leave the shared asset unchanged.
                GetComponent<MeshRenderer>().material.mainTexture = ref_terrianTexture[0];
                break;
            case 2:
                GetComponent<MeshRenderer>().material.mainTexture = ref_terrianTexture[1];
                // The Vector3 turns into a Vector2 and drops z, so the texture repeats 30 times on
                // each axis.
                GetComponent<MeshRenderer>().material.mainTextureScale = new Vector3(30, 30);
                break;
            case 3:
                GetComponent<MeshRenderer>().material.mainTexture = ref_terrianTexture[2];
                GetComponent<MeshRenderer>().material.mainTextureScale = new Vector3(30, 30);
                ref_color_effect.GetComponent<AmplifyColorEffect>().enabled = true;
                break;
            case 4:
                GetComponent<MeshRenderer>().material.mainTexture = ref_terrianTexture[1];
                GetComponent<MeshRenderer>().material.mainTextureScale = new Vector3(30, 30);
                ref_color_effect.GetComponent<AmplifyColorEffect>().enabled = true;
                break;
            case 5:
                GetComponent<MeshRenderer>().material.mainTexture = ref_terrianTexture[3];
                GetComponent<MeshRenderer>().material.mainTextureScale = new Vector3(10, 10);
                GetComponent<MeshRenderer>().material.color = new Color32(184, 184, 184, 255);
                // Only levels 5, 6 and 7 switch fog off. The other levels leave the scene's fog
                // flag unchanged.
                RenderSettings.fog = false;
                break;
            case 6:
                GetComponent<MeshRenderer>().material.mainTexture = ref_terrianTexture[0];
                GetComponent<MeshRenderer>().material.mainTextureScale = new Vector3(10, 10);
                GetComponent<MeshRenderer>().material.color = new Color32(138, 138, 138, 255);
                RenderSettings.fog = false;
                break;
            case 7:
                GetComponent<MeshRenderer>().material.mainTexture = ref_terrianTexture[2];
                GetComponent<MeshRenderer>().material.mainTextureScale = new Vector3(30, 30);
                GetComponent<MeshRenderer>().material.color = new Color32(181, 181, 181, 255);
                RenderSettings.fog = false;
                break;
            case 8:
                GetComponent<MeshRenderer>().material.mainTexture = ref_terrianTexture[0];
                break;
            case 9:
                GetComponent<MeshRenderer>().material.mainTexture = ref_terrianTexture[1];
                GetComponent<MeshRenderer>().material.mainTextureScale = new Vector3(30, 30);
                break;
            case 10:
                GetComponent<MeshRenderer>().material.mainTexture = ref_terrianTexture[4];
                GetComponent<MeshRenderer>().material.mainTextureScale = new Vector3(10, 10);

                GetComponent<MeshRenderer>().material.color = new Color32(210, 210, 210, 255);                
                // This sets only the fog colour and density. Fog is not switched on here, so it
                // shows only if the scene already has it enabled.
                RenderSettings.fogColor = new Color32(64, 79, 65, 255);
                RenderSettings.fogDensity = 0.009f;
                ref_color_effect.GetComponent<AmplifyColorEffect>().enabled = true;

                break;
        }
    }
    
    // Update is called once per frame
    void Update () {
	
	}
}
