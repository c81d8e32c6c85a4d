/*
 * Runs a two-column matching game. For each pair in btList, the left button shows the first name
 * and must be dropped on the second, and a mirrored right button shows the second and must be
 * dropped on the first. Every correct drop in either column raises one shared counter: until it
 * reaches the pair count the callback gets the target name, and on reaching it tracking stops, a
 * victory panel shows for three seconds and the callback gets null. InitData must run before Show,
 * which reactivates the buttons, resets the counter and shuffles one or both columns among their
 * recorded slots.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using EasyAR;

public class DragDrop : MonoBehaviour {
    public GameObject Item;

    public UILabel Tip;

    private Transform _grid1;
    private Transform _grid2;
    /// <summary>
    /// Counts correct drops from both columns together; Show sets it back to zero.
    /// </summary>
    int _index = 0;
    ImageTrackerBaseBehaviour _tracker;

    private Action<string> _callback;
    private List<Vector3> _buttonPosList1 = new List<Vector3>();
    private List<Vector3> _buttonPosList2 = new List<Vector3>();

    public void InitData(string tip, int atlasIndex, List<string[]> btList, Action<string> callback) {
        _callback = callback;
        Tip.text = tip;

        _grid1 = transform.FindChild("ButtonGrid1");
        _grid2 = transform.FindChild("ButtonGrid2");

        for (int i = 0; i < btList.Count; i++) {
            GameObject go1 = Instantiate(Item) as GameObject;
            go1.transform.parent = _grid1;
            go1.transform.localPosition = Vector3.zero;
            go1.transform.localScale = Vector3.one;

            string[] strs = btList[i];
            DragDropItem item1 = go1.GetComponent<DragDropItem>();
            // The left button displays strs[0] and accepts only a surface named strs[1]. Since
            // each DragDropItem renames itself after its image, the mirrored right button is that
            // surface.
            item1.InitData(atlasIndex, strs[0], strs[1], (str) => {
                _index++;
                if (_callback != null) {
                    // Example with three pairs: the first two correct drops pass their names to
                    // the callback, and the third starts the victory sequence instead.
                    if (_index < btList.Count) {
                        _callback(str);
                    } else {
                        StartCoroutine(waitToCallback());
                    }
                }
            });
            go1.SetActive(true);

            GameObject go = Instantiate(Item) as GameObject;
            go.transform.parent = _grid2;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            DragDropItem item = go.GetComponent<DragDropItem>();
            item.InitData(atlasIndex, strs[1], strs[0], (str) => {
                _index++;
                if (_callback != null) {
                    if (_index < btList.Count) {
                        _callback(str);
                    } else {
                        StartCoroutine(waitToCallback());
                    }
                }
            });
            go.SetActive(true);
        }

        // The grids are laid out before their slot positions are recorded below, so the saved
        // slots are the sorted ones.
        _grid1.GetComponent<GuoBaoMyGrid>().SoftGrid();
        _grid2.GetComponent<GuoBaoMyGrid>().SoftGrid();

        // Saves one slot per pair from each grid for later shuffles; each grid needs at least
        // btList.Count children at this point.
        for (int i = 0; i < btList.Count; i++) {
            _buttonPosList1.Add(_grid1.GetChild(i).localPosition);
            _buttonPosList2.Add(_grid2.GetChild(i).localPosition);
        }
    }

    public void Show(int index) {
        _index = 0;
        for (int i = 0; i < _grid1.childCount; i++) {
            _grid1.GetChild(i).gameObject.SetActive(true);
            _grid2.GetChild(i).gameObject.SetActive(true);
        }
        // 0 shuffles the left column, 1 the right, 2 both; any other value leaves positions
        // unchanged.
        switch (index) {
            case 0:
                randomButtonPosition(true);
                break;
            case 1:
                randomButtonPosition(false);
                break;
            case 2:
                randomButtonPosition(true);
                randomButtonPosition(false);
                break;
        }
    }

    /// <summary>
    /// Shuffles by drawing saved slots without replacement, so each child gets a different slot.
    /// The drawn order becomes the new list, which keeps entry i equal to child i's position for
    /// the next shuffle. The saved list must hold at least as many entries as the grid has
    /// children.
    /// </summary>
    void randomButtonPosition(bool left) {
        List<Vector3> buttonPosList = left ? _buttonPosList1 : _buttonPosList2;
        Transform grid = left ? _grid1 : _grid2;
        List<Vector3> newPosList = new List<Vector3>();
        for (int i = 0; i < grid.childCount; i++) {
            int randomIndex = UnityEngine.Random.Range(0, buttonPosList.Count);
            Vector3 pos = buttonPosList[randomIndex];
            newPosList.Add(pos);
            grid.GetChild(i).transform.localPosition = pos;
            buttonPosList.RemoveAt(randomIndex);
        }
        if (left) {
            _buttonPosList1 = newPosList;
        }
        else {
            _buttonPosList2 = newPosList;
        }
    }

    /// <summary>
    /// Stops image tracking, plays the victory sound, then loads the Bingo panel under the UI Root.
    /// Three seconds later it hides the panel, sends null to the callback and plays the model
    /// animation if a GameAnimationController exists. The coroutine itself ends after one frame;
    /// the rest runs in the nested coroutines.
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
                                                      // Parents the panel to the UI Root object found by
                                                      // name.
                                                      Util.SetTransform(_bingoPanel, GameObject.Find("UI Root"));
                                                      _bingoPanel.SetActive(true);

                                                          StartCoroutine(waitSecond(3f, () => {
                                                              _bingoPanel.SetActive(false);
                                                              if (_callback != null) {
                                                                  _callback(null);

                                                                  GameAnimationController animationController = FindObjectOfType<GameAnimationController>();
                                                                  if (animationController != null) {
                                                                      animationController.playAnimation();
                                                                  }
                                                              }
                                                          }));
                                                  }));

        yield return 0;
    }

    /// <summary>
    /// Runs the action once the given number of seconds has passed.
    /// </summary>
    IEnumerator waitSecond(float time, Action callback) {
        yield return new WaitForSeconds(time);
        callback();
    }
}
