/*
 * Singleton around this object's Animator. playClickAnimal clears Constants.isPlayDaiji and jumps
 * the Animator to the named state, and it needs Start to have cached the Animator first.
 */
using EasyAR;



public class PlayAnimal : SingletonMonoBase<PlayAnimal>
{    
    UnityEngine.Animator m_animator;
    
    private void Start()
    {
        m_animator = GetComponent<UnityEngine.Animator>();
       
    }

    
    //播放点击动物的动画
    public void playClickAnimal(string animalName)
    {        
        Constants.isPlayDaiji = false;       
        m_animator.Play(animalName);      
    }

    
}
