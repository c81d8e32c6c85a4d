/*
 * Positions, turns and sizes a model under its parent by writing its local position, Euler
 * rotation and scale from a fixed table. The table is keyed first by the static category string
 * GameManager.s_AnimalCategroy and then by the GameObject's name. Most categories write shared
 * defaults first and then let a per-name case override part of them, so a name missing from the
 * inner switch keeps those defaults. Some cases also call correctModelPos, and any transform value
 * assigned after that call is the one that remains. The category is read when the method runs, not
 * passed in, so it has to be set before the call.
 */
using UnityEngine;

public partial class NameUtils : MonoBehaviour
{
    /// <summary>
    /// Changes animal.transform in place and returns nothing, so calling it again after the
    /// category or the name changes lays the object out again. A null animal throws
    /// NullReferenceException as soon as a matched branch touches its transform or name. Name
    /// matching is exact and case-sensitive: if the object came from Instantiate and was never
    /// renamed, Unity's "(Clone)" suffix stops it from matching any name case.
    /// </summary>
    public static void ResetTransfrom(GameObject animal)
    {
        // The switch has no default section, so a category string that matches no label, including
        // null, leaves the transform exactly as it was.
        switch (GameManager.s_AnimalCategroy)
        {
            // "CC" has no per-name cases, so every object in it gets scale 500 and the parent's
            // origin. It is also turned 180 degrees about Y, where most other branches use 135.
            case "CC":
                animal.transform.localScale = new Vector3(500, 500, 500);
                animal.transform.localPosition = new Vector3(0, 0, 0);
                animal.transform.localEulerAngles = new Vector3(0, 180, 0);
                break;
            // Land writes all three defaults before the name switch, so a matched name only has to
            // change the one component that differs. For example, "niu" ends at position (50, 0,
            // -50) but keeps scale 350 and Y rotation 135.
            case "Land":
                animal.transform.localPosition = new Vector3(0, 0, 0);
                animal.transform.localScale = new Vector3(350, 350, 350);
                animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                {
                    switch (animal.name)
                    {
                        // The five stacked labels share one assignment, so these names all move to
                        // (50, 0, -50) and keep the Land scale and rotation.
                        case "lang":
                        case "banma":
                        case "xiongmao":
                        case "niu":
                        case "baozi":
                            animal.transform.localPosition = new Vector3(50f, 0, -50f);
                            break;
                        // These two names keep the origin and the 135 rotation and only shrink
                        // from 350 to 200.
                        case "changjinglu":
                            animal.transform.localScale = new Vector3(200f, 200f, 200f);
                            break;
                        case "daxiang":
                            animal.transform.localScale = new Vector3(200f, 200f, 200f);
                            break;
                    }
                    // This break sits inside the braces but still leaves the outer switch. The
                    // braces only form a block, and C# requires every switch section to end in a
                    // jump.
                    break;
                }
            // Dinosaur writes nothing before its name switch. An unlisted name therefore leaves
            // position, rotation and scale exactly as they were, whereas in Land, Sky, Ocean,
            // Fruit and Traffic an unlisted name still receives the category defaults.
            case "Dinosaur":
                // Every listed dinosaur case assigns all three components, so the result never
                // depends on the object's previous transform. Most use position zero and rotation
                // 135 and differ only in scale.
                switch (animal.name)
                {
                    // The scale literal mixes 50f and 50, but all three axes are still 50, the
                    // smallest dinosaur scale.
                    case "yuanding":
                        animal.transform.localPosition = Vector3.zero;
                        animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                        animal.transform.localScale = new Vector3(50f, 50, 50);
                        break;
                    case "zhilong":
                        animal.transform.localPosition = Vector3.zero;
                        animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                        animal.transform.localScale = new Vector3(400, 400, 400);
                        break;
                    case "jianlong":
                        animal.transform.localPosition = Vector3.zero;
                        animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                        animal.transform.localScale = new Vector3(100, 100, 100);
                        break;
                    case "jil":
                        animal.transform.localPosition = Vector3.zero;
                        animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                        animal.transform.localScale = new Vector3(150, 150, 150);
                        break;
                    case "yuanjiao":
                        animal.transform.localPosition = Vector3.zero;
                        animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                        animal.transform.localScale = new Vector3(200, 200, 200);
                        break;
                    // This is one of two dinosaur cases placed off the origin; its offset is (-50,
                    // 0, 50), while the other case, jilong, sits at (-55, 0, 110).
                    case "yilong":
                        animal.transform.localPosition = new Vector3(-50f, 0, 50);
                        animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                        animal.transform.localScale = new Vector3(100, 100, 100);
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
                        animal.transform.localScale = new Vector3(100, 100, 100);
                        break;
                    case "yingwuzui":
                        animal.transform.localPosition = Vector3.zero;
                        animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                        animal.transform.localScale = new Vector3(400, 400, 400);
                        break;
                    case "fuzhi":
                        animal.transform.localPosition = Vector3.zero;
                        animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                        animal.transform.localScale = new Vector3(100, 100, 100);
                        break;
                    // At 600, this is the largest dinosaur scale.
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
                    // This case moves away from the origin and uses a scale of 180, which no other
                    // dinosaur case uses.
                    case "jilong":
                        animal.transform.localPosition = new Vector3(-55f, 0, 110f);
                        animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                        animal.transform.localScale = new Vector3(180, 180, 180);
                        break;
                    case "zhonglong":
                        animal.transform.localPosition = Vector3.zero;
                        animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                        animal.transform.localScale = new Vector3(150, 150, 150);
                        break;
                    case "jiaobi":
                        animal.transform.localPosition = Vector3.zero;
                        animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                        animal.transform.localScale = new Vector3(200, 200, 200);
                        break;
                    case "aidemengdun":
                        animal.transform.localPosition = Vector3.zero;
                        animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                        animal.transform.localScale = new Vector3(100, 100, 100);
                        break;
                    case "qianshou":
                        animal.transform.localPosition = Vector3.zero;
                        animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                        animal.transform.localScale = new Vector3(500, 500, 500);
                        break;
                }
                break;
            // Sky first writes position zero, rotation 135 and scale 600. Every name case runs
            // after these defaults, so whenever correctModelPos is called, the transform it
            // receives already holds them.
            case "Sky":
                {
                    animal.transform.localPosition = Vector3.zero;
                    animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                    animal.transform.localScale = new Vector3(600, 600, 600);
                    switch (animal.name)
                    {
                        // Only the rotation changes here, to 100 degrees about Y; position and
                        // scale keep the Sky defaults.
                        case "dandinghe":
                            animal.transform.localEulerAngles = new Vector3(0, 100, 0);
                            break;
                        case "juzuiniao":
                            // The second argument differs per name and can be negative. This case
                            // assigns nothing afterwards, so it keeps scale 600 and rotation 135
                            // along with whatever the call leaves in place.
                            correctModelPos(animal, 0.15f);
                            break;
                        case "wuya":
                            correctModelPos(animal, 0.19f);
                            break;
                        case "zhuomuniao":
                            // The scale is still 600 when correctModelPos runs and becomes 500
                            // only after it returns.
                            correctModelPos(animal, 0.1f);
                            animal.transform.localScale = new Vector3(500, 500, 500);
                            break;
                        case "jingangyingwu":
                            correctModelPos(animal, 0.11f);
                            animal.transform.localScale = new Vector3(500, 500, 500);
                            break;
                        case "maotouying":
                            correctModelPos(animal, 0.19f);
                            break;
                        case "yanzi":
                            correctModelPos(animal, 0.09f);
                            // At 800, this is larger than the Sky default of 600.
                            animal.transform.localScale = new Vector3(800f, 800, 800);
                            break;
                        case "xique":
                            // localPosition is assigned right after the call, so the final
                            // position is (0, 260, 0) whatever position the call left. Scale stays
                            // at 600.
                            correctModelPos(animal, -0.19f);
                            animal.transform.localPosition = new Vector3(0, 260f, 0);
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
                            // Scale 1500 is the largest in the Sky branch, 2.5 times the default
                            // of 600.
                            animal.transform.localScale = new Vector3(1500, 1500, 1500);
                            break;
                        case "huangli":
                            correctModelPos(animal, 0.12f);
                            animal.transform.localScale = new Vector3(500, 500, 500);
                            break;
                        // This case and the next two make no correctModelPos call. They change
                        // only one component each: a raised position here, an offset position
                        // next, and a scale of 700 last.
                        case "tiane":
                            animal.transform.localPosition = new Vector3(0, 50, 0);
                            break;
                        case "tujiu":
                            animal.transform.localPosition = new Vector3(-50f, 0, 60);
                            break;
                        case "bailu":
                            animal.transform.localScale = new Vector3(700f, 700, 700);
                            break;
                    }
                    break;
                }
            // Ocean defaults to rotation 135, scale 200 and the raised, offset position (-50, 40,
            // 50). Most name cases below only move the object, so most ocean models stay at scale
            // 200.
            case "Ocean":
                // Worked example: "haigui" keeps rotation 135 and scale 200 from these defaults,
                // and its case then replaces the position with (0, -50, 0).
                animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                animal.transform.localPosition = new Vector3(-50f, 40, 50);
                animal.transform.localScale = new Vector3(200, 200, 200);
                switch (animal.name)
                {
                    // Several names (this one, dabaisha, fufen, zhangyu) share the centered
                    // position (0, 40, 0), keeping the default height but dropping the horizontal
                    // offset.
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
                        break;
                    case "fufen":
                        animal.transform.localPosition = new Vector3(0, 40, 0);
                        break;
                    // This keeps the default horizontal offset but lowers the object from a height
                    // of 40 to 0.
                    case "shuangjisha":
                        animal.transform.localPosition = new Vector3(-50, 0, 50f);
                        break;
                    case "jianyu":
                        animal.transform.localPosition = new Vector3(0, 0, 0);
                        break;
                    // The empty case gives the same result as an unlisted name: the object keeps
                    // all three Ocean defaults.
                    case "haima":
                        break;
                    case "baofangfu":
                        animal.transform.localPosition = new Vector3(0, 100f, 0);
                        break;
                    // This case and lanjing and ankang change only the scale, so they stay at the
                    // default position (-50, 40, 50).
                    case "yewenyinjiao":
                        animal.transform.localScale = new Vector3(500, 500, 500);
                        break;
                    case "haixiang":
                        animal.transform.localPosition = new Vector3(0, 80f, 0);
                        break;
                    case "lanjing":
                        animal.transform.localScale = new Vector3(480, 480, 480);
                        break;
                    // This is the only ocean case that places the object below the parent's
                    // origin.
                    case "haigui":
                        animal.transform.localPosition = new Vector3(0, -50, 0);
                        break;
                    case "zhangyu":
                        animal.transform.localPosition = new Vector3(0, 40, 0);
                        break;
                    case "ankang":
                        animal.transform.localScale = new Vector3(360, 360, 360);
                        break;
                    // This is the only ocean case that overrides both position and scale.
                    case "shiziyu":
                        animal.transform.localPosition = new Vector3(0, 0, 30);
                        animal.transform.localScale = new Vector3(300, 300, 300);
                        break;
                }
                break;
            // Insect writes position zero and rotation 135 but no default scale. An unlisted name
            // therefore keeps whatever scale it already had, while every listed case below assigns
            // one.
            case "Insect":
                animal.transform.localPosition = Vector3.zero;
                animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                switch (animal.name)
                {
                    case "qingting":
                        animal.transform.localScale = new Vector3(500, 500, 500);
                        break;
                    case "hudie":
                        animal.transform.localScale = new Vector3(400, 400, 400);
                        break;
                    case "xishuai":
                        // This and the firefly-named case are two of the cases that move off the
                        // origin without calling correctModelPos.
                        animal.transform.localPosition = new Vector3(-54f, 0, 68);
                        animal.transform.localScale = new Vector3(600, 600, 600);
                        break;
                    case "lougu":
                        // The position assignment after the call replaces any position the call
                        // set, leaving (0, 0, 60) with scale 600.
                        correctModelPos(animal, 0.07f);
                        animal.transform.localPosition = new Vector3(0, 0, 60);
                        animal.transform.localScale = new Vector3(600, 600, 600);
                        break;
                    case "yiyu":
                        // Here the scale is set before correctModelPos, so the call sees scale
                        // 800. In the other insect cases that call it, the scale is still the one
                        // from before this method ran.
                        animal.transform.localScale = new Vector3(800, 800, 800);
                        correctModelPos(animal, 0.09f);
                        break;
                    case "mayi":
                        animal.transform.localScale = new Vector3(800, 800, 800);
                        break;
                    case "yinghuochong":
                        animal.transform.localPosition = new Vector3(0, 0, 50f);
                        animal.transform.localScale = new Vector3(800, 800, 800);
                        break;
                    case "shikelang":
                        animal.transform.localScale = new Vector3(400, 400, 400);
                        break;
                    case "mifeng":
                        // This case, qusou and piaochong all pass -0.03 and then scale up, from
                        // 900 to 1200.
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
                        // At 1200, this is the largest insect scale.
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
                    case "tianniu":
                        // As with lougu, the position written after the call wins, so the final
                        // position is (0, 0, 20) with scale 400.
                        correctModelPos(animal, 0.09f);
                        animal.transform.localPosition = new Vector3(0, 0, 20f);
                        animal.transform.localScale = new Vector3(400, 400, 400);
                        break;
                }
                break;
            // Fruit defaults are (-50, 40, 50), rotation 135 and scale 450. Every listed fruit
            // case assigns all three components, so these defaults only reach names that are not
            // listed.
            case "Fruit":
                animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                animal.transform.localPosition = new Vector3(-50f, 40, 50);
                animal.transform.localScale = new Vector3(450, 450, 450);
                switch (animal.name)
                {
                    // This case differs most from the defaults: a scale of 85 against 450 and a Y
                    // rotation of 170.
                    case "fruitzhengtu":
                        animal.transform.localPosition = new Vector3(0, 10f, 0);
                        animal.transform.localEulerAngles = new Vector3(0, 170, 0);
                        animal.transform.localScale = new Vector3(85, 85, 85);
                        break;
                    case "boluo":
                        // The fruit cases from here down to mangguo sit well below the parent's
                        // origin, with y between -65 and -315.
                        animal.transform.localPosition = new Vector3(-30f, -65, -10);
                        animal.transform.localEulerAngles = new Vector3(0, 145, 0);
                        animal.transform.localScale = new Vector3(410, 410, 410);
                        break;
                    case "chengzi":
                        // Rotation and scale equal the category defaults, so only the position
                        // actually changes for this name.
                        animal.transform.localPosition = new Vector3(45f, -300, -5f);
                        animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                        animal.transform.localScale = new Vector3(450, 450, 450);
                        break;
                    case "pingguo":
                        animal.transform.localPosition = new Vector3(-50f, -315, -30f);
                        animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                        animal.transform.localScale = new Vector3(450, 450, 450);
                        break;
                    case "xigua":
                        animal.transform.localPosition = new Vector3(-50f, -145, 50f);
                        animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                        animal.transform.localScale = new Vector3(510, 510, 510);
                        break;
                    case "caomei":
                        animal.transform.localPosition = new Vector3(20f, -195, -20f);
                        animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                        animal.transform.localScale = new Vector3(355, 355, 355);
                        break;
                    case "putao":
                        animal.transform.localPosition = new Vector3(-5f, -195, -15f);
                        // Unity stores Euler angles modulo 360, so 310.0002 turns the object about
                        // 50 degrees the other way from zero.
                        animal.transform.localEulerAngles = new Vector3(0, 310.0002f, 0);
                        animal.transform.localScale = new Vector3(420, 420, 420);
                        break;
                    case "xiangjiao":
                        animal.transform.localPosition = new Vector3(45f, -235, 55f);
                        animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                        animal.transform.localScale = new Vector3(450, 450, 450);
                        break;
                    case "mangguo":
                        animal.transform.localPosition = new Vector3(5f, -260, 5f);
                        animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                        animal.transform.localScale = new Vector3(450, 450, 450);
                        break;
                    // Position and rotation repeat the Fruit defaults, so the only real change is
                    // the smaller scale of 300.
                    case "youtao":
                        animal.transform.localPosition = new Vector3(-50f, 40, 50f);
                        animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                        animal.transform.localScale = new Vector3(300f, 300f, 300f);
                        break;
                    case "muli":
                        animal.transform.localPosition = new Vector3(-5f, 35f, 15f);
                        animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                        animal.transform.localScale = new Vector3(355, 355, 355);
                        break;
                    case "yangtao":
                        // This and muli are the only other fruit cases that stay above the origin.
                        animal.transform.localPosition = new Vector3(20f, 40, -35f);
                        animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                        animal.transform.localScale = new Vector3(335, 335, 335);
                        break;

                }
                break;
            // Traffic defaults are rotation 135, position (-50, 40, 50) and scale 150. Every
            // listed vehicle case assigns all three components, so the small default scale only
            // reaches names that are not listed.
            case "Traffic":
                animal.transform.localEulerAngles = new Vector3(0, 135, 0);
                animal.transform.localPosition = new Vector3(-50f, 40, 50);
                animal.transform.localScale = new Vector3(150, 150, 150);
                switch (animal.name)
                {
                    case "xiaofangche":
                        animal.transform.localPosition = new Vector3(20f, -115, -10f);
                        // Most vehicle rotations carry a tiny fractional part, such as 105.0001;
                        // they are stored as written.
                        animal.transform.localEulerAngles = new Vector3(0, 105.0001f, 0);
                        animal.transform.localScale = new Vector3(355, 355, 355);
                        break;
                    case "jiuhuche":
                        animal.transform.localPosition = new Vector3(-50f, -115, 50f);
                        animal.transform.localEulerAngles = new Vector3(0, 100, 0);
                        animal.transform.localScale = new Vector3(400, 400, 400);
                        break;
                    case "chuzuche":
                        animal.transform.localPosition = new Vector3(-35f, -60, 0);
                        animal.transform.localEulerAngles = new Vector3(0, 100.0001f, 0);
                        animal.transform.localScale = new Vector3(370, 370, 370);
                        break;
                    case "fanchuan":
                        // A y of -450 is the lowest position in the whole table.
                        animal.transform.localPosition = new Vector3(25f, -450, 115f);
                        animal.transform.localEulerAngles = new Vector3(0, 80.00011f, 0);
                        animal.transform.localScale = new Vector3(490, 490, 490);
                        break;
                    case "kuaiting":
                        animal.transform.localPosition = new Vector3(-50f, -95, 50f);
                        animal.transform.localEulerAngles = new Vector3(0, 80.00004f, 0);
                        animal.transform.localScale = new Vector3(630, 630, 630);
                        break;
                    case "zhishengfeiji":
                        animal.transform.localPosition = new Vector3(30f, 40, -25f);
                        // This and feiji are turned about 275 degrees, facing roughly opposite to
                        // the vehicles set near 80 to 105.
                        animal.transform.localEulerAngles = new Vector3(0, 275.0005f, 0);
                        animal.transform.localScale = new Vector3(450, 450, 450);
                        break;
                    case "lunchuan":
                        animal.transform.localPosition = new Vector3(125f, -315, 45f);
                        animal.transform.localEulerAngles = new Vector3(0, 85.00008f, 0);
                        animal.transform.localScale = new Vector3(660, 660, 660);
                        break;

                    case "feiji":
                        animal.transform.localPosition = new Vector3(-30f, -60, 25f);
                        animal.transform.localEulerAngles = new Vector3(0, 275.0004f, 0);
                        animal.transform.localScale = new Vector3(450, 450, 450);
                        break;

                    case "train":
                        // This case has both the largest offset and the largest scale in the
                        // table: 1800, twelve times the Traffic default of 150.
                        animal.transform.localPosition = new Vector3(595f, -280, 370f);
                        animal.transform.localEulerAngles = new Vector3(0, 235.0003f, 0);
                        animal.transform.localScale = new Vector3(1800, 1800, 1800);
                        break;
                    case "motuoche":
                        animal.transform.localPosition = new Vector3(15f, -125, -5f);
                        animal.transform.localEulerAngles = new Vector3(0, 120, 0);
                        animal.transform.localScale = new Vector3(435, 435, 435);
                        break;

                    case "zixingche":
                        animal.transform.localPosition = new Vector3(30f, -325, -55f);
                        animal.transform.localEulerAngles = new Vector3(0, 85.00007f, 0);
                        animal.transform.localScale = new Vector3(555, 555, 555);
                        break;

                    case "gonggongqiche":
                        animal.transform.localPosition = new Vector3(-50f, -70, -25f);
                        animal.transform.localEulerAngles = new Vector3(0, 80.00004f, 0);
                        animal.transform.localScale = new Vector3(360, 360, 360);
                        break;

                    case "yueyeche":
                        // This case stays at the origin horizontally and in height, and only moves
                        // back along z.
                        animal.transform.localPosition = new Vector3(0, 0, -30f);
                        animal.transform.localEulerAngles = new Vector3(0, 90, 0);
                        animal.transform.localScale = new Vector3(300, 300, 300);
                        break;
                }
                // After this branch the outer switch ends with no default section, so any other
                // category string falls through without changing the transform.
                break;
        }
    }
}
