using UnityEngine;



/// <summary>
/// Nc dont active.
/// : AddComponent한 객체 제외해서 파괴 처리할 때 사용한다. UI수단 사용하는 이펙트에 대해 특별히 파괴 처리가 필요할 때 사용한다. 
/// </summary>
public class NcDontActive : NcEffectBehaviour
{
	/// <summary>
	/// Destroys its own GameObject, children included, as soon as it wakes.
	/// </summary>
	void	Awake()
	{
		Destroy( gameObject );
	}

	void	OnEnable()
	{}
}
