/*
 * Lets the player adjust the quiz length in minutes and saves it under "emtehan_time" when the
 * panel is closed.
 */
using UnityEngine;
using UnityEngine.UI;

public class settime : MonoBehaviour {

    public Text txt;
    public Button up;
    public Button down;
    public Button bazgasht;
    public int count;
	// Use this for initialization
	void Start () {
        txt.text = "ﻪﻘﯿﻗﺩ   " + count.ToString() + "    :ﻥﺎﻣﺯ ﺭﺍﺪﻘﻣ";

        up.onClick.AddListener(delegate ()
        {

            // Up stops at 12 and down stops at 2, so a count that starts within that range stays
            // within it.
            if (count < 12)
            {

                count++;
                txt.text = "ﻪﻘﯿﻗﺩ   " + count.ToString() + "    :ﻥﺎﻣﺯ ﺭﺍﺪﻘﻣ";

            }

        }); down.onClick.AddListener(delegate ()
      {

          if (count > 2)
          {

              count--;
              txt.text = "ﻪﻘﯿﻗﺩ   " + count.ToString() + "    :ﻥﺎﻣﺯ ﺭﺍﺪﻘﻣ";

          }

      });
        bazgasht.onClick.AddListener(delegate ()
      {

          PlayerPrefs.SetInt("emtehan_time",count);
          // Closing depends on finding an active object named "set_time_panel".
          GameObject.Find("set_time_panel").SetActive(false);
      });
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
