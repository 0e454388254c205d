/*
 * Picks a level for amoozesh_jam: one button sets its defculti to 1 and the other to 2, each with
 * a matching label. Then both selection canvases are hidden and jam_can is opened.
 */
using UnityEngine;
using UnityEngine.UI;

public class select_jamo_taf : MonoBehaviour {

    public Button tak_raghami;
    public Button do_raghami;
    public Button bazgaht;

    public amoozesh_jam aj;
    public GameObject this_can;
    public GameObject jam_can;
    public GameObject type_amoozesh_can;
	void Start () {
        tak_raghami.onClick.AddListener(delegate ()
        {

            aj.defculti = 1;
            aj.txt_type_tod.text = "ﯽﻤﻗﺭ ﮏﺗ ﺩﺍﺪﻋﺍ";
            type_amoozesh_can.SetActive(false);
            this_can.SetActive(false);
            jam_can.SetActive(true);


        });

        do_raghami.onClick.AddListener(delegate ()
        {

            aj.defculti = 2;
            aj.txt_type_tod.text = "ﯽﻤﻗﺭ ﻭﺩ ﺩﺍﺪﻋﺍ";
            type_amoozesh_can.SetActive(false);
            this_can.SetActive(false);
            jam_can.SetActive(true);


        });

        // Back hides only this panel and leaves type_amoozesh_can as it was.
        bazgaht.onClick.AddListener(delegate ()
        {

            this_can.SetActive(false);


        });
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
