/*
 * Sets a GameObject's local position, Euler rotation and uniform scale from hard-coded poses
 * chosen by a string. Three static methods share the work. The first looks the key up in a
 * 72-entry table and falls back to one fixed pose for unknown keys. The second holds a separate
 * set of poses, most of them 1100 units out along local z. For unknown keys it hands off to the
 * third, which picks a pose by the object's own name instead of the key. None of them keeps state,
 * so they can be called in any order, and each pose that is found overwrites all three transform
 * values.
 */
using UnityEngine;

public partial class NameUtils:MonoBehaviour
{

    /// <summary>
    /// Applies the pose for transformName to go's local transform. The three vectors start at a
    /// fixed pose, and the switch replaces all three only when the key equals a case label exactly,
    /// compared ordinally and case-sensitively. The final three assignments then run for every
    /// non-null go. So a null key or an unlisted one such as "abc" gives position (-50, 40, 50),
    /// rotation (0, 135, 0) and scale 200.
    /// </summary>
    public static void setFoundTiYanGuanTransform(GameObject go, string transformName)
    {
        // p, r and s hold local position, Euler angles in degrees and scale. These zero values
        // never reach the transform: either the method returns on a null go, or they are
        // overwritten below.
        Vector3 p = Vector3.zero;
        Vector3 r = Vector3.zero;
        Vector3 s = Vector3.zero;
        // A null go returns at once, so nothing is changed and no exception is raised.
        if (go == null)
        {
            return;
        }

        // This is the fallback pose for keys that match no case. Every case below assigns all
        // three vectors, so none of these fallback values leaks into a matched pose.
        r = new Vector3(0f, 135f, 0f);
        p = new Vector3(-50f, 40f, 50f);
        s = new Vector3(200f, 200f, 200f);
  

        // The region labels number the cases 1 to 72 in order. A duplicate case label would not
        // compile, so each key maps to exactly one pose.
        switch (transformName)
        {
            #region #1-20
            // Rotation components above 180 act as negative angles, so 285.0004 about z is the
            // same orientation as about -75 degrees. The fractional parts on these angles differ
            // from whole degrees by less than a hundredth of a degree.
            case "haigui4":
                p = new Vector3(45f, -50f, -65f);
                r = new Vector3(5.000052f, 245.0006f, 285.0004f);
                s = new Vector3(310f, 310f, 310f);
                break;
            case "haigui3":
                p = new Vector3(-25f, -55f, -165f);
                r = new Vector3(345.0001f, 60.00041f, 115.0004f);
                s = new Vector3(425f, 425f, 425f);
                break;
            case "xiaochouyu":
                p = new Vector3(5f, 85f, -75f);
                r = new Vector3(355.0003f, 100.0004f, 55.00043f);
                s = new Vector3(280f, 280f, 280f);
                break;
            case "haima":
                p = new Vector3(-10f, 45f, -115f);
                r = new Vector3(315.0002f, 85.0002f, 95.00026f);
                s = new Vector3(290f, 290f, 290f);
                break;
            case "haima4":
                p = new Vector3(-50f, 40f, -125f);
                r = new Vector3(305.0002f, 90.00018f, 90.00024f);
                s = new Vector3(300f, 300f, 300f);
                break;
            case "haima6":
                p = new Vector3(-10f, 40f, -130f);
                r = new Vector3(330.0005f, 90.00034f, 90.0005f);
                s = new Vector3(305f, 305f, 305f);
                break;
            case "haitun3":
                p = new Vector3(50f, 40f, -55f);
                r = new Vector3(300.0005f, 310.0013f, 225.0014f);
                s = new Vector3(320f, 320f, 320f);
                break;
            case "shuangjisha":
                p = new Vector3(-65f, 0f, -80f);
                r = new Vector3(340.0004f, 105.0005f, 105.0005f);
                s = new Vector3(200f, 200f, 200f);
                break;
            case "ankang4":
                p = new Vector3(0f, 40f, -90f);
                r = new Vector3(345.0002f, 270.0012f, 280.0008f);
                s = new Vector3(220f, 220f, 220f);
                break;
            case "jianyu":
                p = new Vector3(-5f, 0f, -80f);
                r = new Vector3(325.0009f, 90.00122f, 85.00166f);
                s = new Vector3(185f, 185f, 185f);
                break;
            case "fufen9":
                p = new Vector3(0f, 40f, 0f);
                r = new Vector3(315.0002f, 240.0003f, 305.0002f);
                s = new Vector3(200f, 200f, 200f);
                break;
            case "haigui6":
                p = new Vector3(-80f, -50f, -55f);
                r = new Vector3(345.0003f, 125.0004f, 45.00051f);
                s = new Vector3(345f, 345f, 345f);
                break;
            case "xiaochouyu3":
                p = new Vector3(-55f, 80f, -45f);
                r = new Vector3(330.0001f, 265.0005f, 295.0002f);
                s = new Vector3(310f, 310f, 310f);
                break;
            case "shiziyu5":
                p = new Vector3(80f, 0f, -105f);
                r = new Vector3(305.0002f, 260.0004f, 295.0002f);
                s = new Vector3(300f, 300f, 300f);
                break;
            case "baofangfu":
                p = new Vector3(25f, 100f, -45f);
                r = new Vector3(315.0007f, 270.0011f, 275.0008f);
                s = new Vector3(180f, 180f, 180f);
                break;
            case "haima5":
                p = new Vector3(20f, 40f, -120f);
                r = new Vector3(330.0002f, 270.0009f, 270.0003f);
                s = new Vector3(310f, 310f, 310f);
                break;
            case "ankang3":
                p = new Vector3(-10f, 40f, -65f);
                r = new Vector3(340.0001f, 85.0002f, 75.00024f);
                s = new Vector3(210f, 210f, 210f);
                break;
            case "hetun":
                p = new Vector3(40f, 80f, -35f);
                r = new Vector3(325.0002f, 245.0005f, 270.0003f);
                s = new Vector3(245f, 245f, 245f);
                break;
            // ditie matches the fallback pose in position and scale. It differs only in its yaw,
            // 175.0001 instead of 135.
            case "ditie":
                p = new Vector3(-50f, 40f, 50f);
                r = new Vector3(0f, 175.0001f, 0f);
                s = new Vector3(200f, 200f, 200f);
                break;
            case "ankang5":
                p = new Vector3(55f, 25f, 30f);
                r = new Vector3(10.00017f, 265.0007f, 5.000024f);
                s = new Vector3(195f, 195f, 195f);
                break;
            #endregion
            #region #21-54
            // Many entries from here keep the fallback rotation (0, 135, 0) and change only
            // position and scale. For example, haigui yields position (-20, -50, 30) with scale
            // 380.
            case "haigui":
                p = new Vector3(-20f, -50f, 30f);
                r = new Vector3(0f, 135f, 0f);
                s = new Vector3(380f, 380f, 380f);
                break;
            case "ankang8":
                p = new Vector3(-15f, 40f, 15f);
                // 2.249717E-06 is effectively zero roll. The rotation is therefore a tilt of about
                // 5 degrees on x over the shared yaw of 135.
                r = new Vector3(5.000065f, 135f, 2.249717E-06f);
                s = new Vector3(285f, 285f, 285f);
                break;
            case "baofangfu4":
                p = new Vector3(55f, 100f, -35f);
                r = new Vector3(0f, 135f, 0f);
                s = new Vector3(520f, 520f, 520f);
                break;
            case "yewenyinjiao":
                p = new Vector3(-30f, 40f, 20f);
                r = new Vector3(0f, 135f, 0f);
                s = new Vector3(375f, 375f, 375f);
                break;
            case "hetun3":
                p = new Vector3(70f, 80f, -65f);
                r = new Vector3(0f, 135f, 0f);
                s = new Vector3(445f, 445f, 445f);
                break;
            case "xiaochouyu7":
                p = new Vector3(35f, 80f, -40f);
                r = new Vector3(0f, 135f, 0f);
                s = new Vector3(420f, 420f, 420f);
                break;
            case "shuangjisha5":
                p = new Vector3(-50f, 0f, 50f);
                r = new Vector3(0f, 135f, 0f);
                s = new Vector3(305f, 305f, 305f);
                break;
            case "fufen13":
                p = new Vector3(-35f, 40f, 40f);
                r = new Vector3(0f, 140f, 0f);
                s = new Vector3(255f, 255f, 255f);
                break;
            case "hujing":
                p = new Vector3(-30f, 40f, 20f);
                r = new Vector3(0f, 135f, 0f);
                s = new Vector3(305f, 305f, 305f);
                break;
            case "dabaisha":
                p = new Vector3(-50f, 40f, 35f);
                r = new Vector3(0f, 135f, 0f);
                s = new Vector3(280f, 280f, 280f);
                break;
            case "ankang":
                p = new Vector3(20f, 40f, 10f);
                r = new Vector3(0f, 155.0001f, 0f);
                s = new Vector3(175f, 175f, 175f);
                break;
            case "fufen8":
                p = new Vector3(5f, 40f, -30f);
                r = new Vector3(350.0003f, 280.0008f, 195.0007f);
                s = new Vector3(170f, 170f, 170f);
                break;
            case "fufen3":
                p = new Vector3(25f, 40f, -40f);
                // Unity applies Euler angles in z, x, y order. The roll of about 180 therefore
                // turns the object upside down about its local z axis before the yaw of about 305
                // is applied.
                r = new Vector3(2.136518E-07f, 305.0002f, 180.0011f);
                s = new Vector3(190f, 190f, 190f);
                break;
            case "haigui7":
                p = new Vector3(-45f, -50f, -85f);
                r = new Vector3(335.0001f, 30.00031f, 170.0002f);
                s = new Vector3(410f, 410f, 410f);
                break;
            case "haigui8":
                p = new Vector3(10f, -50f, 35f);
                r = new Vector3(2.134434E-06f, 305.0003f, 165.0002f);
                s = new Vector3(345f, 345f, 345f);
                break;
            case "wuzei2":
                p = new Vector3(-20f, -30f, 5f);
                r = new Vector3(-2.134434E-07f, 125.0003f, 5.000012f);
                s = new Vector3(205f, 205f, 205f);
                break;
            case "haigui2":
                p = new Vector3(-10f, -50f, -5f);
                r = new Vector3(350f, 145.0003f, 0f);
                s = new Vector3(285f, 285f, 285f);
                break;
            case "dabaisha2":
                p = new Vector3(15f, 40f, -25f);
                r = new Vector3(345.0001f, 140.0004f, 10.00002f);
                s = new Vector3(120f, 120f, 120f);
                break;
            case "yewenyinjiao1":
                p = new Vector3(0f, 40f, -35f);
                r = new Vector3(340.0002f, 140.0003f, 10.0f);
                s = new Vector3(160f, 160f, 160f);
                break;
            case "shiziyu2":
                p = new Vector3(10f, 0f, -30f);
                r = new Vector3(330.0002f, 140.0005f, 5.000121f);
                s = new Vector3(230f, 230f, 230f);
                break;
            case "shuangjisha2":
                p = new Vector3(-25f, 0f, -15f);
                r = new Vector3(350.0001f, 135.0003f, 5.00012f);
                s = new Vector3(145f, 145f, 145f);
                break;
            case "xiaochouyu2":
                p = new Vector3(10f, 80f, -50f);
                r = new Vector3(345.0001f, 120.0005f, 5.000093f);
                s = new Vector3(225f, 225f, 225f);
                break;
            case "hetun2":
                p = new Vector3(0f, 80f, -30f);
                r = new Vector3(345.0001f, 140.0005f, 5.00012f);
                s = new Vector3(170f, 170f, 170f);
                break;
            case "fufen2":
                p = new Vector3(0f, 40f, -15f);
                r = new Vector3(0f, 145.0003f, 0f);
                s = new Vector3(120f, 120f, 120f);
                break;
            case "hujing2":
                p = new Vector3(-35f, 40f, 0f);
                r = new Vector3(-3.201651E-07f, 135.0003f, 355.0001f);
                s = new Vector3(135f, 135f, 135f);
                break;
            case "lanjing2":
                p = new Vector3(0f, 40f, 10f);
                r = new Vector3(-2.134434E-07f, 130.0003f, 355.0001f);
                s = new Vector3(145f, 145f, 145f);
                break;
            case "haixiang1":
                p = new Vector3(5f, 80f, 15f);
                r = new Vector3(0f, 120.0003f, 0f);
                s = new Vector3(145f, 145f, 145f);
                break;
            case "haishi1":
                p = new Vector3(-5f, 40f, -25f);
                r = new Vector3(0f, 130.0003f, 0f);
                s = new Vector3(150f, 150f, 150f);
                break;
            case "haibao1":
                p = new Vector3(10f, 40f, -50f);
                r = new Vector3(340.0001f, 130.0004f, 10.00004f);
                s = new Vector3(155f, 155f, 155f);
                break;
            case "baofangfu2":
                p = new Vector3(0f, 100f, 10f);
                r = new Vector3(9.198018E-05f, 150.0001f, -1.071304E-07f);
                s = new Vector3(135f, 135f, 135f);
                break;
            case "haitun2":
                p = new Vector3(-10f, 40f, -20f);
                r = new Vector3(350.0001f, 135f, 4.999999f);
                s = new Vector3(140f, 140f, 140f);
                break;
            case "ankang2":
                p = new Vector3(5f, 40f, 40f);
                r = new Vector3(0f, 130.0003f, 0f);
                s = new Vector3(135f, 135f, 135f);
                break;
            case "haima1":
                // haima1 has the lowest y in this table, -125, while the other haima entries sit
                // at y 40 or 45. setLostTiYanGuanTransform gives it y -200 instead.
                p = new Vector3(-30f, -125f, 15f);
                r = new Vector3(320.0001f, 270.0042f, 3.789367E-05f);
                s = new Vector3(315f, 315f, 315f);
                break;
            case "haima3":
                p = new Vector3(-30f, 40f, 0f);
                r = new Vector3(340.0001f, 275.0005f, 350.0001f);
                s = new Vector3(265f, 265f, 265f);
                break;
            #endregion
            #region #55-72
            // kechenfquan repeats the fallback position and rotation exactly and changes only the
            // scale, 240 instead of 200.
            case "kechenfquan":
                p = new Vector3(-50f, 40f, 50f);
                r = new Vector3(0f, 135f, 0f);
                s = new Vector3(240f, 240f, 240f);
                break;
            case "zhangyu1":
                p = new Vector3(80f, 40f, -140f);
                // An x angle of exactly 270 tilts the forward axis straight up. At that angle yaw
                // and roll turn about the same axis, so reading localEulerAngles back can return a
                // different but equivalent triple.
                r = new Vector3(270f, 140.0006f, 0f);
                s = new Vector3(400f, 400f, 400f);
                break;
            case "hujing5":
                p = new Vector3(35f, 35f, -60f);
                r = new Vector3(309.9996f, 270.0021f, 270.0004f);
                s = new Vector3(220f, 220f, 220f);
                break;
            case "shuangjisha1":
                p = new Vector3(15f, 0f, -30f);
                r = new Vector3(285.0003f, 130.0005f, 25.00035f);
                s = new Vector3(380f, 380f, 380f);
                break;
            case "baofangfu1":
                p = new Vector3(0f, 100f, 0f);
                r = new Vector3(285.0002f, 265.0014f, 315.0002f);
                s = new Vector3(460f, 460f, 460f);
                break;
            case "lanjing1":
                p = new Vector3(175f, 40f, -85f);
                r = new Vector3(1.707547E-06f, 250.0007f, 305.0002f);
                s = new Vector3(505f, 505f, 505f);
                break;
            case "haima2":
                p = new Vector3(-50f, 40f, -300f);
                r = new Vector3(310.0002f, 95.00027f, 75.00043f);
                s = new Vector3(495f, 495f, 495f);
                break;
            case "hujing1":
                p = new Vector3(55f, 40f, 15f);
                r = new Vector3(315.0002f, 245.0004f, 290.0002f);
                s = new Vector3(460f, 460f, 460f);
                break;
            case "xiaochouyu1":
                p = new Vector3(95f, 80f, -115f);
                r = new Vector3(310.0005f, 250.002f, 295.0005f);
                s = new Vector3(610f, 610f, 610f);
                break;
            case "dabaisha1":
                p = new Vector3(-80f, 40f, -170f);
                r = new Vector3(315.0007f, 95.00077f, 85.00063f);
                s = new Vector3(550f, 550f, 550f);
                break;
            case "haitun1":
                p = new Vector3(-130f, 40f, -50f);
                r = new Vector3(295.0005f, 115.0003f, 70.00011f);
                s = new Vector3(595f, 595f, 595f);
                break;
            case "haigui1":
                p = new Vector3(-150f, -50f, -140f);
                r = new Vector3(320.0001f, 265.0008f, 330.0001f);
                s = new Vector3(620f, 620f, 620f);
                break;
            case "jianyu1":
                p = new Vector3(-5f, 0f, -225f);
                r = new Vector3(300.0003f, 255.0007f, 295.0003f);
                // jianyu1 has the largest scale in the table, 830, which is more than four times
                // the fallback scale of 200.
                s = new Vector3(830f, 830f, 830f);
                break;
            case "hetun1":
                p = new Vector3(-70f, 15f, -140f);
                r = new Vector3(295.0006f, 115.0004f, 65.00051f);
                s = new Vector3(450f, 450f, 450f);
                break;
            case "ankang1":
                p = new Vector3(90f, 40f, -100f);
                r = new Vector3(305.0005f, 220.0009f, 330.0001f);
                s = new Vector3(415f, 415f, 415f);
                break;
            case "shiziyu1":
                p = new Vector3(-30f, 0f, -90f);
                r = new Vector3(300.0005f, 130.0002f, 40.00019f);
                s = new Vector3(475f, 475f, 475f);
                break;
            case "fufen1":
                p = new Vector3(-40f, 40f, 50f);
                r = new Vector3(315.0003f, 225.0004f, 1.690377E-05f);
                s = new Vector3(285f, 285f, 285f);
                break;
            case "haigui5":
                p = new Vector3(15f, -50f, -85f);
                r = new Vector3(335.0004f, 275.0008f, 295.0005f);
                s = new Vector3(315f, 315f, 315f);
                break;
            #endregion
        }


        // These writes run for any non-null go, whether or not the key matched. Setting
        // localEulerAngles replaces the whole local rotation, so no part of an earlier pose
        // remains.
        go.transform.localPosition = p;
        go.transform.localEulerAngles = r;
        // Every scale in this method has three equal components, so the object keeps its
        // proportions relative to its parent.
        go.transform.localScale = s;

        

    }

