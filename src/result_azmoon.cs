/*
 * Shows the quiz counts from emtehan once the quiz ends, and the back button resets emtehan for
 * another round.
 */
using UnityEngine;
using UnityEngine.UI;

public class result_azmoon : MonoBehaviour {
    public Text txttq;
    public Text txtfq;
    public Text txtnq;
    public Text txt_nomre;
    public Button bazgasht;
    private int nomre;

    public GameObject this_canvas;
    public GameObject emt_canvas;
    public GameObject menu_emt_can;
    public emtehan emmt;
    public settime st;

	void Start () {
        
        bazgasht.onClick.AddListener(delegate ()
        {
            emmt.sec = 60f;
            emmt.min = st.count - 1;

            emmt.tq = 0;
            emmt.fq = 0;
            emmt.nq = 0;
            emmt.coun = 1;
            emmt.counter.text = "ﻝﺍﻮﺳ۱";
            emmt.createsoal();
            emmt.next_soal.text = "ﯼﺪﻌﺑ ﻝﺍﻮﺳ";
            this_canvas.SetActive(false);
            emt_canvas.SetActive(false);
            menu_emt_can.SetActive(true);
        });

    }
	
	void Update () {

        // Polled every frame: after question 20 is submitted (coun is 21) or time runs out (min is
        // below zero), the texts are rewritten each frame until the quiz is reset.
        if (emmt.coun == 21 || emmt.min < 0)
        {

            show_result();
        }
	}


    void show_result() {

        txttq.text = emmt.tq.ToString() + "  :ﺢﯿﺤﺻ ﯼﺎﻫ ﺏﺍﻮﺟ ﺩﺍﺪﻌﺗ";
        txtfq.text = emmt.fq.ToString() + "  :ﻂﻠﻏ ﯼﺎﻫ ﺏﺍﻮﺟ ﺩﺍﺪﻌﺗ";
        txtnq.text = emmt.nq.ToString() + "  :ﺦﺳﺎﭘ ﯽﺑ ﯼﺎﻫ ﺏﺍﻮﺟ ﺩﺍﺪﻌﺗ";
        // The grade shown is the number of correct answers, so 20 correct gives 20.
        txt_nomre.text = emmt.tq.ToString() + ": ﻩﺮﻤﻧ";


    }
}
