using UnityEngine;

/// <summary>
/// Any object whose tag contains "Papelera" acts as the trash: the deletion itself is handled in
/// Nodo.OnCollisionEnter.
/// </summary>
public class Papelera : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnMouseEnter()
    {

    }
}
