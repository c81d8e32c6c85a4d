/*
 * Sets the local position, rotation and scale of an animal GameObject from hard-coded values
 * chosen first by the category string in GameManager.s_AnimalCategroy and then by the object's own
 * name. In most categories the code first writes a shared default pose and then lets a name case
 * override single components. Dinosaur has no default and sets everything per name. Some cases
 * also call correctModelPos with a signed float. Nothing is returned or stored, and every effect
 * lands on the transform passed in.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using EasyAR;

public partial class NameUtils : MonoBehaviour
{
    /// <summary>
    /// Every value goes into localPosition, localEulerAngles and localScale, so it is relative to
    /// the animal's parent. The same numbers give a different world pose under a parent with
    /// another transform. A null animal throws as soon as a matching category touches its name or
    /// transform. A category that matches no case returns with the transform untouched.
    /// </summary>
    public static void ResetMagicZooTransfrom(GameObject animal)
    {
        // The string switch is exact and case-sensitive, so "land" or "Land " matches nothing and
        // the animal keeps whatever pose it had. The name switches below work the same way. A name
        // with any suffix, such as the "(Clone)" Unity adds on Instantiate, falls through to the
        // category defaults only.
        switch(GameManager.s_AnimalCategroy){
            // CC has no per-name table, so every animal in it gets the same pose. It is the only
            // category here rotated 180 degrees about Y rather than 135 or 100.
            case "CC":
                animal.transform.localScale = new Vector3(500, 500, 500);
                animal.transform.localPosition = new Vector3(0, 0, 0);
                animal.transform.localEulerAngles = new Vector3(0, 180, 0);
                break;
            // Land writes a full default pose before the name switch so that listed names only
            // need to change position. Scale 550 and rotation 135 hold for every Land animal.
            case "Land":
                animal.transform.localPosition = new Vector3 (0, 0, 0);
                animal.transform.localScale = new Vector3 (550, 550, 550);
                animal.transform.localEulerAngles = new Vector3 (0, 135, 0);
                // Only position is overridden here. For example, "niu" first gets (0,0,0), then
                // (50,0,-50), while keeping scale 550 and Y rotation 135. Any name not among these
                // five stays at the origin.
                switch (animal.name) {
                case "lang":
                case "banma":
                case "xiongmao":
                case "niu":
                case "baozi":
                    animal.transform.localPosition = new Vector3 (50, 0, -50);
                break;
                }
                break;
            // Dinosaur writes no default before its name switch. A dinosaur whose name is not
            // listed keeps the position, rotation and scale it already had.
            case "Dinosaur":
                // Each case sets all three components, so the order of cases does not matter. Most
                // cases put the animal at the origin with Y rotation 135 and differ only in
                // uniform scale, which runs from 150 ("yuanding") to 600 ("lengchi").
                switch (animal.name) {
                case "yuanding":
                    animal.transform.localPosition = Vector3.zero;
                    animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                    animal.transform.localScale = new Vector3(150, 150, 150);
                    break;
                case "zhilong":
                    animal.transform.localPosition = Vector3.zero;
                    animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                    animal.transform.localScale = new Vector3(400, 400, 400);
                    break;
                case "jianlong":
                    animal.transform.localPosition = Vector3.zero;
                    animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                    animal.transform.localScale = new Vector3(200, 200, 200);
                    break;
                case "jil":
                    animal.transform.localPosition = Vector3.zero;
                    animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                    animal.transform.localScale = new Vector3(300, 300, 300);
                    break;
                case "yuanjiao":
                    animal.transform.localPosition = Vector3.zero;
                    animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                    animal.transform.localScale = new Vector3(500, 500, 500);
                    break;
                case "yilong":
                    // "yilong" is one of only two dinosaurs moved off the origin, shifted along
                    // the diagonal by (-50, 0, 50).
                    animal.transform.localPosition = new Vector3(-50, 0, 50);
                    animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                    animal.transform.localScale = new Vector3(250, 250, 250);
                    break;
                case "shie":
                    animal.transform.localPosition = Vector3.zero;
                    animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                    animal.transform.localScale = new Vector3(200, 200, 200);
                    break;
                case "liandao":
                    animal.transform.localPosition = Vector3.zero;
                    animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                    animal.transform.localScale = new Vector3(200, 200, 200);
                    break;
                case "bawang":
                    animal.transform.localPosition = Vector3.zero;
                    animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                    animal.transform.localScale = new Vector3(200, 200, 200);
                    break;
                case "yingwuzui":
                    animal.transform.localPosition = Vector3.zero;
                    animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                    animal.transform.localScale = new Vector3(400, 400, 400);
                    break;
                case "fuzhi":
                    animal.transform.localPosition = Vector3.zero;
                    animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                    animal.transform.localScale = new Vector3(200, 200, 200);
                    break;
                case "lengchi":
                    animal.transform.localPosition = Vector3.zero;
                    animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                    animal.transform.localScale = new Vector3(600, 600, 600);
                    break;
                case "jialong":
                    animal.transform.localPosition = Vector3.zero;
                    animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                    animal.transform.localScale = new Vector3(200, 200, 200);
                    break;
                case "jiasidun":
                    animal.transform.localPosition = Vector3.zero;
                    animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                    animal.transform.localScale = new Vector3(300, 300, 300);
                    break;
                case "shangchi":
                    animal.transform.localPosition = Vector3.zero;
                    animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                    animal.transform.localScale = new Vector3(500, 500, 500);
                    break;
                case "jilong":
                    // "jilong" gets the largest offset in this table, (-55, 0, 110), together with
                    // a scale of 180.
                    animal.transform.localPosition = new Vector3(-55, 0, 110);
                    animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                    animal.transform.localScale = new Vector3(180, 180, 180);
                    break;
                case "zhonglong":
                    animal.transform.localPosition = Vector3.zero;
                    animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                    animal.transform.localScale = new Vector3(200, 200, 200);
                    break;
                case "jiaobi":
                    animal.transform.localPosition = Vector3.zero;
                    animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                    animal.transform.localScale = new Vector3(300, 300, 300);
                    break;
                case "aidemengdun":
                    animal.transform.localPosition = Vector3.zero;
                    animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                    animal.transform.localScale = new Vector3(200, 200, 200);
                    break;
                case "qianshou":
                    animal.transform.localPosition = Vector3.zero;
                    animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                    animal.transform.localScale = new Vector3(500, 500, 500);
                    break;
                }
            break;
            // Sky starts every animal at the origin with Y rotation 135 and scale 600. Name cases
            // then change only what they list.
            case "Sky":
                animal.transform.localPosition = Vector3.zero;
                animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                animal.transform.localScale = new Vector3(600, 600, 600);
                // Several cases call correctModelPos and then overwrite scale or position.
                // correctModelPos receives the animal with whatever transform is set at that
                // moment, so keep each case's order of calls as it stands when editing.
                switch (animal.name) {
                case "dandinghe":
                    // "dandinghe" keeps the default position and scale and only turns to Y
                    // rotation 100 instead of 135.
                    animal.transform.localEulerAngles = new Vector3(0, 100, 0);
                    break;
                // For these cases the only change from the default pose is the float passed to
                // correctModelPos, which is 0.15f here and 0.19f for "wuya" and "maotouying".
                case "juzuiniao":
                    correctModelPos(animal, 0.15f);
                    break;
                case "wuya":
                    correctModelPos(animal, 0.19f);
                    break;
                case "zhuomuniao":
                    correctModelPos(animal, 0.1f);
                    break;
                case "jingangyingwu":
                    correctModelPos(animal, 0.11f);
                    break;
                case "maotouying":
                    correctModelPos(animal, 0.19f);
                    break;
                case "yanzi":
                    correctModelPos(animal, 0.09f);
                    animal.transform.localScale = new Vector3(800, 800, 800);
                    break;
                // "xique" is the only Sky case with a negative correction. Its localPosition is
                // then set outright to (0,260,0), so the final position is that fixed value
                // whatever correctModelPos left.
                case "xique":
                    correctModelPos(animal, -0.19f);
                    animal.transform.localPosition = new Vector3(0, 260, 0);
                    break;
                case "dujuan":
                    correctModelPos(animal, 0.19f);
                    animal.transform.localScale = new Vector3(500, 500, 500);
                    break;
                case "junjianniao":
                    correctModelPos(animal, 0.08f);
                    animal.transform.localScale = new Vector3(700, 700, 700);
                    break;
                case "fengniao":
                    correctModelPos(animal, 0.06f);
                    animal.transform.localScale = new Vector3(1500, 1500, 1500);
                    break;
                case "huangli":
                    correctModelPos(animal, 0.12f);
                    animal.transform.localScale = new Vector3(500, 500, 500);
                    break;
                // From here on, the Sky cases skip correctModelPos. "tiane" is lifted 50 units on
                // Y, "tujiu" is moved to (-50,0,60), and "bailu" only grows to scale 700.
                case "tiane":
                    animal.transform.localPosition = new Vector3(0, 50, 0);
                    break;
                case "tujiu":
                    animal.transform.localPosition = new Vector3(-50, 0, 60);
                    break;
                case "bailu":
                    animal.transform.localScale = new Vector3(700, 700, 700);
                    break;
                }
            break;
            // Ocean's default position is (-50,40,50) rather than the origin, with scale 400 and Y
            // rotation 135. A listed name that changes only scale, such as "haima", keeps that
            // offset.
            case "Ocean":
                animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                animal.transform.localPosition = new Vector3(-50, 40, 50);
                animal.transform.localScale = new Vector3(400, 400, 400);
                // Trace of "haigui": the defaults give rotation (0,135,0), position (-50,40,50)
                // and scale 400. The case then replaces position with (-50,-100,50) and scale with
                // 600, so it ends 140 units lower and 1.5 times larger than the default.
                switch (animal.name) {
                case "haishi":
                    animal.transform.localPosition = new Vector3(0, 40, 0);
                    break;
                case "haibao":
                    animal.transform.localPosition = new Vector3(50, 40, 0);
                    break;
                case "hetun":
                    animal.transform.localPosition = new Vector3(0, 80, 0);
                    break;
                case "dabaisha":
                    animal.transform.localPosition = new Vector3(0, 40, 0);
                    break;
                case "xiaochouyu":
                    animal.transform.localPosition = new Vector3(0, 80, 0);
                    animal.transform.localScale = new Vector3(600, 600, 600);
                    break;
                case "fufen":
                    // "fufen" doubles the default diagonal offset to (-100, 40, 100). "jianyu" is
                    // the only Ocean case that returns to the exact origin.
                    animal.transform.localPosition = new Vector3(-100, 40, 100);
                    break;
                case "shuangjisha":
                    animal.transform.localPosition = new Vector3(-50, 0, 50);
                    break;
                case "jianyu":
                    animal.transform.localPosition = new Vector3(0, 0, 0);
                    break;
                case "haima":
                    animal.transform.localScale = new Vector3(600, 600, 600);
                    break;
                case "baofangfu":
                    animal.transform.localPosition = new Vector3(0, 100, 0);
                    break;
                case "yewenyinjiao":
                    animal.transform.localScale = new Vector3(500, 500, 500);
                    break;
                case "haixiang":
                    animal.transform.localPosition = new Vector3(0, 80, 0);
                    break;
                case "lanjing":
                    animal.transform.localScale = new Vector3(480, 480, 480);
                    break;
                case "haigui":
                    // The Y of -100 is the only negative height in the Ocean table. Every other
                    // Ocean position keeps Y at 0, 40, 80 or 100.
                    animal.transform.localPosition = new Vector3(-50, -100, 50);
                    animal.transform.localScale = new Vector3(600, 600, 600);
                    break;
                case "zhangyu":
                    animal.transform.localPosition = new Vector3(0, 40, 0);
                    break;
                case "ankang":
                    animal.transform.localScale = new Vector3(360, 360, 360);
                    break;
                case "shiziyu":
                    animal.transform.localPosition = new Vector3(0, 0, 30);
                    animal.transform.localScale = new Vector3(500, 500, 500);
                    break;
                }
            break;
            // Insect resets position and rotation but writes no default scale. An insect whose
            // name is not listed keeps its previous scale while being moved to the origin.
            case "Insect":
                animal.transform.localPosition = Vector3.zero;
                animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                // Every listed insect sets its own scale, from 300 ("dujiaoxian") to 1200
                // ("piaochong"). Some also set position or call correctModelPos.
                switch (animal.name) {
                case "qingting":
                    animal.transform.localScale = new Vector3(500, 500, 500);
                    break;
                case "hudie":
                    animal.transform.localScale = new Vector3(400, 400, 400);
                    break;
                // "xishuai" is moved off the origin to (-54,0,68). No correctModelPos call is made
                // in this case.
                case "xishuai":
                    animal.transform.localPosition = new Vector3(-54, 0, 68);
                    animal.transform.localScale = new Vector3(600, 600, 600);
                    break;
                // Here correctModelPos runs first, with the default position and the previous
                // scale still in place. Position is then set outright to (0,0,60), and scale to
                // 600 afterwards.
                case "lougu":
                    correctModelPos(animal, 0.07f);
                    animal.transform.localPosition = new Vector3(0, 0, 60);
                    animal.transform.localScale = new Vector3(600, 600, 600);
                    break;
                // "yiyu" sets its 800 scale before calling correctModelPos, the reverse of most
                // other cases. The correction therefore runs with the new scale already applied.
                case "yiyu":
                    animal.transform.localScale = new Vector3(800, 800, 800);
                    correctModelPos(animal, 0.09f);
                    break;
                case "mayi":
                    animal.transform.localScale = new Vector3(700, 700, 700);
                    break;
                case "yinghuochong":
                    animal.transform.localPosition = new Vector3(0, 0, 50);
                    animal.transform.localScale = new Vector3(800, 800, 800);
                    break;
                case "shikelang":
                    animal.transform.localScale = new Vector3(400, 400, 400);
                    break;
                // "mifeng", "qusou" and "piaochong" share the same -0.03f correction. They differ
                // in scale: 900 for the first two and 1200 for "piaochong".
                case "mifeng":
                    correctModelPos(animal, -0.03f);
                    animal.transform.localScale = new Vector3(900, 900, 900);
                    break;
                case "qusou":
                    correctModelPos(animal, -0.03f);
                    animal.transform.localScale = new Vector3(900, 900, 900);
                    break;
                case "qiaojia":
                    animal.transform.localScale = new Vector3(400, 400, 400);
                    break;
                case "zhameng":
                    animal.transform.localScale = new Vector3(700, 700, 700);
                    break;
                case "chunxiang":
                    correctModelPos(animal, 0.1f);
                    animal.transform.localScale = new Vector3(600, 600, 600);
                    break;
                case "piaochong":
                    correctModelPos(animal, -0.03f);
                    animal.transform.localScale = new Vector3(1200, 1200, 1200);
                    break;
                case "jinguizi":
                    animal.transform.localScale = new Vector3(630, 630, 630);
                    break;
                case "dujiaoxian":
                    animal.transform.localScale = new Vector3(300, 300, 300);
                    break;
                case "koutouchong":
                    animal.transform.localScale = new Vector3(800, 800, 800);
                    break;
                case "chan":
                    animal.transform.localScale = new Vector3(400, 400, 400);
                    break;
                case "yezichong":
                    correctModelPos(animal, 0.1f);
                    animal.transform.localScale = new Vector3(500, 500, 500);
                    break;
                // "tianniu" calls correctModelPos with 0.09f and then overwrites position with
                // (0,0,20) before setting scale 400. This is the same order used by "lougu".
                case "tianniu":
                    correctModelPos(animal, 0.09f);
                    animal.transform.localPosition = new Vector3(0, 0, 20);
                    animal.transform.localScale = new Vector3(400, 400, 400);
                    break;
                }
            break;
        }
    }
}
