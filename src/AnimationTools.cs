/*
 * Static helpers that start iTween tweens on scene and UI objects. Each method packs its arguments
 * into a Hashtable of iTween options and passes it to ScaleTo, MoveTo, RotateTo or PunchScale on
 * the given object. Some methods first snap the object to a fixed start value, so the tween plays
 * from the same pose on every call. Overloads that take a method name and a target add oncomplete
 * entries, and iTween uses these to call that method on the target when the tween ends; the other
 * overloads start the tween and set no callback. The methods read no shared state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimationTools : MonoBehaviour {
    static Dictionary<string, int> DicMaxNumberJingHao;
    /// <summary>
    /// Snaps localScale to oldScale, then tweens it in local space to (1,1,1) over duringTime after
    /// delay. With looptype none it plays once, and when it ends iTween calls functionName on
    /// target with fparams as the argument. For example, an oldScale of (0,0,0) makes the object
    /// grow from nothing to full size.
    /// </summary>
    public static void EarthScaleInScene(GameObject obj, string functionName, GameObject target, GameObject fparams, Vector3 oldScale, float duringTime, float delay)
    {
        obj.transform.localScale = oldScale;
        Hashtable haseTable = new Hashtable();
        haseTable.Add("time", duringTime);
        haseTable.Add("delay", delay);
        haseTable.Add("islocal", true);
        haseTable.Add("scale", Vector3.one);
        haseTable.Add("looptype", iTween.LoopType.none);
        haseTable.Add("oncomplete", functionName);
        haseTable.Add("oncompletetarget", target);
        haseTable.Add("oncompleteparams", fparams);

        iTween.ScaleTo(obj, haseTable);
    }

    /// <summary>
    /// Flattens the object to a y scale of 0.001 while x and z stay at 1. easeOutElastic then
    /// springs y back to 1 with overshoot, so the object seems to bounce up from flat. No
    /// completion callback is set.
    /// </summary>
    public static void EarthBouneOut(GameObject obj, float duringTime, float delay)
    {
        obj.transform.localScale = new Vector3(1, 0.001f, 1);
        Hashtable haseTable = new Hashtable();
        haseTable.Add("time", duringTime);
        haseTable.Add("easetype", iTween.EaseType.easeOutElastic);
        haseTable.Add("delay", delay);
        haseTable.Add("islocal", true);
        haseTable.Add("scale", Vector3.one);
        iTween.ScaleTo(obj, haseTable);
    }

    /// <summary>
    /// Tweens the scale to 1 on each axis from whatever scale the object holds now, with an elastic
    /// overshoot, then calls functionName on functionTaget. This method sets no start scale, so
    /// callers that want a pop-in must shrink the object first.
    /// </summary>
    public static void ResultWindowBouneOut(GameObject obj, string functionName, GameObject functionTaget, float duringTime, float delayTime)
    {
        Hashtable hash = new Hashtable();
        hash.Add("easetype", iTween.EaseType.easeOutElastic);
        hash.Add("time", duringTime);
        hash.Add("x", 1);
        hash.Add("y", 1);
        hash.Add("z", 1);
        hash.Add("oncomplete", functionName);
        hash.Add("oncompletetarget", functionTaget);
        iTween.ScaleTo(obj.gameObject, hash);
    }

    /// <summary>
    /// Same elastic scale to (1,1,1) as the overload above, without a completion callback.
    /// </summary>
    public static void ResultWindowBouneOut(GameObject obj, float duringTime, float delayTime)
    {
        Hashtable hash = new Hashtable();
        hash.Add("easetype", iTween.EaseType.easeOutElastic);
        hash.Add("time", duringTime);
        hash.Add("x", 1);
        hash.Add("y", 1);
        hash.Add("z", 1);
        iTween.ScaleTo(obj.gameObject, hash);
    }


    /// <summary>
    /// Moves the object in local space to newPos after delayTime. easeOutElastic makes it overshoot
    /// and settle around the target, and then iTween calls functionName on functionTaget.
    /// </summary>
    public static void CaiDaiInSecene(GameObject obj, string functionName, GameObject functionTaget, Vector3 newPos, float duringTime, float delayTime)
    {
        Hashtable haseTable = new Hashtable();
        haseTable.Add("easetype", iTween.EaseType.easeOutElastic);
        haseTable.Add("time", duringTime);
        haseTable.Add("position", newPos);
        haseTable.Add("islocal", true);
        haseTable.Add("delay", delayTime);
        haseTable.Add("oncomplete", functionName);
        haseTable.Add("oncompletetarget", functionTaget);
        iTween.MoveTo(obj.gameObject, haseTable);
    }

    /// <summary>
    /// Callback-free form of the move above. The tween starts from the object's current local
    /// position.
    /// </summary>
    public static void CaiDaiInSecene(GameObject obj, Vector3 newPos, float duringTime, float delayTime)
    {
        Hashtable haseTable = new Hashtable();
        haseTable.Add("easetype", iTween.EaseType.easeOutElastic);
        haseTable.Add("time", duringTime);
        haseTable.Add("position", newPos);
        haseTable.Add("islocal", true);
        haseTable.Add("delay", delayTime);
        iTween.MoveTo(obj.gameObject, haseTable);
    }

    /// <summary>
    /// Starts two tweens at once on the same object, with the same time and delay so they finish
    /// together. The first is a MoveTo toward oldPos with z forced to 0; the second is a ScaleTo
    /// toward newPos, which is used here as a scale and not a position. For example, an oldPos of
    /// (50,80,-10) sends the object to local (50,80,0) while it scales. Only the scale tween sets
    /// an easetype (easeInExpo); the move uses iTween's default.
    /// </summary>
    public static void StarInScene(GameObject obj, Vector3 oldPos, Vector3 newPos, float duringTime, float delayTime)
    {
        Hashtable haseTable = new Hashtable();
        haseTable.Add("easetype", iTween.EaseType.easeInExpo);
        haseTable.Add("time", duringTime);
        haseTable.Add("scale", newPos);
        haseTable.Add("islocal", true);
        haseTable.Add("delay", delayTime);
        Hashtable haseTable1 = new Hashtable();
        haseTable1.Add("position", new Vector3(oldPos.x, oldPos.y, 0));
        haseTable1.Add("islocal", true);
        haseTable1.Add("time", duringTime );
        haseTable1.Add("delay", delayTime);

        iTween.MoveTo(obj, haseTable1);

        iTween.ScaleTo(obj, haseTable);
        // Logs the object's name and its AudioSource component for debugging. This has no effect
        // on the tweens.
        Debug.Log("obj ==" + obj.name + "audio =" + obj.GetComponent<AudioSource>());
    }

    /// <summary>
    /// Same paired move and scale as the overload above. Only the scale tween carries the callback,
    /// so functionName runs on functionTaget with the targetparams list when scaling ends. The two
    /// tweens share duration and delay, so the move is finished by then too.
    /// </summary>
    public static void StarInScene(GameObject obj, string functionName, GameObject functionTaget, List<GameObject> targetparams, Vector3 oldPos, Vector3 newPos, float duringTime, float delayTime)
    {
        Hashtable haseTable = new Hashtable();
        haseTable.Add("easetype", iTween.EaseType.easeInExpo);
        haseTable.Add("time", duringTime);
        haseTable.Add("scale", newPos);
        haseTable.Add("islocal", true);
        haseTable.Add("delay", delayTime);
        haseTable.Add("oncomplete", functionName);
        haseTable.Add("oncompletetarget", functionTaget);
        haseTable.Add("oncompleteparams", targetparams);
        Hashtable haseTable1 = new Hashtable();
        haseTable1.Add("position", new Vector3(oldPos.x, oldPos.y, 0));
        haseTable1.Add("islocal", true);
        haseTable1.Add("time", duringTime);
        haseTable1.Add("delay", delayTime);

        iTween.MoveTo(obj, haseTable1);
        iTween.ScaleTo(obj, haseTable);
        Debug.Log("obj ==" + obj.name + "audio =" + obj.GetComponent<AudioSource>());
    }

    /// <summary>
    /// Scale-only variant with no move and no delay. The scale toward newPos starts at once, and
    /// the callback receives targetparams when it finishes.
    /// </summary>
    public static void StarInScene(GameObject obj, string functionName, GameObject functionTaget, List<GameObject> targetparams, Vector3 newPos, float duringTime, float delayTime)
    {
        Hashtable haseTable = new Hashtable();
        haseTable.Add("easetype", iTween.EaseType.easeInExpo);
        haseTable.Add("time", duringTime);
        haseTable.Add("scale", newPos);
        haseTable.Add("islocal", true);
        haseTable.Add("oncomplete", functionName);
        haseTable.Add("oncompletetarget", functionTaget);
        haseTable.Add("oncompleteparams", targetparams);

        iTween.ScaleTo(obj, haseTable);
        Debug.Log("obj ==" + obj.name + "audio =" + obj.GetComponent<AudioSource>());
    }


    /// <summary>
    /// Zeroes the local rotation first so that every call starts the spin from the same angle. It
    /// then rotates linearly to the angles in newPos over duringTime. With looptype loop, iTween
    /// jumps back to the start and repeats without end; for example, newPos (0,0,90) repeats a
    /// quarter turn about z every duringTime seconds.
    /// </summary>
    public static void StarRotaAnimation(GameObject obj, Vector3 newPos, float duringTime)
    {
        obj.transform.localEulerAngles = new Vector3(0, 0, 0);
        Hashtable haseTable = new Hashtable();
        haseTable.Add("easetype", iTween.EaseType.linear);
        haseTable.Add("time", duringTime);
        haseTable.Add("x", newPos.x);
        haseTable.Add("y", newPos.y);
        haseTable.Add("z", newPos.z);
        haseTable.Add("islocal", true);
        haseTable.Add("looptype", iTween.LoopType.loop);
        iTween.RotateTo(obj, haseTable);
    }
    /// <summary>
    /// Places the panel at local (-600,0,0) before moving it to newPos, so it always enters from
    /// the same point wherever it was before. easeOutElastic overshoots the target, and
    /// functionName is called on functionTaget afterward.
    /// </summary>
    public static void FoursPanelInSecene(GameObject obj, string functionName, GameObject functionTaget,Vector3 newPos, float during, float delayTime)
    {
        obj.transform.localPosition = new Vector3(-600, 0, 0);
        Hashtable haseTable = new Hashtable();
        haseTable.Add("easetype", iTween.EaseType.easeOutElastic);
        haseTable.Add("time", during );
        haseTable.Add("delay", delayTime);
        haseTable.Add("position", newPos);
        haseTable.Add("islocal", true);
        haseTable.Add("oncomplete", functionName);
        haseTable.Add("oncompletetarget", functionTaget);
        iTween.MoveTo(obj, haseTable);
    }
    /// <summary>
    /// Exit counterpart of the method above. No start position is set, so the panel leaves from
    /// wherever it is. easeInBack pulls it slightly backward before it speeds toward newPos.
    /// </summary>
    public static void FoursPanelOutSecene(GameObject obj, string functionName, GameObject functionTaget, Vector3 newPos, float during, float delayTime)
    {
        Hashtable haseTable = new Hashtable();
        haseTable.Add("easetype", iTween.EaseType.easeInBack);
        haseTable.Add("time", during);
        haseTable.Add("delay", delayTime);
        haseTable.Add("position", newPos);
        haseTable.Add("islocal", true);
        haseTable.Add("oncomplete", functionName);
        haseTable.Add("oncompletetarget", functionTaget);
        iTween.MoveTo(obj, haseTable);
    }
    /// <summary>
    /// Linear local move to newPos, given to iTween as separate x, y and z entries. Linear easing
    /// keeps the speed constant for the whole duration.
    /// </summary>
    public static void ButtonInScene(GameObject obj,Vector3 newPos, float during, float delayTime)
    {
        Hashtable haseTable = new Hashtable();
        haseTable.Add("easetype", iTween.EaseType.linear);
        haseTable.Add("time", during);
        haseTable.Add("x", newPos.x);
        haseTable.Add("y", newPos.y);
        haseTable.Add("z", newPos.z);
        haseTable.Add("islocal", true);
        haseTable.Add("delay", delayTime);
        iTween.MoveTo(obj, haseTable);
    }

    /// <summary>
    /// Same linear move with a completion callback to functionName on functionTarget.
    /// </summary>
    public static void ButtonInScene(GameObject obj, string functionName, GameObject functionTarget, Vector3 newPos, float during, float delayTime)
    {
        Hashtable haseTable = new Hashtable();
        haseTable.Add("easetype", iTween.EaseType.linear);
        haseTable.Add("time", during);
        haseTable.Add("x", newPos.x);
        haseTable.Add("y", newPos.y);
        haseTable.Add("z", newPos.z);
        haseTable.Add("islocal", true);
        haseTable.Add("delay", delayTime);
        haseTable.Add("oncomplete", functionName);
        haseTable.Add("oncompletetarget", functionTarget);
        iTween.MoveTo(obj, haseTable);
    }

    /// <summary>
    /// Uses the same tween options as the callback-free ButtonInScene. Only the caller's newPos
    /// decides where the button goes.
    /// </summary>
    public static void ButtomOutScene(GameObject obj,Vector3 newPos, float during, float delayTime)
    {
        Hashtable haseTable = new Hashtable();
        haseTable.Add("easetype", iTween.EaseType.linear);
        haseTable.Add("time", during);
        haseTable.Add("x", newPos.x);
        haseTable.Add("y", newPos.y);
        haseTable.Add("z", newPos.z);
        haseTable.Add("islocal", true);
        haseTable.Add("delay", delayTime);
        iTween.MoveTo(obj, haseTable);
    }

    /// <summary>
    /// Despite its name, newPos is a target scale here: its x, y and z entries feed ScaleTo. The
    /// Transform p is passed as the callback argument, so functionName on functionTarget receives p
    /// when scaling ends.
    /// </summary>
    public static void ItemSpriteInScene(GameObject obj,Transform p, string funtionName, GameObject functionTarget, Vector3 newPos, float during, float delayTime)
    {
        Hashtable haseTable = new Hashtable();
        haseTable.Add("easetype", iTween.EaseType.linear);
        haseTable.Add("time", during);
        haseTable.Add("x", newPos.x);
        haseTable.Add("y", newPos.y);
        haseTable.Add("z", newPos.z);
        haseTable.Add("islocal", true);
        haseTable.Add("delay", delayTime);
        haseTable.Add("oncomplete", funtionName);
        haseTable.Add("oncompletetarget", functionTarget);
        haseTable.Add("oncompleteparams", p);
        iTween.ScaleTo(obj.gameObject, haseTable);
    }

    /// <summary>
    /// Callback-free linear scale to the components of newPos.
    /// </summary>
    public static void ItemSpriteInScene(GameObject obj, Vector3 newPos, float during, float delayTime)
    {
        Hashtable haseTable = new Hashtable();
        haseTable.Add("easetype", iTween.EaseType.linear);
        haseTable.Add("time", during);
        haseTable.Add("x", newPos.x);
        haseTable.Add("y", newPos.y);
        haseTable.Add("z", newPos.z);
        haseTable.Add("islocal", true);
        haseTable.Add("delay", delayTime);
        iTween.ScaleTo(obj.gameObject, haseTable);
    }

    /// <summary>
    /// Picks a fixed local destination from the target name, then moves the object there at a fixed
    /// speed instead of over a fixed time.
    /// </summary>
    public static void AddOneSpriteAnimation(GameObject obj,string target,string funtionName,GameObject funtionTarget,float during,float delayTime)
    {
        float x = 0;
        float y = 0;
        float z = 0;
        // Each of the four names maps to one corner of a grid: x is +120 or -120, and y is 210 or
        // 450. Any other name leaves the destination at (0,0,0).
        switch (target)
        {
            case "animalOneBg":
                x = 120;
                y = 210;
                z = 0;
                break;
            case "animalTwoBg":
                x = -120;
                y = 210;
                z = 0;
                break;
            case "animalThreeBg":
                x = 120;
                y = 450;
                z = 0;
                break;
            case "animalFourBg":
                x = -120;
                y = 450;
                z = 0;
                break;
        }
        Hashtable haseTable = new Hashtable();
        haseTable.Add("easetype", iTween.EaseType.linear);
        // Because speed is given instead of time, iTween derives the duration from the distance.
        // For example, moving from (0,0,0) to animalOneBg at (120,210,0) covers about 241.9 units,
        // so the move takes about 0.24 s.
        haseTable.Add("speed", 1000);
        haseTable.Add("x", x);
        haseTable.Add("y", y);
        haseTable.Add("z", z);
        haseTable.Add("islocal", true);
        haseTable.Add("delay", delayTime);
        haseTable.Add("oncomplete", funtionName);
        haseTable.Add("oncompletetarget", funtionTarget);
        iTween.MoveTo(obj, haseTable);
    }

    /// <summary>
    /// PunchScale adds force to every scale axis and then shakes back to the starting scale, easing
    /// with easeInBounce, before calling functionName on funtionTarget. For example, a force of 0.5
    /// briefly pushes a unit scale toward 1.5.
    /// </summary>
    public static void ScoreLabelAnimation(GameObject obj,float force,string funtionName,GameObject funtionTarget,float during,float delayTime)
    {
        Hashtable haseTable = new Hashtable();
        haseTable.Add("easetype", iTween.EaseType.easeInBounce);
        haseTable.Add("time", during);
        haseTable.Add("x",force);
        haseTable.Add("y",force);
        haseTable.Add("z",force);
        haseTable.Add("islocal", true);
        haseTable.Add("delay", delayTime);
        haseTable.Add("oncomplete", funtionName);
        haseTable.Add("oncompletetarget", funtionTarget);
        iTween.PunchScale(obj, haseTable);
    }
    /// <summary>
    /// Starts the window at a scale of 0.01 on every axis, so it always grows from almost nothing
    /// to the given scale. easeInBounce puts the bounce at the start of the tween.
    /// </summary>
    public static void ResultWindowIn(GameObject obj,Vector3 scale,float during,float delayTime)
    {
        obj.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        Hashtable haseTable = new Hashtable();
        haseTable.Add("easetype", iTween.EaseType.easeInBounce);
        haseTable.Add("time", during);
        haseTable.Add("x", scale.x);
        haseTable.Add("y", scale.y);
        haseTable.Add("z", scale.z);
        haseTable.Add("islocal", true);
        haseTable.Add("delay", delayTime);
        iTween.ScaleTo(obj, haseTable);
    }
}
