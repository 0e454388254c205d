/*
 * Runs the arithmetic drill screen. CREATE picks two random operands according to type.text, which
 * select_taype_operator sets. It stores the expected result in javab and, when voice is on, speaks
 * the exercise through a chain of coroutines. The digit buttons build the typed answer in txteror,
 * and test parses it and compares it with javab. Revealing the answer sets javab_shown, which
 * keeps test disabled until the next CREATE or bazgasht.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class riyazi : MonoBehaviour
{

    /// <summary>
    /// javab is the expected result of the current exercise. javab_shown records that javab_dorost
    /// has displayed it.
    /// </summary>
    int javab;
    bool javab_shown;
    public Button bashe;
    public Button pak;
    public Button javab_dorost;
    public Button bazgasht;
    public Button CREATE;
    public Button test;

    public Button b1;
    public Button b2;
    public Button b3;
    public Button b4;
    public Button b5;
    public Button b6;
    public Button b7;
    public Button b8;
    public Button b9;
    public Button b0;

    public int javabkarbar;

    public Text j1;
    public Text j2;

    public Text txteror;
    public Text type;
    public Text t;
    public Text tof;

    int s1;
    int s2;

    /// <summary>
    /// ss1 and ss3 index au by operand value, so au needs a clip for every value the operands can
    /// take: indices 0 to 19, at least 20 entries.
    /// </summary>
    public AudioSource[] au;

    public AudioSource jam;
    public AudioSource taf;
    public AudioSource zar;

    public AudioSource mosavi;

    public AudioSource sahih;
    public AudioSource ghalat;

    public GameObject st_canvas;
    public GameObject sel_op_canvas;
    public GameObject amoozeh_panel;


    void Start()
    {


        // A stored "on" hides the tutorial panel, while "off" or a missing key shows it.
        // start_amoozesh_tamrin writes this key from its toggle.
        if (PlayerPrefs.HasKey("start_tamrin"))
        {
            if (PlayerPrefs.GetString("start_tamrin") == "on")
            {
                amoozeh_panel.SetActive(false);
            }

            if (PlayerPrefs.GetString("start_tamrin") == "off")
            {
                amoozeh_panel.SetActive(true);
            }
        }

        else
        {
            amoozeh_panel.SetActive(true);
        }


        bashe.onClick.AddListener(delegate
        {
            amoozeh_panel.SetActive(false);
        });

        pak.onClick.AddListener(delegate
        {
            txteror.text = string.Empty;
        });

        // Re-enables both buttons at once, even if btnf is still waiting. A pending btnf later
        // sets test from javab_shown again.
        bazgasht.onClick.AddListener(delegate
        {
            st_canvas.SetActive(false);
            sel_op_canvas.SetActive(true);
            CREATE.GetComponent<Button>().enabled = true;
            test.GetComponent<Button>().enabled = true;
            tof.text = "";
            txteror.text = "";
            j1.text = "0";
            j2.text = "0";
            javab = 0;
        });

        javab_dorost.onClick.AddListener(delegate
        {
            txteror.text = javab.ToString();
            // Without this, the number revealed in txteror could be submitted with test and
            // counted as correct.
            test.GetComponent<Button>().enabled = false;
            javab_shown = true;
            tof.text = "ﺏﺍﻮﺟ ﻩﺪﻫﺎﺸﻣ";
        });


        // Digits are appended with no length limit. A very long entry overflows int, TryParse
        // fails, and test ignores the click.
        b0.onClick.AddListener(delegate
        {
            txteror.text += "0";
        });

        b1.onClick.AddListener(delegate
        {

            txteror.text += "1";
        });

        b2.onClick.AddListener(delegate
        {

            txteror.text += "2";
        });

        b3.onClick.AddListener(delegate
        {

            txteror.text += "3";
        });

        b4.onClick.AddListener(delegate
        {

            txteror.text += "4";
        });

        b5.onClick.AddListener(delegate
        {

            txteror.text += "5";
        });

        b6.onClick.AddListener(delegate
        {

            txteror.text += "6";
        });

        b7.onClick.AddListener(delegate
        {

            txteror.text += "7";
        });

        b8.onClick.AddListener(delegate
        {

            txteror.text += "8";
        });

        b9.onClick.AddListener(delegate
        {

            txteror.text += "9";
        });



        CREATE.onClick.AddListener(delegate
        {
            test.GetComponent<Button>().enabled = true;
            javab_shown = false;
            txteror.text = string.Empty;

            // type.text must equal the exact strings select_taype_operator writes. Any other text
            // leaves j1, j2 and javab from the previous exercise.
            if (type.text == "ﻊﻤﺟ")
            {
                // The integer Random.Range excludes its maximum, so the operands run from 0 to 19
                // and the sum is at most 38.
                s1 = Random.Range(0, 20);
                s2 = Random.Range(0, 20);
                j1.text = s1.ToString();
                j2.text = s2.ToString();
                javab = s1 + s2;
                
            }
            if (type.text == "ﻖﯾﺮﻔﺗ")
            {
                // A minuend of 10 to 19 and a subtrahend of 0 to 9 keep the result non-negative;
                // for example, 12 - 9 = 3.
                s1 = Random.Range(10, 20);
                s2 = Random.Range(0, 10);
                j1.text = s1.ToString();
                j2.text = s2.ToString();
                javab = s1 - s2;
            }

            if (type.text == "ﺏﺮﺿ")
            {
                // Both factors run from 0 to 9, so products run from 0 to 81.
                s1 = Random.Range(0, 10);
                s2 = Random.Range(0, 10);
                j1.text = s1.ToString();
                j2.text = s2.ToString();
                javab = s1 * s2;
                
            }

            // Locks CREATE and test for the reading of the exercise; btnf unlocks them after 7
            // seconds, test only if the answer was not shown meanwhile.
            StartCoroutine(btn());

            // The spoken sequence takes about seven seconds: one second to the first operand, then
            // two seconds each to the operator, the second operand and the equals sound. This
            // matches the lock.
            if (PlayerPrefs.GetString("vcmusic") == "on")
            {
                StartCoroutine(ss1());
            }

            

        });

        test.onClick.AddListener(delegate
        {
            // Empty or non-numeric input makes the click do nothing, and the previous message
            // stays.
            if (!int.TryParse(txteror.text, out javabkarbar))
            {
                return;
            }

            // The input is cleared after either outcome, so a wrong answer can be retried on the
            // same exercise.
            if (javabkarbar == javab)
            {
                if(PlayerPrefs.GetString("vcmusic") == "on")
                {
                    sahih.Play();
                }
                txteror.text = string.Empty;
                tof.text = "ﯽﺘﻔﮔ ﺖﺳﺭﺩ.ﻡﺰﯾﺰﻋ ﻦﯾﺮﻓﺁ";
            }

            else
            {
                if(PlayerPrefs.GetString("vcmusic") == "on")
                { 
                ghalat.Play();
                }
                txteror.text = string.Empty;
                tof.text = "ﻦﮐ ﻥﺎﺤﺘﻣﺍ ﻩﺭﺎﺑﻭﺩ.ﻡﺰﯾﺰﻋ ﯼﺩﺮﮐ ﻩﺎﺒﺘﺷﺍ";
            }



        });

    }


    void Update()
    {

        // Applies the saved effects volume rather than the live slider, so a slider change only
        // reaches these clips once options has saved it.
        if (PlayerPrefs.HasKey("slider_sfx_value"))
        {
            for (int i = 0; i < au.Length; i++)
            {
                au[i].volume = PlayerPrefs.GetFloat("slider_sfx_value");
            }


            jam.volume = PlayerPrefs.GetFloat("slider_sfx_value");

            taf.volume = PlayerPrefs.GetFloat("slider_sfx_value");

            zar.volume = PlayerPrefs.GetFloat("slider_sfx_value");

            mosavi.volume = PlayerPrefs.GetFloat("slider_sfx_value");

            sahih.volume = PlayerPrefs.GetFloat("slider_sfx_value");
            ghalat.volume = PlayerPrefs.GetFloat("slider_sfx_value");

        }
        else
        {
            for (int i = 0; i < au.Length; i++)
            {
                au[i].volume = 1;
            }


            jam.volume = 1;

            taf.volume = 1;

            zar.volume = 1;

            mosavi.volume = 1;

            sahih.volume = 1;
            ghalat.volume = 1;

        }


    }
    
        IEnumerator btn()
    {
        yield return new WaitForSeconds(0.01f);
        // Disabling the Button component blocks clicks while the object stays visible.
        CREATE.GetComponent<Button>().enabled = false;
        test.GetComponent<Button>().enabled = false;

        StartCoroutine(btnf());
    }


        IEnumerator ss1()
    {

        yield return new WaitForSeconds(1f);
        // s1 is read one second after CREATE. The lock keeps a new CREATE from replacing it in the
        // middle of the sequence.
        au[s1].Play();

        StartCoroutine(ss2());
    }
    

    IEnumerator ss2()
    {
       
        yield return new WaitForSeconds(2f);
      // Uses the same strings as CREATE to pick the operator sound.
      if (type.text == "ﻊﻤﺟ")
      {
      jam.Play();
      }
	  if (type.text == "ﻖﯾﺮﻔﺗ")
		  {
			taf.Play();
		  }
	  if (type.text == "ﺏﺮﺿ")
		  {
			zar.Play();
		  }

        StartCoroutine(ss3());
    }

    IEnumerator ss3()
    {
        yield return new WaitForSeconds(2f);
        au[s2].Play();
        StartCoroutine(ss4());
    }

    IEnumerator ss4()
    {
        yield return new WaitForSeconds(2f);
        mosavi.Play();
    }

    IEnumerator btnf()
    {
        yield return new WaitForSeconds(7f);
		  CREATE.GetComponent<Button>().enabled = true;
        test.GetComponent<Button>().enabled = !javab_shown;
    }
}
