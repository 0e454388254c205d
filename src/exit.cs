/*
 * Wires the exit dialog's buttons: cancel and no hide exit_canvas, and yes quits the application.
 */
using UnityEngine;
using UnityEngine.UI;

public class exit : MonoBehaviour {

    public Button cancel;
    public Button yes;
    public Button no;

    public GameObject exit_canvas;


    void Start () {
		
        cancel.onClick.AddListener(delegate
        {
            exit_canvas.SetActive(false);
        });

        yes.onClick.AddListener(delegate
        {
            // Application.Quit does nothing in the Unity editor; it only closes a built player.
            Application.Quit();
        });

        no.onClick.AddListener(delegate
        {
            exit_canvas.SetActive(false);
        });
    }
	

	void Update () {
		
	}
}
