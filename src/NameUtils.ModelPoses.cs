/*
 * Looks up a fixed local position, Euler rotation and scale for a GameObject from its category
 * string and its exact object name, then writes all three to its transform. A single static method
 * does all the work. It starts from an identity pose, lets a two-level switch (category, then
 * name) overwrite any of the three values, and assigns them at the end. The isStatic flag picks
 * between two poses for each entry. In the Fruit and Vegetable entries the non-static branch
 * mostly keeps identity values or only shifts position. Unmatched categories, unmatched names and
 * empty cases keep the identity pose, so every call overwrites all three local values.
 */
using UnityEngine;

public partial class NameUtils : MonoBehaviour {

    /// <summary>
    /// Returns nothing; its only effect is on g.transform. type must match a case label exactly,
    /// including case. g must be non-null, because g.transform is always dereferenced. Example:
    /// type "Fruit", name "liulian" and isStatic true give localPosition (0, 0.1, 0),
    /// localEulerAngles (0, -140, 0) and localScale (1.2, 1.2, 1.2). The same object with isStatic
    /// false gets (0, 0, 0), (0, 0, 0) and (1, 1, 1).
    /// </summary>
    public static void resetTransform(string type, GameObject g, bool isStatic)
    {
        // These are the identity defaults. Any path through the switches that assigns nothing
        // keeps them, so the model sits at the parent origin with no rotation and unit scale.
        Vector3 pos = Vector3.zero;
        Vector3 rot = Vector3.zero;
        Vector3 scale = Vector3.one;

        // The category is compared as an exact string. A type with no case here, including null,
        // skips to the final assignments with the defaults.
        switch (type)
        {
            case "Fruit":
                // Names are matched exactly against g.name. An instance whose name differs in any
                // character, such as the "(Clone)" suffix Unity's Instantiate adds, matches no
                // case and gets the identity pose.
                switch (g.name)
                {
                    case "caomei":
                        // The static pose lifts the model 0.1 on local y, turns it -120 degrees
                        // about y and shrinks it to 90%. The non-static pose is identity.
                        pos = isStatic ? new Vector3(0.0f, 0.1f, 0) : Vector3.zero;
                        rot = isStatic ? new Vector3(0, -120, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one * 0.9f : Vector3.one;
                        break;
                         
                    case "chengzi":
                        // Here the non-static pose moves the model 0.1 along local z, with zero
                        // rotation and unit scale. Both scale operands are Vector3.one, so scale
                        // does not depend on isStatic for this entry.
                        pos = isStatic ? new Vector3(0.0f, 0.1f, 0) : new Vector3(0, 0, 0.1f);
                        rot = isStatic ? new Vector3(0, 80, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one : Vector3.one;
                        break;

                    case "chouju":
                        pos = isStatic ? new Vector3(0.0f, 0.1f, 0) : new Vector3(0, 0, 0);
                        rot = isStatic ? new Vector3(0, -80, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one : Vector3.one;
                        break;

                    case "hamigua":
                        // This static pose adds no lift, unlike most fruit entries, and only turns
                        // and enlarges the model by 1.1x.
                        pos = isStatic ? new Vector3(0.0f, 0, 0) : Vector3.zero;
                        rot = isStatic ? new Vector3(0, 55, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one * 1.1f : Vector3.one;
                        break;

                    case "huolongguo":
                        // The non-static offset moves the model -0.08 on both x and z, diagonally
                        // away from the parent's local origin.
                        pos = isStatic ? new Vector3(0.0f, 0.1f, 0) : new Vector3(-0.08f, 0, -0.08f);
                        rot = isStatic ? new Vector3(0, 76, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one : Vector3.one;
                        break;

                    case "liulian":
                        pos = isStatic ? new Vector3(0.0f, 0.1f, 0) : Vector3.zero;
                        rot = isStatic ? new Vector3(0, -140, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one * 1.2f : Vector3.one;
                        break;

                    case "lizhi":
                        pos = isStatic ? new Vector3(0.0f, 0.1f, 0) : new Vector3(0, 0, 0);
                        rot = isStatic ? new Vector3(0, -60, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one * 0.85f : Vector3.one;
                        break;

                    case "mangguo":
                        // The non-static x offset of -0.18 is the largest among the fruits and is
                        // shared with the "muli" entry below.
                        pos = isStatic ? new Vector3(0.0f, 0.15f, 0) : new Vector3(-0.18f, 0, 0);
                        rot = isStatic ? new Vector3(0, -60, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one : Vector3.one;
                        break;

                    case "mihoutao":
                        pos = isStatic ? new Vector3(0.0f, 0.1f, 0) : new Vector3(-0.09f, 0, 0);
                        rot = isStatic ? new Vector3(0, 70, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one : Vector3.one;
                        break;

                    case "muli":
                        pos = isStatic ? new Vector3(0.0f, 0.1f, 0) : new Vector3(-0.18f, 0, 0);
                        rot = isStatic ? new Vector3(0, 125, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one * 1.2f : Vector3.one;
                        break;

                    case "pingguo":
                        pos = isStatic ? new Vector3(0.0f, 0, 0) : Vector3.zero;
                        rot = isStatic ? new Vector3(0, -140, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one : Vector3.one;
                        break;

                    case "putao":
                        // This is the only fruit whose static pose lowers the model (y = -0.1),
                        // and its static rotation is zero.
                        pos = isStatic ? new Vector3(0.0f, -0.1f, 0) : Vector3.zero;
                        rot = isStatic ? new Vector3(0, 0, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one : Vector3.one;
                        break;

                    case "xiangjiao":
                        pos = isStatic ? new Vector3(0.0f, 0.1f, 0) : Vector3.zero;
                        rot = isStatic ? new Vector3(0, 135, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one : Vector3.one;
                        break;

                    case "xigua":
                        pos = isStatic ? new Vector3(0.0f, 0.1f, 0) : Vector3.zero;
                        rot = isStatic ? new Vector3(0, 53, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one * 1.2f : Vector3.one;
                        break;

                    case "yangtao":
                        pos = isStatic ? new Vector3(0.0f, 0.1f, 0) : Vector3.zero;
                        rot = isStatic ? new Vector3(0, 70, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one : Vector3.one;
                        break;

                    case "yezi":
                        pos = isStatic ? new Vector3(0.0f, 0.1f, 0) : Vector3.zero;
                        rot = isStatic ? new Vector3(0, -65, 0) : Vector3.zero;
                        // 1.34 is the largest static scale among the fruits.
                        scale = isStatic ? Vector3.one * 1.34f : Vector3.one;
                        break;

                    case "youtao":
                        pos = isStatic ? new Vector3(0.0f, 0.1f, 0) : Vector3.zero;
                        rot = isStatic ? new Vector3(0, -123, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one * 1.2f : Vector3.one;
                        break;

                    case "ningmeng":
                        pos = isStatic ? new Vector3(0.0f, 0, 0) : new Vector3(0, 0, 0);
                        // Rotation is unconditional here, so the -145 degree turn about y applies
                        // in both modes, unlike the neighbouring fruit entries.
                        rot = new Vector3(0, -145, 0);
                        scale = isStatic ? Vector3.one : Vector3.one;
                        break;
                    case "zhao":
                        pos = isStatic ? new Vector3(0.0f, 0.1f, 0) : Vector3.zero;
                        // The two-argument Vector3 constructor sets z to 0, so this is (0, -27,
                        // 0), a y-only turn like the other entries.
                        rot = isStatic ? new Vector3(0, -27) : Vector3.zero;
                        scale = isStatic ? Vector3.one * 0.85f : Vector3.one;
                        break;
				case "boluo":
					pos = isStatic ? new Vector3(0.0f, 0, 0) : Vector3.zero;
					// The static pose is only a 1.5 degree y turn. Position and scale are identity
					// in both modes.
					rot = isStatic ? new Vector3(0, 1.5f, 0) : Vector3.zero;
					scale = isStatic ? Vector3.one : Vector3.one;
					break;
                }
                break;

            // Vegetables follow the fruit pattern. The static pose raises, turns and rescales the
            // model, while the non-static pose is identity apart from some position offsets.
            case "Vegetable":
                switch (g.name)
                {
                    case "baicai":
                        // Both operands are Vector3.zero, so position is identity whatever
                        // isStatic is. Only rotation and the 1.5x static scale differ between
                        // modes.
                        pos = isStatic ? Vector3.zero : Vector3.zero;
                        rot = isStatic ? new Vector3(0, 70, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one * 1.5f : Vector3.one;
                        break;

                    case "xihongshi":
                        pos = isStatic ? new Vector3(0.0f, 0, 0) : Vector3.zero;
                        rot = isStatic ? new Vector3(0, -120, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one : Vector3.one;
                        break;
                        
                    case "huanggua":
                        pos = isStatic ? new Vector3(0.0f, 0.2f, 0) : Vector3.zero;
                        rot = isStatic ? new Vector3(0, -30, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one * 0.85f : Vector3.one;
                        break;

                    case "huluobo":
                        // The non-static pose shifts the model +0.09 on x and z. The static pose
                        // lifts it 0.1 and scales it to 80%.
                        pos = isStatic ? new Vector3(0.0f, 0.1f, 0) : new Vector3(0.09f, 0, 0.09f);
                        rot = isStatic ? new Vector3(0, -160, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one * 0.8f : Vector3.one;
                        break;

                    case "kugua":
                        pos = isStatic ? new Vector3(0.0f, 0.2f, 0) : Vector3.zero;
                        rot = isStatic ? new Vector3(0, 127, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one * 0.9f : Vector3.one;
                        break;

                    case "lajiao":
                        pos = isStatic ? new Vector3(0.0f, 0.1f, 0) : new Vector3(0.09f, 0, -0.12f);
                        rot = isStatic ? new Vector3(0, -127, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one * 0.9f : Vector3.one;
                        break;

                    case "lianou":
                        pos = isStatic ? new Vector3(0.1f, 0.1f, 0) : new Vector3(0.01f, 0, 0.17f);
                        rot = isStatic ? new Vector3(0, 38, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one : Vector3.one;
                        break;

                    case "luobo":
                        // The static pose lowers the model (y = -0.15) while enlarging it 1.3x.
                        // The non-static shift of -0.24 on x is the largest non-static x offset
                        // among the vegetables.
                        pos = isStatic ? new Vector3(0.0f, -0.15f, 0) : new Vector3(-0.24f, 0, 0);
                        rot = isStatic ? new Vector3(0, 4, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one * 1.3f : Vector3.one;
                        break;

                    case "mogu":
                        pos = isStatic ? Vector3.zero : Vector3.zero;
                        rot = isStatic ? new Vector3(0, 80, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one : Vector3.one;
                        break;

                    case "nangua":
                        pos = isStatic ? new Vector3(0.0f, 0, 0) : new Vector3(-0.12f, 0, 0);
                        rot = isStatic ? new Vector3(0, 60, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one : Vector3.one;
                        break;

                    case "qiezi":
                        pos = isStatic ? new Vector3(0.1f, 0.1f, 0) : Vector3.zero;
                        rot = isStatic ? new Vector3(0, 65, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one * 1.2f : Vector3.one;
                        break;

                    case "shanyao":
                        pos = isStatic ? new Vector3(0.0f, 0.17f, 0) : Vector3.zero;
                        rot = isStatic ? new Vector3(0, 90, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one * 1.5f : Vector3.one;
                        break;

                    case "shengjiang":
                        pos = isStatic ? new Vector3(0.0f, 0.2f, 0) : Vector3.zero;
                        rot = isStatic ? new Vector3(0, -170, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one * 0.9f : Vector3.one;
                        break;

                    case "tudou":
                        pos = isStatic ? new Vector3(0.0f, 0.15f, 0) : Vector3.zero;
                        rot = isStatic ? new Vector3(0, 150, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one : Vector3.one;
                        break;

                    case "wandou":
                        pos = isStatic ? new Vector3(0.0f, 0.25f, 0) : Vector3.zero;
                        rot = isStatic ? new Vector3(0, -180, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one * 1.2f : Vector3.one;
                        break;

                    case "xihulu":
                        pos = isStatic ? Vector3.zero : Vector3.zero;
                        rot = isStatic ? new Vector3(0, 160, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one * 1.3f : Vector3.one;
                        break;
                    case "yangcong":
                        pos = isStatic ? new Vector3(0.0f, 0.1f, 0) : new Vector3(0.12f, 0, 0);
                        rot = isStatic ? new Vector3(0, 57, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one * 1 : Vector3.one;
                        break;
                    // Nothing is assigned, so this name gets the identity pose in both modes, the
                    // same result as an unknown name.
                    case "yuanshengcai":
                        break;
                    case "yumi":
                        // The non-static pose drops the model 0.32 on y (Vector3.up scaled by
                        // -0.32). The static pose offsets it 0.1 on both x and y.
                        pos = isStatic ? new Vector3(0.1f, 0.1f, 0) : Vector3.up * -0.32f;
                        // As with "ningmeng", the 129 degree y rotation applies whatever isStatic
                        // is.
                        rot = new Vector3(0, 129, 0);
                        scale = isStatic ? Vector3.one * 0.8f : Vector3.one;
                        break;
                    case "zhusun":
                        pos = isStatic ? Vector3.zero : Vector3.zero;
                        rot = isStatic ? new Vector3(0, -120, 0) : Vector3.zero;
                        scale = isStatic ? Vector3.one : Vector3.one;
                        break;
                }
                break;

            // Every inner case is empty, so the name has no effect on the result. Every Number
            // object, listed or not, gets the position set just after this switch.
            case "Number":
                switch (g.name)
                {
                    case "zero":
                        break;

                    case "one":
                        break;

                    case "two":
                        break;

                    case "three":
                        break;

                    case "four":
                        break;

                    case "five":
                        break;

                    case "six":
                        break;

                    case "seven":
                        break;

                    case "eight":
                        break;

                    case "nine":
                        break;

                    case "ten":
                        break;
                }
                // This runs after the inner switch on every Number call and ignores isStatic.
                // Position drops 0.24 on y, while rotation and scale stay at identity.
                pos = Vector3.up * -0.24f;
                break;

            // Scene entries other than "Scene_song" scale down in both modes, so their non-static
            // scale is not 1. Many apply rotation unconditionally.
            case "Scene":
                switch (g.name)
                {
                    // The stacked labels share one body, so "Scene_bye" and "Scene_hi" get
                    // identical poses. Static scale is 0.5, non-static scale is 0.63, and both
                    // modes turn -140 degrees about y.
                    case "Scene_bye":
                    case "Scene_hi":
                        pos = isStatic ? Vector3.zero : new Vector3(0, 0, 0);
                        rot = new Vector3(0, -140, 0);
                        scale = isStatic ? Vector3.one * 0.5f : Vector3.one * 0.63f;
                        break;

                    case "Scene_good_morning":
                        // The static pose raises the model 0.15 on y. The non-static pose instead
                        // moves it -0.15 along local z.
                        pos = isStatic ? new Vector3(0, 0.15f, 0) : new Vector3(0, 0, -0.15f);
                        rot = new Vector3(0, 140, 0);
                        scale = isStatic ? Vector3.one * 0.6f : Vector3.one * 0.63f;
                        break;

                    case "Scene_good_night":
                        pos = isStatic ? Vector3.zero : Vector3.zero;
                        rot = new Vector3(0, 130, 0);
                        scale = isStatic ? Vector3.one * 0.55f : Vector3.one * 0.8f;
                        break;

                    case "Scene_how_are_you":
                        pos = isStatic ? Vector3.zero : Vector3.zero;
                        // 310 degrees about y gives the same orientation as -50 degrees.
                        rot = new Vector3(0, 310, 0);
                        scale = isStatic ? Vector3.one * 0.55f : Vector3.one * 0.8f;
                        break;

                    case "Scene_lets_go":
                        pos = isStatic ? Vector3.zero : Vector3.zero;
                        rot = new Vector3(0, 140, 0);
                        scale = isStatic ? Vector3.one * 0.5f : Vector3.one * 0.63f;
                        break;

                    case "Scene_nice_to_meet_you":
                        pos = isStatic ? Vector3.zero : Vector3.zero;
                        rot = new Vector3(0, -170, 0);
                        scale = isStatic ? Vector3.one * 0.5f : Vector3.one * 0.68f;
                        break;

                    case "Scene_stop":
                    case "Scene_ok":
                        pos = isStatic ? new Vector3(0.0f, -0.1f, 0) : new Vector3(0, 0, 0.06f);
                        // The static pose tilts the model -15 degrees about x as well as turning
                        // it 180 degrees about y. The non-static pose keeps only the y turn, since
                        // Vector3.up * 180 is (0, 180, 0).
                        rot = isStatic ? new Vector3(-15, 180, 0) : Vector3.up * 180;
                        scale = isStatic ? Vector3.one * 0.7f : Vector3.one * 0.8f;
                        break;

                    case "Scene_sorry":
                    case "Scene_thank_you":
                        pos = isStatic ? new Vector3(0, 0, 0) : Vector3.zero;
                        rot = new Vector3(0, 120, 0);
                        scale = isStatic ? Vector3.one * 0.45f : Vector3.one * 0.63f;
                        break;

                    case "Scene_very_good":
                        pos = isStatic ? new Vector3(0, 0, 0) : new Vector3(-0.08f, 0, 0);
                        rot = new Vector3(0, 180, 0);
                        scale = isStatic ? Vector3.one * 0.4f : Vector3.one * 0.56f;
                        break;

                    case "Scene_so_bad":
                        pos = isStatic ? new Vector3(0, 0, 0) : new Vector3(-0.08f, 0, 0);
                        rot = new Vector3(0, -60, 0);
                        scale = isStatic ? Vector3.one * 0.4f : Vector3.one * 0.56f;
                        break;

                    case "Scene_yes":
                    case "Scene_no":
                        pos = isStatic ? new Vector3(0.0f, -0.15f, 0) : new Vector3(0.05f, 0, 0.2f);
                        // -180 and 180 about y are the same orientation, so this pair matches
                        // "Scene_stop"/"Scene_ok" in rotation. The two pairs differ only in
                        // position offsets and non-static scale.
                        rot = isStatic ? new Vector3(-15, -180, 0) : Vector3.up * 180;
                        scale = isStatic ? Vector3.one * 0.7f : Vector3.one * 0.63f;
                        break;

                    // Only position and rotation are set here. Scale keeps the unit default in
                    // both modes, unlike every other Scene entry.
                    case "Scene_song":
                        // The static pose lowers the model 0.3 on y. The non-static pose leaves it
                        // at the origin.
                        pos = isStatic ? Vector3.up * -0.3f : Vector3.zero;
                        rot = isStatic ? new Vector3(0, -180, 0) : Vector3.up * 180;
                        break;
                }
                break;

            // Every letter case is empty, so each Abc object, whatever its name, ends with the
            // identity pose. The call overwrites any earlier local transform values with that
            // pose.
            case "Abc":
                switch (g.name)
                {
                    case "a":
                        break;

                    case "b":
                        break;

                    case "c":
                        break;

                    case "d":
                        break;

                    case "e":
                        break;

                    case "f":
                        break;

                    case "g":
                        break;

                    case "h":
                        break;

                    case "i":
                        break;

                    case "j":
                        break;

                    case "k":
                        break;

                    case "l":
                        break;

                    case "m":
                        break;

                    case "n":
                        break;

                    case "o":
                        break;

                    case "p":
                        break;

                    case "q":
                        break;

                    case "r":
                        break;

                    case "s":
                        break;

                    case "t":
                        break;

                    case "u":
                        break;

                    case "v":
                        break;

                    case "w":
                        break;

                    case "x":
                        break;

                    case "y":
                        break;

                    case "z":
                        break;
                }
                break;
        }
        // All three assignments run on every call. They are local values, so the resulting world
        // pose still depends on g's parent.
        g.transform.localPosition = pos;
        // Angles are in degrees. Only some Scene entries tilt about x (-15); every other rotation
        // in this method is about y alone.
        g.transform.localEulerAngles = rot;
        // Every scale value here is Vector3.one times a single factor, so scaling is uniform and
        // never changes the model's proportions.
        g.transform.localScale = scale;
    }
}
