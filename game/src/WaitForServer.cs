/*
 * Shows a status label whose trailing dots cycle once per second while the component is enabled,
 * and hides the label on disable.
 */
using UnityEngine;

public class WaitForServer : MonoBehaviour
{
    public GameObject labelText;
    private float _startTime;
    private int _numPoint;
    public static string showText="激活码验证中.";
    // Use this for initialization
    void Start()
    {
     
    }

    // Update is called once per frame
    void Update()
    {
        if ((Time.time - _startTime) > 1f)
        {
            _numPoint++;
            PointNum(_numPoint);
            _startTime = Time.time;
        }
    }

    void PointNum(int num)
    {
        labelText.GetComponentInChildren<UILabel>().text = showText;
        // num%3 gives 0, 1 or 2 trailing " ." groups, e.g. the fourth tick shows one.
        for (int j=0;j<(num%3);j++ )
        {
            labelText.GetComponentInChildren<UILabel>().text += " .";
        }
    }

    void OnEnable()
    {
        labelText.SetActive(true);
        // Resetting the start time and counter here restarts the cycle on every enable.
        _startTime = Time.time;
        labelText.GetComponentInChildren<UILabel>().text = showText;
        _numPoint = 0;
    }

    void OnDisable()
    {
        labelText.SetActive(false);
    }
}
