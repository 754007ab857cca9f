/*
 * Clones every prefab in objectsToCreate at its own prefab position when the object starts, and
 * cuts the "(Clone)" suffix from each new name so the objects keep their plain prefab names.
 */
using UnityEngine;

public class scr_objToCreate : MonoBehaviour 
{
    public GameObject[] objectsToCreate = new GameObject[1];
    
	public void Start () 
    {
        
        for (int i = 0; i < objectsToCreate.Length; i++)
        {
            GameObject  newObj = Instantiate(objectsToCreate[i], objectsToCreate[i].transform.position, Quaternion.identity);
            // For example, "Wall(Clone)" gives 4, leaving "Wall".
            int destroyParenthesis = newObj.name.IndexOf("(");
            //---le digo que me el string hay en indexof hasta los parentesis
            newObj.name = newObj.name.Substring(0, destroyParenthesis);
            //---con esta función le digo que del obj original inicie desde 0 hasta la posicion de donde aparece el parentesis, asi el nombre queda sin el parentesis---  
        }
		
	}
	
}
