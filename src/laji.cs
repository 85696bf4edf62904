using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Empty behaviour; attaching it changes nothing.
/// </summary>
public class laji : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
