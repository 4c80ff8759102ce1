/*
 * Waits three seconds, shows the logo texture at full opacity, then loads the patch scene five
 * seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Intro : MonoBehaviour {
    public Texture Intro_Logo;
    public UITexture Image;

    // Use this for initialization
    void Start()
    {
        Invoke("LogoShow", 3);
        
    }

    void LogoShow()
    {
        Image.color = new Color(1, 1, 1, 1);
        Image.mainTexture = Intro_Logo;
        Invoke("LoadPatchSecen", 5);
    }

    void LoadPatchSecen()
    {
        SceneManager.LoadScene("M01_PATCH");
    }
}
