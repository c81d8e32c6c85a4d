/*
 * Runs a game in which the bird, rabbit and fish must each be dropped on the Background child for
 * their habitat. A correct drop snaps the animal onto that target, shrinks it to 120 by 120 and
 * turns its dragging off. After the third correct drop, tracking stops and a Bingo panel appears
 * for three seconds, then the callback runs and the model animation plays. InitData must run first
 * because it records the starting slots. Show resets the counter, shuffles the animals and
 * restores each placed animal's size and dragging.
 */
using EasyAR;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DragDropAnimals : MonoBehaviour {
    public UILabel Tip;
    public DragDropItem Bird;
    public DragDropItem Rabbit;
    public DragDropItem Fish;

    public Transform Background;
    public Transform Grid;

    private Action _callback;
    private int _index = 0;
    /// <summary>
    /// Starts as the three animals' original positions and is replaced by the shuffled order after
    /// each shuffle.
    /// </summary>
    private List<Vector3> _buttonPosList = new List<Vector3>();
    private ImageTrackerBaseBehaviour _tracker;

    /// <summary>
    /// Placed animals, kept so that Show can restore their native size and make them draggable
    /// again.
    /// </summary>
    private List<Transform> _hadDrapList = new List<Transform>();
    private Vector2 _resetSize = new Vector2(120, 120);

    public void InitData(Action callback) {
        _callback = callback;

        Tip.text = LanguageManager.Instance.book4_3;

        _buttonPosList.Add(Bird.transform.localPosition);
        _buttonPosList.Add(Rabbit.transform.localPosition);
        _buttonPosList.Add(Fish.transform.localPosition);

        // The second action is passed as the reCallback, which DragDropItem runs in place of its
        // default hide-and-return on a correct drop. The first action runs after it.
        Bird.InitData("sky_bg", (str) => {
            _index++;
            // The counter must equal exactly 3, so the sequence starts on the third correct drop
            // and not on later ones.
            if (_index == 3 && _callback != null) {
                StartCoroutine(waitToCallback());
            }
        }, () => {
            dragChange(Bird.transform, "sky_bg");
        });

        Rabbit.InitData("floor_bg", (str) => {
            _index++;
            if (_index == 3 && _callback != null) {
                StartCoroutine(waitToCallback());
            }
        }, () => {
            dragChange(Rabbit.transform, "floor_bg");
        });

        Fish.InitData("sea_bg", (str) => {
            _index++;
            if (_index == 3 && _callback != null) {
                StartCoroutine(waitToCallback());
            }
        }, () => {
            dragChange(Fish.transform, "sea_bg");
        });
    }

    /// <summary>
    /// Same victory sequence as the counter reaching three: stops tracking, plays the victory
    /// sound, loads and parents the Bingo panel, then three seconds later hides it, calls the
    /// callback and plays the model animation if a GameAnimationController exists.
    /// </summary>
    IEnumerator waitToCallback() {
        _tracker = FindObjectOfType<ImageTrackerBaseBehaviour>();
        _tracker.StopTrack();

        GuoBaoMusicManager.Instance.PlayMusic(MusicName.Vectory);
        //胜利UI
        StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath + "ThreeCountry/Bingo.assetbundle",
                                                  (loadFile) => {
                                                      AssetBundle bd = loadFile.assetBundle;
                                                      GameObject _bingoPanel = Instantiate(bd.Load("Bingo", typeof(GameObject))) as GameObject;
                                                      bd.Unload(false);
                                                      Util.SetTransform(_bingoPanel, GameObject.Find("UI Root"));

                                                      StartCoroutine(waitSecond(3f, () => {
                                                          _bingoPanel.SetActive(false);
                                                          if (_callback != null) {
                                                              _callback();

                                                              GameAnimationController animationController = FindObjectOfType<GameAnimationController>();
                                                              if (animationController != null) {
                                                                  animationController.playAnimation();
                                                              }
                                                          }
                                                      }));
                                                  }));

        yield return 0;
    }

    void dragChange(Transform tr, string bgName) {
        // Copies the world position of the Background child named after the habitat, so the animal
        // lands exactly on its target.
        tr.position = Background.FindChild(bgName).position;
        // The collider and the sprite are set to the same 120 by 120 size, so the hit area matches
        // what is drawn.
        tr.GetComponent<BoxCollider>().size = _resetSize;
        UISprite sp = tr.FindChild("Background").GetComponent<UISprite>();
        sp.width = (int)_resetSize.x;
        sp.height = (int)_resetSize.y;
        // Turns the drag script off, so a placed animal cannot be picked up again until Show turns
        // it back on.
        tr.GetComponent<DragDropItem>().enabled = false;
        _hadDrapList.Add(tr);
    }

    public void Show() {
        _index = 0;
        randomPos();

        for (int i = 0; i < _hadDrapList.Count; i++) {
            Transform tr = _hadDrapList[i];
            UISprite sp = tr.FindChild("Background").GetComponent<UISprite>();
            // MakePixelPerfect returns the sprite to its native size, and the collider is resized
            // to match.
            sp.MakePixelPerfect();
            tr.GetComponent<BoxCollider>().size = sp.localSize;
            tr.GetComponent<DragDropItem>().enabled = true;
        }
    }

    /// <summary>
    /// Draws the saved positions without replacement, so each Grid child gets a different slot, and
    /// keeps the drawn order for the next call. Grid must not have more children than there are
    /// saved positions.
    /// </summary>
    void randomPos() {
        List<Vector3> newPosList = new List<Vector3>();
        for (int i = 0; i < Grid.childCount; i++) {
            int randomIndex = UnityEngine.Random.Range(0, _buttonPosList.Count);
            Vector3 pos = _buttonPosList[randomIndex];
            newPosList.Add(pos);
            Grid.GetChild(i).transform.localPosition = pos;
            _buttonPosList.RemoveAt(randomIndex);
        }
        _buttonPosList = newPosList;
    }

    /// <summary>
    /// Runs the action once the given number of seconds has passed.
    /// </summary>
    IEnumerator waitSecond(float time, Action callback) {
        yield return new WaitForSeconds(time);
        callback();
    }
}
