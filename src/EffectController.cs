/*
 * The component's only method, Update, is empty, so it does nothing.
 */
using UnityEngine;

public class EffectController : MonoBehaviour {

	void Update ()
	{

	}
}
