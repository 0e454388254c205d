/*
 * Stores the toggle state as "on" or "off" under "start_emtehan", which emtehan_menu reads to
 * decide whether to show its panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class amoozesh_emtehan : MonoBehaviour {

    public Toggle t1;

    public void isonchanged() {

        if (t1.isOn)
        {
            PlayerPrefs.SetString("start_emtehan", "on");
        }
        else {

            PlayerPrefs.SetString("start_emtehan", "off");
        }
       
    }


	// Update is called once per frame
	void Update () {
		
	}
}
