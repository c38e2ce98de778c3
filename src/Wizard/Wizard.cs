/*
 * Emits particles by hand from one shared ParticleSystem, one per child object.
 * SharedParticleEmitter turns off the system's own emission, waits out the start delay, and then
 * on each burst emits a particle at every child's local position. Each particle takes its values
 * from that child's UniqueParticleParam when the child has one, and from the system's start
 * settings otherwise.
 */
using UnityEngine;

namespace Wizard
{
	/// <summary>
	/// このスクリプトをアタッチした親オブジェクトのParticleSystemにEmmitする
	/// 子オブジェクトからParticle情報（場所、回転、大きさ、速度）を受け取る必要がある
	/// UniqueParticleParamコンポーネントを子オブジェクトにアタッチして値を取得する
	/// UniqueParticleParamを持たないオブジェクトは親オブジェクトから情報を受け取る
	/// 
	/// シェーダ
	/// Cull　RedOnlyでUI描画が偽装する為
	/// OrthographicCamera利用の場合は描画されない
	/// Projectorを利用するしか方法はないようだ
	/// 参考URL
	/// http://answers.unity3d.com/questions/655379/orthographic-render-mode-ortho-camera-and-shader-d.html
	/// 
	/// </summary>
	[RequireComponent(typeof(ParticleSystem))]
	public class SharedParticleEmitter : MonoBehaviour
	{
		private ParticleSystem m_ParticleSystem;
		/// <summary>
		/// Seconds left until the next burst; it starts at the system's start delay.
		/// </summary>
		private float m_Timer = 0;
		/// <summary>
		/// Seconds between bursts, the inverse of the emission rate.
		/// </summary>
		private float m_EmissionFrequency = 1;
		
		private void Start ()
		{
			m_ParticleSystem = gameObject.GetComponent<ParticleSystem>();
			
			if( null == m_ParticleSystem )
			{
				Cute.Toolbox.DebugManager.Log( string.Format( "GameObject: {0} has no ParticleSystem component!", gameObject.name ) );
				// Removes only this component, leaving the object in place.
				Destroy( this );
				return;
			}
			
			// Turns off automatic emission so that only the Emit calls below create particles.
			m_ParticleSystem.enableEmission = false;
			m_Timer = m_ParticleSystem.startDelay;
			
			Debug.Assert(m_ParticleSystem.emissionRate > float.Epsilon);
			// For example, an emission rate of 4 per second gives a burst every 0.25 seconds.
			m_EmissionFrequency = 1.0f / m_ParticleSystem.emissionRate;
		}
		
		private void Update()
		{
			// The timer counts down by frame time, so a 0.25 s interval at 60 fps lets about 15
			// frames pass between bursts.
			if( ( m_Timer -= Time.deltaTime ) > 0.0f )	return;
			
			// Only direct children are visited, and each emits one particle per burst.
			for( int i = 0; i < gameObject.transform.childCount; ++i)
			{
				GameObject child = gameObject.transform.GetChild(i).gameObject;
				UniqueParticleParam param = child.GetComponent<UniqueParticleParam>();
				ParticleSystem.Particle particle = new ParticleSystem.Particle();
				
				if(null != param )
				{
					particle.angularVelocity		= param.angularVelocity;
					particle.axisOfRotation		= param.axisOfRotation;
					particle.color					= param.color;
					particle.lifetime				= param.lifeTime;
					particle.position				= child.transform.localPosition;
					particle.randomSeed			= param.randomSeed;
					particle.rotation				= param.rotation;
					particle.size					= param.size;
					particle.startLifetime		= param.startLifeTime;
					particle.velocity				= param.velocity;
				}
				else
				{
					// Without overrides the particle keeps zero velocity and takes the system's
					// start rotation, color, size and lifetime.
					particle.position				= child.transform.localPosition;
					particle.rotation				= m_ParticleSystem.startRotation;
					particle.color					= m_ParticleSystem.startColor;
					particle.startLifetime			= m_ParticleSystem.startLifetime;
					particle.size					= m_ParticleSystem.startSize;
					particle.lifetime				= m_ParticleSystem.startLifetime;
				}
				m_ParticleSystem.Emit(particle);
			}
			// Only a looping system rearms the timer; a non-looping one stops after its one burst.
			if( m_ParticleSystem.loop )
			{
				// Each burst restarts the full interval, counted from the frame that fired.
				m_Timer = m_EmissionFrequency;
			}
			else
			{
				enabled = false;
			}
		}
	}

	/// <summary>
	/// Per-child particle settings read by SharedParticleEmitter. Both lifetimes and the size
	/// default to 1, and the other fields start at zero, which for color means transparent black.
	/// </summary>
	public class UniqueParticleParam : MonoBehaviour
	{
		public float lifeTime = 1.0f;
		public float size = 1.0f;
		public float startLifeTime = 1.0f;
		
		public float angularVelocity;
		public Vector3 axisOfRotation;
		public Color32 color;
		public uint randomSeed;
		public float rotation;
		public Vector3 velocity;
	}	
}
