using UnityEngine;

public class selfRotate : MonoBehaviour
{
    float i;

    // Use this for initialization
    void Start ()
    {
    }
    
    // Update is called once per frame
    void Update ()
    {
	    i += Time.deltaTime;
	    transform.localRotation = Quaternion.Euler(0,0,i*360);
    }
}
