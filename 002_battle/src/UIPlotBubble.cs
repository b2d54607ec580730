/*
 * Shows a text bubble that destroys its own GameObject once its time runs out. Time is in
 * milliseconds and drops by deltaTime*1000 each frame, so SetBubbleData(1500, ...) removes the
 * bubble about 1.5 seconds later.
 */
using UnityEngine;

public class UIPlotBubble : MonoBehaviour
{
    private float time;

    public void SetBubbleData(float time, string text)
    {
        transform.Find("Text").GetComponent<UILabel>().text = text;
        this.time = time;
    }

    void Update()
    {
        time -= Time.deltaTime * 1000;
        if (time < 0)
        {
            Destroy(gameObject);
        }
    }
}
