using UnityEngine;

public class DelayedDeactivation : MonoBehaviour
{
    [SerializeField]
    private float waitTime;
    private float timekeeping;
    void OnEnable()
    {
        timekeeping = 0f;
    }

    // Update is called once per frame
    void Update()
    {

        // The counter restarts at each enable, so every enable waits the full waitTime.
        timekeeping += Time.deltaTime;

        if (timekeeping >= waitTime)
        {
            gameObject.SetActive(false);
            timekeeping = 0f; 
        }
    }
}
