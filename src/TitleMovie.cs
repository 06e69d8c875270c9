/*
 * Sets a skip label by system language, starts the animation and audio after a two-second delay,
 * and on loading stops both and enables the loader.
 */
using UnityEngine;
using System.Collections;

public class TitleMovie : MonoBehaviour {

    public Animation anime;
    public AudioClip TitleBgm;
    public loading_auto load;
    public UILabel label;

    IEnumerator Start () {
        // Any system language other than Japanese falls back to the English label.
        if(Application.systemLanguage.ToString() == "Japanese"){
            label.text = "スキップ";
        }else{
            label.text = "Skip";
        }
        yield return new WaitForSeconds(2.0f);
        anime.animation.Play();
        audio.Play();
        yield return new WaitForSeconds(4.0f);
    }

    public void loading () {
        audio.Stop();
        anime.animation.Stop();
        //loading
        load.enabled = true;
    }
}
