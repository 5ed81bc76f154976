/*
 * Rotates this object about its z axis each frame to point from the car toward a target. Start
 * takes the car as origin, target is a public static field, and nothing turns until both are set.
 */
using UnityEngine;

//! /brief 방향표 에니메이션을 담당한다.
public class Navi : MonoBehaviour {
	private static Navi _instance = null;
	public static Navi instance
	{
		get {return _instance;}
	}
	
	public static Transform origin;
    public static Transform target;
	
	void Awake()
	{
		if( _instance == null )
			_instance = this;
	}
	
	void Start()
	{
		GameObject carGO = Car.instance.gameObject;
		if( carGO != null )
			origin = carGO.transform;
	}
	
	public Transform targetTest;
	public float angleT;
	
    void Update()
	{
		if( origin == null || target == null ) return;
		
        // 목표까지의 벡터.
        Vector3 targetVector = target.position - origin.position;
        
        float angle = NGMath.ContAngle180(targetVector, origin.forward);
        transform.eulerAngles = new Vector3(0, 0, angle);
		angleT = angle;
		targetTest = target;
	}
}
