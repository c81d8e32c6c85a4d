using UnityEngine;

/// <summary>
/// Nc detach object.
/// : NcEffectBehaviour을 사용하면서 부수적으로 이펙트 스피드 조정, SetActive처리 대응할 수 있도록 추가된 스크립트.
/// </summary>
public class NcDetachObject : NcEffectBehaviour
{
	public GameObject	m_LinkGameObject;

	/// <summary>
	/// Attaches to parentObj so speed and activation changes on that effect also reach linkObject,
	/// which need not be its child.
	/// </summary>
	public static NcDetachObject Create( GameObject parentObj, GameObject	linkObject )
	{
		NcDetachObject component = parentObj.AddComponent< NcDetachObject >();
		component.m_LinkGameObject = linkObject;
		return component;
	}

	public override void	OnUpdateEffectSpeed( float fSpeedRate, bool bRuntime )
	{
		// Speed is forwarded only at runtime; otherwise nothing happens.
		if( bRuntime )
			NsEffectManager.AdjustSpeedRuntime( m_LinkGameObject, fSpeedRate );
	}

	public override void	OnSetActiveRecursively( bool bActive )
	{
		if( m_LinkGameObject != null )
			NsEffectManager.SetActiveRecursively( m_LinkGameObject, bActive );
	}
}
