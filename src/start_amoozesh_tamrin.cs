/*
 * Saves the toggle state as "on" or "off" under "start_tamrin", which riyazi.Start reads to decide
 * whether to show its tutorial panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class start_amoozesh_tamrin : MonoBehaviour {

    public Toggle t1;



    public void isonchanged()
    {
        if (t1.isOn == true)
        {
            PlayerPrefs.SetString("start_tamrin", "on");
        }
        else 
        { 
            PlayerPrefs.SetString("start_tamrin", "off");
        }
    }

    void Start () {
		
	}
	
	
	void Update () {
		
	}
}
