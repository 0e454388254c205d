/*
 * Copies the toggle's state into the stored "start_amoozesh_adad" value as "on" or "off";
 * learn_number reads it to hide or show its intro panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class start_amoozesh_adad : MonoBehaviour {

	public Toggle t1;

	public void isonchanged() {
		if(t1.isOn == true) {
			PlayerPrefs.SetString("start_amoozesh_adad","on");
		} else {PlayerPrefs.SetString("start_amoozesh_adad","off");}
	}

	void start () {
	
	}
}
