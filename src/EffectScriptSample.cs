using UnityEngine;



/// <summary>
/// Effect script sample.
/// : 이펙트에 부수적으로 사용될 커스텀 스크립트에 대한 샘플.
///   해당 스크립트는 NcEffectBehaviour에서 상속받은 각 스크립트는 Awake/Start/Update/FixedUpdate/LateUpdate/OnDrawGizmos 중, 자신이 필요한 이벤트가 Implement하고 .
///   이펙트와 연계돼서 스크립트에서 필요한 작업 수행하면 된다.  
/// </summary>
public class EffectScriptSample : NcEffectBehaviour
{
	// Use this for initialization
	void Awake ()
	{
	
	}
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// Unity still calls these empty event methods, so an effect should drop the ones it does not
	/// need.
	/// </summary>
	void FixedUpdate ()
	{
	
	}
	
	public	void LateUpdate ()
	{
		
	}

	void OnDrawGizmos ()
	{
	
	}
}
