using UnityEngine;

// Ugly but is required to get data from the created Level game object, 
// since amazingly Instantiate(Object original); does not keep variables' values :(
public class ObjList : MonoBehaviour {
	/// <summary>
	/// A serialized public array, so its values are saved with the prefab or scene.
	/// </summary>
	public Object[] ObjectList;
}
