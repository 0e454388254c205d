/*
 * Each operator button writes into riz.type the mode string that riyazi.CREATE matches and into
 * riz.t the displayed symbol, then activates the exercise canvas. The back button returns to the
 * main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class select_taype_operator : MonoBehaviour {

    public Button jam;
    public Button tafrigh;
    public Button zarb;
    public Button bazgasht;

    public GameObject st_canvas;
    public GameObject sel_can;
    public GameObject menu_can;

    public riyazi riz;


    void Start () {


        
        jam.onClick.AddListener(delegate
        {
            riz.type.text = "ﻊﻤﺟ";
            riz.t.text = "+";
            // The selection canvas is not deactivated here. riyazi's bazgasht hides st_canvas
            // again.
            st_canvas.SetActive(true);
        });

        tafrigh.onClick.AddListener(delegate
        {
            riz.type.text = "ﻖﯾﺮﻔﺗ";
            riz.t.text = "-";
            st_canvas.SetActive(true);
        });

        zarb.onClick.AddListener(delegate
        {
            riz.type.text = "ﺏﺮﺿ";
            riz.t.text = "×";
            st_canvas.SetActive(true);
        });


        bazgasht.onClick.AddListener(delegate
        {
            sel_can.SetActive(false);
            menu_can.SetActive(true);
        });

   

    }
	
	
	void Update () {
		
	}
}
