/*
 * Shows one child of this object at a time, in hierarchy order, and moves to the next child on
 * each OnChangeState call. While _isAbout is set, it asks the game logic to play the introduction
 * sound named after the child being shown. Children named Plane are left out of the cycle, and
 * their active state is never changed.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuoBaoARAboutState : MonoBehaviour
{

    List<GameObject> aboutChilds = new List<GameObject>();
    public bool _isAbout = true;

    private AudioSource _audioSource;
    private AudioClip _clip;

    private int currentIndex = 0;
    private GuoBaoARGameLogic _gamelogic;

    void Awake()
    {
        for (int i = 0; i < this.transform.childCount; i++)
        {
            if (transform.GetChild(i).name.Equals("Plane"))
                continue;
            aboutChilds.Add(transform.GetChild(i).gameObject);
        }
        _gamelogic = FindObjectOfType<GuoBaoARGameLogic>();
    }

    // Use this for initialization
    void Start()
    {
        SetModelActiveAt(0);
    }


    // Update is called once per frame
    void Update()
    {

    }

    public void OnChangeState()
    {
        currentIndex++;
        Debug.Log("changeModel.....");
        SetModelActiveAt(currentIndex);
        // After the last child is shown the index becomes -1, so the next call wraps to 0; with
        // three children, successive calls show 1, 2, then 0.
        if (currentIndex >= aboutChilds.Count - 1)
        {
            currentIndex = -1;
        }
    }

    void SetModelActiveAt(int index)
    {
        string currentName = string.Empty;
        for (int i = 0; i < aboutChilds.Count; i++)
        {
            aboutChilds[i].SetActive(i == index);
            currentName = aboutChilds[index].name;
            Debug.Log(index + currentName);
        }

        if (_isAbout)
        {
            _gamelogic.LoadIntroduceSound(currentName);
        }
    }
}