    /// <summary>
    /// Applies a second set of poses keyed by transformName. Unlike setFoundTiYanGuanTransform,
    /// each matching case writes to the transform inside its own branch. A null or unmatched key
    /// goes to setDefalultTiYanGuanTransform, which switches on go.name rather than on the key.
    /// Every key handled here also has an entry in setFoundTiYanGuanTransform, so one string can
    /// move the same object between the two poses depending on which method is called.
    /// </summary>
    public static void setLostTiYanGuanTransform(GameObject go, string transformName)
    {
        Vector3 p = new Vector3(0f, -130f, 1100f);
        Vector3 r = new Vector3(0f, 135f, 0f);
        Vector3 s = new Vector3(450f, 450f, 450f);


        // The null check comes before the switch. This means the default branch only passes a
        // non-null object to the fallback method, which reads its name without a check of its own.
        if (go == null)
        {
            return;
        }

        // Matching is ordinal, so "Haima" or "haima " with a trailing space matches nothing and
        // reaches the default branch.
        switch (transformName)
        {
            // Most poses here sit at local z 1100 with larger scales, while
            // setFoundTiYanGuanTransform uses z between -300 and 50. For example, haigui4 goes
            // from scale 310 there to 640 here.
            case "haigui4":

                p = new Vector3(-15f, -100f, 1100f);
                r = new Vector3(0f, 115.0002f, 0f);
                s = new Vector3(640f, 640f, 640f);

                // The writes sit inside each case rather than after the switch. The default branch
                // hands the object to another method, and writes placed after the switch would
                // overwrite the pose that method applies.
                go.transform.localPosition = p;
                go.transform.localEulerAngles = r;
                go.transform.localScale = s;

                break;
            case "haigui3":

                p = new Vector3(0f, -100f, 1100f);
                r = new Vector3(0f, 120.0002f, 0f);
                s = new Vector3(630f, 630f, 630f);

                go.transform.localPosition = p;
                go.transform.localEulerAngles = r;
                go.transform.localScale = s;

                break;
            case "xiaochouyu":

                p = new Vector3(65f, 0f, 1100f);
                r = new Vector3(0f, 120f, 0f);
                s = new Vector3(555f, 555f, 555f);

                go.transform.localPosition = p;
                go.transform.localEulerAngles = r;
                go.transform.localScale = s;

                break; 
            // haima, haima4 and haima6 share one pose. haima1, haima5, haima3 and haima2 differ
            // from it only in y, at -200, -210, -210 and -225.
            case "haima":

                p = new Vector3(0f, -190f, 1100f);
                r = new Vector3(0f, 145f, 0f);
                s = new Vector3(750f, 750f, 750f);

                go.transform.localPosition = p;
                go.transform.localEulerAngles = r;
                go.transform.localScale = s;

                break;
            case "haima4":

              
                p = new Vector3(0f, -190f, 1100f);
                r = new Vector3(0f, 145f, 0f);
                s = new Vector3(750f, 750f, 750f);

                go.transform.localPosition = p;
                go.transform.localEulerAngles = r;
                go.transform.localScale = s;

                break;
            case "haima6":

                p = new Vector3(0f, -190f, 1100f);
                r = new Vector3(0f, 145f, 0f);
                s = new Vector3(750f, 750f, 750f);

                go.transform.localPosition = p;
                go.transform.localEulerAngles = r;
                go.transform.localScale = s;

                break;
            case "haitun3":

                // 350.0001 is a tilt of about -10 degrees on x, and 8.669443E-07 on z is
                // effectively zero.
                p = new Vector3(-25f, 0f, 1100f);
                r = new Vector3(350.0001f, 130f, 8.669443E-07f);
                s = new Vector3(400f, 400f, 400f);

                go.transform.localPosition = p;
                go.transform.localEulerAngles = r;
                go.transform.localScale = s;

                break; 
            case "shiziyu5":

                p = new Vector3(60f, -180f, 1100f);
                r = new Vector3(345f, 120f, 4.419457E-07f);
                s = new Vector3(630f, 630f, 630f);

                go.transform.localPosition = p;
                go.transform.localEulerAngles = r;
                go.transform.localScale = s;

                break;
            case "haima5":

                p = new Vector3(0f, -210f, 1100f);
                r = new Vector3(0f, 145f, 0f);
                s = new Vector3(750f, 750f, 750f);

                go.transform.localPosition = p;
                go.transform.localEulerAngles = r;
                go.transform.localScale = s;

                break;
            case "hetun":

                p = new Vector3(50f, 0f, 1100f);
                r = new Vector3(0f, 120f, 0f);
                s = new Vector3(475f, 475f, 475f);

                go.transform.localPosition = p;
                go.transform.localEulerAngles = r;
                go.transform.localScale = s;

                break;
            // ditie has the highest y here, 175. It is also the only pose here with a yaw outside
            // 115 to 145, at about 40.
            case "ditie":

                p = new Vector3(10f, 175f, 1100f);
                r = new Vector3(340.0002f, 40.00106f, 0.001031222f);
                s = new Vector3(355f, 355f, 355f);

                go.transform.localPosition = p;
                go.transform.localEulerAngles = r;
                go.transform.localScale = s;

                break;
            case "haitun2":

                // haitun2 places the object at z 15 with scale 135, rather than at z 1100. Its
                // setFoundTiYanGuanTransform pose is (-10, 40, -20) at scale 140, so switching
                // between the two moves it only slightly.
                p = new Vector3(-5f, 40f, 15f);
                r = new Vector3(0f, 130.0003f, 0f);
                s = new Vector3(135f, 135f, 135f);

                go.transform.localPosition = p;
                go.transform.localEulerAngles = r;
                go.transform.localScale = s;

                break;
            case "haima1":
                
                p = new Vector3(0f, -200f, 1100f);
                r = new Vector3(0f, 145f, 0f);
                s = new Vector3(750f, 750f, 750f);

                go.transform.localPosition = p;
                go.transform.localEulerAngles = r;
                go.transform.localScale = s;

                break; 
            case "haima3":

                p = new Vector3(0f, -210f, 1100f);
                r = new Vector3(0f, 145f, 0f);
                s = new Vector3(750f, 750f, 750f);

                go.transform.localPosition = p;
                go.transform.localEulerAngles = r;
                go.transform.localScale = s;

                break;
            case "haima2":

                p = new Vector3(0f, -225f, 1100f);
                r = new Vector3(0f, 145f, 0f);
                s = new Vector3(750f, 750f, 750f);

                go.transform.localPosition = p;
                go.transform.localEulerAngles = r;
                go.transform.localScale = s;

                break;
            case "hetun1":

                // hetun1 gives exactly the pose the fallback gives an object named hetun: (45, 0,
                // 1100), yaw 120 and scale 400.
                p = new Vector3(45f, 0f, 1100f);
                r = new Vector3(0f, 120f, 0f);
                s = new Vector3(400f, 400f, 400f);

                go.transform.localPosition = p;
                go.transform.localEulerAngles = r;
                go.transform.localScale = s;

                break;

            // Any other key lands here, including null. For example, key "dabaisha" has no case
            // here, so an object named "dabaisha" receives (-30, 0, 1100), rotation (-7, 126, 0)
            // and scale 400 from the fallback. The same key on an object with a name the fallback
            // does not list leaves its transform as it was.
            default:
                setDefalultTiYanGuanTransform(go);
                break;
        }
    }

