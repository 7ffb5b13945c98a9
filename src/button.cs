/*
 * Grows an element's x and y scale by 0.2 and restores it, based on the scale captured in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class button : MonoBehaviour
{
    public float x;

    public float y;

    public float z;

    public void ChangeScale()
    {
        // Repeated calls don't accumulate: a base of 1 stays at 1.2.
        base.transform.localScale = new Vector3(this.x + 0.2f, this.y + 0.2f, this.z);
    }

    private void Awake()
    {
        this.x = base.transform.localScale.x;
        this.y = base.transform.localScale.y;
        this.z = base.transform.localScale.z;
    }

    public void FirstScale()
    {
        base.transform.localScale = new Vector3(this.x, this.y, this.z);
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
