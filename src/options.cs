/*
 * Keeps the music and sound-effect settings in PlayerPrefs. Start restores the toggle sprites,
 * music playback and slider positions from the stored keys, and uses defaults when a key is
 * missing. mel and sf flip each on/off state by checking the button's current sprite. The slider
 * callbacks save the values. Update copies both sliders to the audio sources every frame, so
 * volume follows a slider even before it is saved. riyazi reads the same "vcmusic" and
 * "slider_sfx_value" keys.
 */
using UnityEngine;
using UnityEngine.UI;

public class options : MonoBehaviour {

    public bool abut;

    public Sprite melodyon;
    public Sprite melodyoff;
    public Sprite vcon;
    public Sprite vcoff;

    public Button btn_melody;
    public Button btn_sfx;
    public Button about;
    public Button exit;
    public Button exitabu;

    public AudioSource melodymusic;
    public AudioSource hi;
    public AudioSource bye;

    public Slider melody_musi;
    public Slider sfxslder;

    public GameObject ths;
    public GameObject abu_panel;


    public void abu()
    {
        abu_panel.SetActive(true);

    }

    public void exi()
    {
        ths.SetActive(false);
    }

    public void mel()
    {
        // The sprite itself holds the toggle state: any sprite other than melodyon, including an
        // unassigned one, counts as off and switches to on.
        if (btn_melody.GetComponent<Image>().sprite == melodyon)
        {
            btn_melody.GetComponent<Image>().sprite = melodyoff;
            PlayerPrefs.SetString("melodymusic", "off");
            melodymusic.Stop();
        }


        else
        {
            btn_melody.GetComponent<Image>().sprite = melodyon;
            PlayerPrefs.SetString("melodymusic", "on");
            melodymusic.Play();
        }
    }

    public void sf()
    {
        if (btn_sfx.GetComponent<Image>().sprite == vcon)
        {
            btn_sfx.GetComponent<Image>().sprite = vcoff;
            PlayerPrefs.SetString("vcmusic", "off");
            // Turning effects off still plays bye, and turning them on plays hi. Both play at the
            // sfxslder volume that Update applies.
            bye.Play();
        }

        else
        {
            btn_sfx.GetComponent<Image>().sprite = vcon;
            PlayerPrefs.SetString("vcmusic", "on");
            hi.Play();
        }

    }


    void Start () {


        btn_off_on_melodymusic();
        btn_off_on_vcmusic();

        sldr_value_melodymusic();
        sldr_value_vcmusic();


        exitabu.onClick.AddListener(delegate
        {

            abu_panel.SetActive(false);
        });

    }


    void Update () {



        bye.volume = sfxslder.value;

        hi.volume = sfxslder.value;


        melodymusic.volume = melody_musi.value;

    }


    /// <summary>
    /// Update applies the slider values live, but only these callbacks persist them for the
    /// sldr_value_* methods to restore at the next Start.
    /// </summary>
    public void mus_slidervalue()
    {

        PlayerPrefs.SetFloat("slider_melody_value", melody_musi.value);
    }

    public void sfx_slidervalue()
    {

        PlayerPrefs.SetFloat("slider_sfx_value", sfxslder.value);
    }


    void btn_off_on_melodymusic()
    {
        if (PlayerPrefs.HasKey("melodymusic"))

        {
            // A stored value other than "on" or "off" matches neither branch and leaves the sprite
            // and playback as they were.
            if (PlayerPrefs.GetString("melodymusic") == "on")
            {
                btn_melody.GetComponent<Image>().sprite = melodyon;
                melodymusic.Play();
            }

            if (PlayerPrefs.GetString("melodymusic") == "off")
            {

                btn_melody.GetComponent<Image>().sprite = melodyoff;
                melodymusic.Stop();
            }


        }

        else
        {
            // A missing key defaults to on and starts the music, but this default is not written
            // back, unlike in btn_off_on_vcmusic.
            btn_melody.GetComponent<Image>().sprite = melodyon;
            melodymusic.Play();

        }
    }


    void btn_off_on_vcmusic()
    {
        if (PlayerPrefs.HasKey("vcmusic"))

        {
            if (PlayerPrefs.GetString("vcmusic") == "on")
            {
                btn_sfx.GetComponent<Image>().sprite = vcon;

            }

            if (PlayerPrefs.GetString("vcmusic") == "off")

            {

                btn_sfx.GetComponent<Image>().sprite = vcoff;

            }


        }
        else
        {
            btn_sfx.GetComponent<Image>().sprite = vcon;
            // The default is saved so that riyazi, which compares GetString("vcmusic") with "on",
            // plays its voice prompts on the first run.
            PlayerPrefs.SetString("vcmusic", "on");
        }
    }

    void sldr_value_melodymusic()
    {

        if (PlayerPrefs.HasKey("slider_melody_value"))

        {
            melody_musi.value = PlayerPrefs.GetFloat("slider_melody_value");
        }

        else
        {
            // 0.07 stays in use until mus_slidervalue saves a value.
            melody_musi.value = 0.07f;
        }
    }


    void sldr_value_vcmusic()
    {
        if (PlayerPrefs.HasKey("slider_sfx_value"))

        {
            sfxslder.value = PlayerPrefs.GetFloat("slider_sfx_value");
        }
        else
        {
            // Effects default to full volume, which matches the fallback riyazi.Update uses when
            // no slider value is saved.
            sfxslder.value = 1;
        }
    }
}
