using UnityEngine;

/// <summary>
/// Holds no state and does nothing; Start and Update are empty.
/// </summary>
public class playershop : MonoBehaviour
{
    public playershop()
    {
    }

    // Use this for initialization
    private void Start()
    {
        
    }

    // Update is called once per frame
    private void Update()
    {
        
    }
}
