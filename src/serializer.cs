using UnityEngine;

/// <summary>
/// Component with only empty Unity callbacks; it does nothing at runtime.
/// </summary>
public class serializer : MonoBehaviour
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
