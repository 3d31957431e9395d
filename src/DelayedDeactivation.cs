using UnityEngine;

public 
class DelayedDeactivation : MonoBehaviour
{
    [SerializeField]
    private float waitTime;
    private float timekeeping;
    void Start()
    {
        timekeeping = 0f;
    }

    // Update is called once per frame
    void Update()
    {

        // The counter resets when the object hides, so every new enable waits the full waitTime
        // again.
        timekeeping += Time.deltaTime;

        if (timekeeping >= waitTime)
        {
            gameObject.SetActive(false);
            timekeeping = 0f; 
        }
    }
}
