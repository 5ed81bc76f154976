using UnityEngine;

public class CoinCollision : MonoBehaviour
{
	public int		m_nValue = 5;		// 코인의 점수.
	bool			m_bCollected = false;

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
					if( "Player" == other.tag && !m_bCollected )
					{
						// m_bCollected stops a second collider in the same frame, before the
						// destroy takes effect. The effect removes itself after 5 seconds.
						m_bCollected = true;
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
