/*
 * Shows a loading caption that gains a dot at one, three and five seconds of accumulated frame
 * time, then loads build index 1 at eight seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{
    public Text text;

    public float time;

    private void Start()
    {
        this.text.gameObject.SetActive(true);
        this.text.text = "Loading";
    }

    private void Update()
    {
        this.time += Time.deltaTime;
        // The checks are not exclusive, so the last threshold passed wins each frame: at 6 seconds
        // the text ends as three dots.
        if (this.time >= 1f)
        {
            this.text.text = "Loading.";
        }
        if (this.time >= 3f)
        {
            this.text.text = "Loading..";
        }
        if (this.time >= 5f)
        {
            this.text.text = "Loading...";
        }
        if (this.time >= 8f)
        {
            Application.LoadLevel(1);
        }
    }
}
