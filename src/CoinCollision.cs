using UnityEngine;

public class CoinCollision : MonoBehaviour
{
	public int		m_nValue = 5;		// 코인의 점수.

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// Collider 충돌용.
	void OnTriggerEnter( Collider other )
	{
		// Only colliders nested at least two levels under a parent and tagged Player collect the
		// coin.
		if( null != other.transform )
		{
			if( null != other.transform.parent )
			{
				if( null != other.transform.parent.parent )
				{
					if( "Player" == other.tag )
					{
						// The coin is destroyed after being counted, so it can be collected only
						// once. The effect removes itself after 5 seconds.
						GameController.instance.AddGameCoin( m_nValue );
						GameObject goEffect = (GameObject)Instantiate( Resources.Load( "Prefabs/CoinEffect01" ) );
						goEffect.transform.position = this.transform.position;
						Destroy( goEffect, 5.0f );

						Destroy( this.gameObject );
					}
				}
			}
		}
	}

	void OnCollisionEnter( Collision other )
	{
	}
}