    /// <summary>
    /// Picks a pose from animal.name, not from any key. The switch has no default, so a name that
    /// matches no case leaves the transform untouched. Names must match exactly and
    /// case-sensitively, so a name with any extra suffix finds no pose. animal must be non-null,
    /// because its name is read first.
    /// </summary>
    public static void setDefalultTiYanGuanTransform(GameObject animal)
    {
        #region #Transform of animals
        // This list and setLostTiYanGuanTransform's cases overlap on xiaochouyu, haima and hetun.
        // These entries are reached through that method only when the key differs from the name.
        // For example, key "haima7" on an object named "haima" gives y -100, while key "haima"
        // gives y -190.
        switch (animal.name)
        {
            case "xiaochouyu":

                animal.transform.localPosition = new Vector3(40f, 0f, 1100f);
                animal.transform.localEulerAngles = new Vector3(0f, 120f, 0f);
                animal.transform.localScale = new Vector3(500f, 500f, 500f);
                break;

            case "dabaisha":

                animal.transform.localPosition = new Vector3(-30f, 0f, 1100f);
                // Negative angles are written directly here. An x of -7 is the same tilt as 353,
                // the form setFoundTiYanGuanTransform uses.
                animal.transform.localEulerAngles = new Vector3(-7f, 126f, 0f);
                animal.transform.localScale = new Vector3(400f, 400f, 400f);
                break;

            case "haibao":

                // haibao alone sits at z 750 with y 250, which makes it both the nearest and the
                // highest pose in this list.
                animal.transform.localPosition = new Vector3(0f, 250f, 750f);
                animal.transform.localEulerAngles = new Vector3(-8f, 135f, -8f);
                animal.transform.localScale = new Vector3(300f, 300f, 300f);
                break;

            case "fufen":

                animal.transform.localPosition = new Vector3(0f, -200f, 1400f);
                animal.transform.localEulerAngles = new Vector3(0f, 120f, 0f);
                animal.transform.localScale = new Vector3(500f, 500f, 500f);
                break;

            case "haima":

                animal.transform.localPosition = new Vector3(0f, -100f, 1100f);
                animal.transform.localEulerAngles = new Vector3(0f, 145f, 0f);
                animal.transform.localScale = new Vector3(750f, 750f, 750f);
                break;

            case "haishi":

                animal.transform.localPosition = new Vector3(0f, 0f, 1100f);
                animal.transform.localEulerAngles = new Vector3(0f, 135f, 0f);
                animal.transform.localScale = new Vector3(400f, 400f, 400f);
                break;

            case "hetun":

                animal.transform.localPosition = new Vector3(45f, 0f, 1100f);
                animal.transform.localEulerAngles = new Vector3(0f, 120f, 0f);
                animal.transform.localScale = new Vector3(400f, 400f, 400f);
                break;

            case "baofangfu":

                animal.transform.localPosition = new Vector3(0f, 0f, 1100f);
                animal.transform.localEulerAngles = new Vector3(0f, 120f, 0f);
                animal.transform.localScale = new Vector3(400f, 400f, 400f);
                break;

            case "haitun":

                animal.transform.localPosition = new Vector3(-100f, 0f, 1100f);
                animal.transform.localEulerAngles = new Vector3(-10f, 120f, 0f);
                animal.transform.localScale = new Vector3(400f, 400f, 400f);
                break;

            case "shuangjisha":

                animal.transform.localPosition = new Vector3(-80f, 0f, 1100f);
                animal.transform.localEulerAngles = new Vector3(0f, 120f, 0f);
                animal.transform.localScale = new Vector3(360f, 360f, 360f);
                break;

            case "wuzei":

                animal.transform.localPosition = new Vector3(0f, 0f, 1100f);
                animal.transform.localEulerAngles = new Vector3(0f, 120f, 0f);
                animal.transform.localScale = new Vector3(400f, 400f, 400f);
                break;

            case "yewenyinjiao":

                animal.transform.localPosition = new Vector3(-40f, 0f, 1100f);
                animal.transform.localEulerAngles = new Vector3(0f, 120f, 0f);
                animal.transform.localScale = new Vector3(500f, 500f, 500f);
                break;

            case "haixiang":

                animal.transform.localPosition = new Vector3(0f, 0f, 1100f);
                animal.transform.localEulerAngles = new Vector3(1.38f, 135f, -3.2f);
                animal.transform.localScale = new Vector3(400f, 400f, 400f);
                break;

            case "hujing":

                animal.transform.localPosition = new Vector3(-30f, 0f, 1100f);
                animal.transform.localEulerAngles = new Vector3(-15f, 135f, 0f);
                animal.transform.localScale = new Vector3(400f, 400f, 400f);
                break;

            case "lanjing":

                // lanjing sits farthest out, at z 1500, and the -0 on z is the same rotation as 0.
                animal.transform.localPosition = new Vector3(0f, -100f, 1500f);
                animal.transform.localEulerAngles = new Vector3(5f, 133f, -0f);
                animal.transform.localScale = new Vector3(600f, 600f, 600f);
                break;

            case "jianyu":

                animal.transform.localPosition = new Vector3(0f, 0f, 1100f);
                animal.transform.localEulerAngles = new Vector3(0f, 120f, 0f);
                animal.transform.localScale = new Vector3(400f, 400f, 400f);
                break;

            case "haigui":

                animal.transform.localPosition = new Vector3(-20f, -100f, 1100f);
                animal.transform.localEulerAngles = new Vector3(0f, 120f, 0f);
                animal.transform.localScale = new Vector3(600f, 600f, 600f);
                break;

            case "zhangyu":

                animal.transform.localPosition = new Vector3(65f, -30f, 1100f);
                animal.transform.localEulerAngles = new Vector3(0f, 145f, 0f);
                animal.transform.localScale = new Vector3(400f, 400f, 400f);
                break;

            case "ankang":

                animal.transform.localPosition = new Vector3(0f, -60f, 1100f);
                animal.transform.localEulerAngles = new Vector3(0f, 104f, 0f);
                animal.transform.localScale = new Vector3(400f, 400f, 400f);
                break;

            // shiziyu and fufen are the lowest poses here, at y -180 and -200. shiziyu also has
            // the second largest scale in this list, 560, after haima at 750.
            case "shiziyu":

                animal.transform.localPosition = new Vector3(100f, -180f, 1100f);
                animal.transform.localEulerAngles = new Vector3(-15f, 120f, 0f);
                animal.transform.localScale = new Vector3(560f, 560f, 560f);
                break;
        }
        #endregion
    }

   

}
