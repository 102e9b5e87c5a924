/*
 * Makes a graph node draggable and removable in a scene whose controller object carries the tag
 * Main; every call to Main, and to the buttom component on Main's camera1, goes through
 * MainInNodo, which Start looks up. A node is removed either by colliding with an object whose tag
 * contains Papelera, which destroys it, or by BorrarNodo, which keeps it and can record it in
 * Main's deleted-element lists. Both paths remove the node's arcs, then the node, then renumber
 * and re-mark start and end nodes, in that order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Nodo : MonoBehaviour
{

    public GameObject NodoPrefab;

    public bool EstaAdentro;
    public bool EsNodoFinal = false;
    public bool EsNodoInicial = false;
    public Vector3 PosBorrado;
    private bool QuiereMoverlo;
    public GameObject MainInNodo;
    public string tagCod;
    public int NodoNum;
    // Start is called before the first frame update
    void Start()
    {
        // FindGameObjectWithTag gives one active object with the tag, or null; the check below
        // only logs.
        MainInNodo = GameObject.FindGameObjectWithTag("Main");
        if (MainInNodo == null || !MainInNodo.tag.Equals("Main"))
        {
            Debug.Log("El objeto en el script nodo, el objeto MainInNodo no fue inicializado correctamente.");
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter(Collision collision)
    {
        print("Collision");
        if (collision.gameObject.tag.Contains("Papelera"))
        {
            print("Collision");
            // Tag and number are read before Main drops the node, so the renumbering below gets
            // the number the node had.
            string tagNodoEliminado = gameObject.GetComponent<Nodo>().tagCod;
            int numNodoEliminado = gameObject.GetComponent<Nodo>().NodoNum;
            MainInNodo.GetComponent<Main>().EliminarArcoSalenOEntran(gameObject);
            MainInNodo.GetComponent<Main>().EliminarNodo(tagNodoEliminado);
            // As in BorrarNodo, the numbers above the deleted node move down and the start and
            // end nodes are marked again.
            MainInNodo.GetComponent<Main>().camera1.GetComponent<buttom>().NormalizarNumerosArcos(numNodoEliminado);
            MainInNodo.GetComponent<Main>().camera1.GetComponent<buttom>().VerificarNodoInicialYFinales();
            Destroy(gameObject);
        }

    }

    public void BorrarNodo()
    {
        // Saved before the move to the origin below, so PosBorrado keeps where the node stood.
        gameObject.GetComponent<Nodo>().PosBorrado = gameObject.transform.position;
        gameObject.GetComponent<Nodo>().NodoPrefab  = NodoPrefab;
        // Under calculator option 1 the node joins ElementoBorradoActual, the batch moved into
        // ListaElementosBorrados at the end of this method.
        if(MainInNodo.GetComponent<Main>().CaluladoraOpcionSeleccionada == 1)
        {
            MainInNodo.GetComponent<Main>().ElementoBorradoActual.Add(gameObject);
        }
        // Unlike the collision path, the node is not destroyed; it is parked at (0,0,0) and stays
        // referenced from the batch.
        gameObject.transform.position = new Vector3(0, 0, 0);

        int numNodoEliminado = gameObject.GetComponent<Nodo>().NodoNum;
        string tagNodoEliminado = gameObject.GetComponent<Nodo>().tagCod;
        MainInNodo.GetComponent<Main>().EliminarArcoSalenOEntran(gameObject);
        MainInNodo.GetComponent<Main>().EliminarNodo(tagNodoEliminado);

        MainInNodo.GetComponent<Main>().camera1.GetComponent<buttom>().NormalizarNumerosArcos(numNodoEliminado);

       
       
        MainInNodo.GetComponent<Main>().camera1.GetComponent<buttom>().VerificarNodoInicialYFinales();

        if (MainInNodo.GetComponent<Main>().CaluladoraOpcionSeleccionada == 1)
        {

            // The batch is copied because Clear below empties that same list object; Insert at 0
            // puts the newest batch first.
            List<GameObject> copiaElementosEliminados = new List<GameObject>();
            foreach(GameObject cosa in MainInNodo.GetComponent<Main>().ElementoBorradoActual)
            {
                copiaElementosEliminados.Add(cosa);
            }

            MainInNodo.GetComponent<Main>().ListaElementosBorrados.Insert(0, copiaElementosEliminados);
            MainInNodo.GetComponent<Main>().ElementoBorradoActual.Clear();
        }

    }

    private void OnGUI()
    {
        // A double left-click starts dragging. QuiereMoverlo keeps the drag going once the
        // pointer leaves the node, until the button is released.
        if ((EstaAdentro || QuiereMoverlo))
        {
            if(Event.current.button == 0)
            { 
            if (Event.current.clickCount == 2 || QuiereMoverlo)
            {
                QuiereMoverlo = true;
                // For ScreenToWorldPoint the z value is a distance from the camera; the next line
                // pins the world z to -3 so dragged nodes stay on one plane.
                Vector3 miPoss = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -3));
                miPoss.Set(miPoss.x, miPoss.y, -3);
                gameObject.transform.position = miPoss;

                // Arcs are re-placed on every OnGUI call of the drag so their ends follow the
                // node.
                MainInNodo.GetComponent<Main>().ActualizarPosArcosConMovimientoDeNodos();
                // GetButtonUp is true only in the frame of release; that ends the drag and
                // reorders the line list by this node's number.
                if (Input.GetButtonUp("Fire1"))
                {
                    QuiereMoverlo = false;
                    MainInNodo.GetComponent<Main>().camera1.GetComponent<buttom>().OrdenarListaLineasPorNumeroNodo(gameObject.GetComponent<Nodo>().NodoNum);
                }
            }

            }


        }
    }






    void OnMouseEnter()
    {

        EstaAdentro = true;
    }

    void OnMouseExit()
    {
        EstaAdentro = false;
    }




}
