/*
 * On Start the object is hidden; when justclose is false, this component is also destroyed, and
 * the object stays inactive.
 */
using UnityEngine;

public class StartClose : MonoBehaviour {
	public bool justclose;

	void Start () {
		if(!justclose)
		{
			DestroyThis();
		}
		else
		{
			CloseObject();
		}
	}
	
	public void DestroyThis () {
		NGUITools.SetActive(gameObject, false);
		NGUITools.Destroy(this);
	}
	
	public void CloseObject () {
		NGUITools.SetActive(gameObject, false);
	}
}
