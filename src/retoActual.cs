/*
 * Copies a challenge's child objects under retoActualObj and clears them again, tracking in
 * estoyVacio whether the copy holds anything. InicializarRetoActual first empties the container
 * through vaciarRetoActual, then clones each child of the given transform. insertarHijo adds
 * single clones without touching the flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class retoActual : MonoBehaviour
{
    public GameObject retoActualObj;
    public bool estoyVacio = true;

    public void insertarHijo(GameObject hijo)
    {  
       GameObject temp = Instantiate(hijo);
        temp.transform.parent = retoActualObj.transform;

    }

    public void InicializarRetoActual(Transform reto)
    {
        vaciarRetoActual();
        foreach (Transform child in reto)
        {
            GameObject temp;
            temp = Instantiate(child.gameObject);
            temp.transform.position = child.position;
            // Assigning parent keeps the world position, so each clone stays where its source
            // child was.
            temp.transform.parent = retoActualObj.transform;
        }
        
        estoyVacio = false;
    }

    public bool estaVacio()
    {
        return estoyVacio;
    }

    public void setEstaVacio(bool vacio)
    {
        estoyVacio = vacio;
    }


    public void vaciarRetoActual()
    {
        // Children are gathered first because destroying them while walking the transform would
        // change the collection being iterated.
        List<GameObject> transformList = new List<GameObject>();

        foreach (Transform child in retoActualObj.transform)
        {
            transformList.Add(child.gameObject);
        }

        foreach (GameObject child in transformList)
        {
            DestroyImmediate(child.gameObject);
        }

        transformList.ForEach(child => DestroyImmediate(child));
        estoyVacio = true;
    }

    // Start is called before the first frame update
    void Start()
    {
       
    }


    // Update is called once per frame
    void Update()
    {
           
    }
}
