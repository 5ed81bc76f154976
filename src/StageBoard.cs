/*
 * Shows or hides the target object, and writes a stage number into its child label named Label
 * stage when that child exists.
 */
using UnityEngine;

public class StageBoard : MonoBehaviour
{
	public GameObject target;
	public void Show()
	{
		target.SetActive( true );
	}

	public void Hide()
	{
		target.SetActive( false );
	}

	public void ChangeStage( int stage )
	{
		Transform tField = target.transform.FindChild( "Label stage" );
		if( null != tField )
		{
			UILabel label = tField.GetComponent<UILabel>();
			label.text = stage.ToString();
		}
	}

	void Start() {}	
	void Update() {}
}
