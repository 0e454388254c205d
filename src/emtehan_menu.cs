/*
 * Sets up the quiz menu. On start it decides whether to show the intro panel from the saved
 * "start_emtehan" flag, and it loads the quiz length into settime from "emtehan_time". Each
 * operation button sets the emtehan label, sign and minute count before showing the next panel.
 * Multiplication opens the quiz directly and draws its first question.
 */
using UnityEngine;
using UnityEngine.UI;

public class emtehan_menu : MonoBehaviour {

    
    public GameObject select_canvas;
    public GameObject this_cnvas;
    public GameObject select_ams;
    public GameObject set_time_panel;
    public GameObject emtehan_can;
    public GameObject amoozeh_panel;
    public Button jam;
    public Button tafrigh;
    public Button zarb;
    public Button hame;
    public Button bazgasht;
    public Button set_time;
    public Button bashe;
    public emtehan emt;
    public settime st;
    // Use this for initialization
    void Start () {

        bashe.onClick.AddListener(delegate ()
        {

            amoozeh_panel.SetActive(false);
        });

        //شروع امتحان با آموزش	
        if (PlayerPrefs.HasKey("start_emtehan"))
        {

            if (PlayerPrefs.GetString("start_emtehan") == "on")
            {

                this.amoozeh_panel.SetActive(false);

            }
            if (PlayerPrefs.GetString("start_emtehan") == "off")
            {

                this.amoozeh_panel.SetActive(true);
            }
        }
        else
        {

            this.amoozeh_panel.SetActive(true);
        }

        // If no length is saved, 5 is stored first so that later reads find a value.
        if (PlayerPrefs.HasKey("emtehan_time"))
        {

            st.count = PlayerPrefs.GetInt("emtehan_time");
        }
        else
        {
            PlayerPrefs.SetInt("emtehan_time", 5);
            st.count = PlayerPrefs.GetInt("emtehan_time");

        }

        set_time.onClick.AddListener(delegate ()
        {

            set_time_panel.SetActive(true);
        });

        // Setting emt.min here makes each quiz start from the current settime count, whatever
        // order the Start methods ran in.
        jam.onClick.AddListener(delegate ()
    {
        emt.min = st.count - 1;
        emt.op.text = "+";
        emt.type.text = "ﻊﻤﺟ";
        select_ams.SetActive(true);

    });
        tafrigh.onClick.AddListener(delegate ()
   {
       emt.min = st.count - 1;

       emt.op.text = "-";
       emt.type.text = "ﻖﯾﺮﻔﺗ";
       select_ams.SetActive(true);


   });
        // Multiplication skips select_ams because its operand range does not depend on deficllti.
        zarb.onClick.AddListener(delegate ()
        {
            emt.min = st.count - 1;

            emt.op.text = "×";
            emt.type.text = "ﺏﺮﺿ";
            emtehan_can.SetActive(true);
            emt.createsoal();
        });
        hame.onClick.AddListener(delegate ()
        {
            emt.min = st.count - 1;

            emt.type.text = "ﺩﺭﺍﻮﻣ ﯼ ﻪﻤﻫ";
            select_ams.SetActive(true);

        });


        bazgasht.onClick.AddListener(delegate ()
        {
            this_cnvas.SetActive(false);
            select_canvas.SetActive(true);
        });



    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
