/*
 * Each of the four buttons hides this canvas and activates one other canvas: amoozesh_canvas,
 * tamrin_canvas, emtehan_canvas, or menu_canvas for back.
 */
using UnityEngine;
using UnityEngine.UI;

public class select_menu : MonoBehaviour {

    public GameObject menu_canvas;
    public GameObject this_canvas;
    public GameObject amoozesh_canvas;
    public GameObject tamrin_canvas;
    public GameObject emtehan_canvas;

    public Button amoozesh;
    
    public Button tamrin;
    public Button emtehan;


    public Button bazgasht;
    // Use this for initialization
    void Start () {
        // Only the target canvas stays visible after a click, since this canvas is deactivated
        // before its target is shown.
        amoozesh.onClick.AddListener(delegate ()
        {
            this_canvas.SetActive(false);
            amoozesh_canvas.SetActive(true);
        });
        tamrin.onClick.AddListener(delegate ()
        {
            this_canvas.SetActive(false);
            tamrin_canvas.SetActive(true);
        });
        emtehan.onClick.AddListener(delegate ()
       {
           this_canvas.SetActive(false);
           emtehan_canvas.SetActive(true);
       });
        bazgasht.onClick.AddListener(delegate ()
        {
            this_canvas.SetActive(false);
            menu_canvas.SetActive(true);
        });
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
