/*
 * Handles the main menu buttons. Play swaps this menu for the operator-selection canvas. Options
 * and exit activate their canvases without deactivating this one.
 */
using UnityEngine;
using UnityEngine.UI;

public class menu_canvas : MonoBehaviour {


    public Button play;
    public Button options;
    public Button exit;

    public GameObject select_oprator_canvas;
    public GameObject exit_canvas;
    public GameObject options_canvas;
    public GameObject this_canvas;



    void Start () {
        play.onClick.AddListener(delegate
        {
            // this_canvas is deactivated first, so select_taype_operator's back button has to
            // reactivate it.
            this_canvas.SetActive(false);
            select_oprator_canvas.SetActive(true);
        });

        options.onClick.AddListener(delegate
        {
            options_canvas.SetActive(true);
        });

        exit.onClick.AddListener(delegate
        {
            exit_canvas.SetActive(true);
        });
    }
	
	void Update () {
		
	}
}
