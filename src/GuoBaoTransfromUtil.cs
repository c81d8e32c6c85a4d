/*
 * Holds two fixed per-name tables of local position, Euler rotation and scale, and applies one of
 * them to a GameObject's transform by matching the object's exact name. ResetTransfrom uses the
 * first table and also returns the position it set; RestStaticTransfrom uses the second table and
 * returns nothing. Both overwrite all three local values at once, so any earlier local placement
 * of the object is lost. A name missing from a table gives the object zero position, zero rotation
 * and unit scale.
 */
using EasyAR;
using System.Collections.Generic;
using UnityEngine;

public class GuoBaoTransfromUtil : MonoBehaviour
{

    static Dictionary<string, int> pt;
    static Dictionary<string, int> pu;

    /// <summary>
    /// Places obj using the first table. The match is exact and case-sensitive, so an instance
    /// whose name gained a suffix, such as the "(Clone)" Unity adds on Instantiate, falls through
    /// to the defaults. The returned vector equals the localPosition just assigned, e.g. (-0.09, 0,
    /// 0.53) for bookOne_TYJY_Three.
    /// </summary>
    public static Vector3 ResetTransfrom(GameObject obj)
    {
        // These defaults stay when no case matches: the object ends at its parent's origin,
        // unrotated, at scale 1.
        Vector3 pos = UnityEngine.Vector3.zero;
        Vector3 scale = Vector3.one;
        Vector3 rotation = Vector3.zero;
        switch (obj.name)
        {
            // This table sets only the y rotation, so each entry turns the object about its
            // parent's up axis; here that is 181.44 degrees, with a uniform scale of 1.08.
            case "bookOne_About":
                pos = new Vector3(0.0f, 0.0f, 0.0f);
                rotation = new Vector3(0, 181.44f, 0);
                scale = Vector3.one * 1.08f;
                break;
            case "bookOne_TYJY_One":
                pos = new Vector3(0.0f, 0.0f, 0.0f);
                rotation = new Vector3(0, 267.88f, 0);
                scale = Vector3.one * 0.59f;
                break;
            case "bookOne_TYJY_Two":
                pos = new Vector3(0.0f, 0f, 0f);
                rotation = new Vector3(0, 0, 0);
                scale = Vector3.one * 0.5f;
                break;
            case "bookOne_TYJY_Three":
                // The values go to localPosition, so they are in the parent's units; this entry
                // shifts the object -0.09 on x and 0.53 on z.
                pos = new Vector3(-0.09f, 0f, 0.53f);
                rotation = new Vector3(0, 179.99f, 0);
                scale = Vector3.one * 0.50f;
                break;
            case "bookOne_GameA_LiuBei":
                pos = new Vector3(0.0f, 0f, 0f);
                rotation = new Vector3(0, 178.78f, 0);
                scale = Vector3.one * 0.5f;

                break;
            case "bookOne_GameA_GuanYu":
                pos = new Vector3(0.0f, 0f, 0f);
                rotation = new Vector3(0, 180.6f, 0);
                scale = Vector3.one * 0.5f;

                break;
            case "bookOne_GameA_ZhangFei":
                pos = new Vector3(0.0f, 0f, 0f);
                rotation = new Vector3(0, 180.34f, 0);
                scale = Vector3.one * 0.5f;

                break;
            case "bookOne_WMZK_One":
                pos = new Vector3(-0.9f, 0f, 0f);
                rotation = new Vector3(0, 136f, 0);
                scale = Vector3.one * 0.6f;

                break;
            case "bookOne_WMZK_Two":
                pos = new Vector3(-0.08f, 0f, 0.01f);
                rotation = new Vector3(0, 89.81f, 0);
                scale = Vector3.one * 0.24f;

                break;
            case "bookOne_WMZK_Three":
                pos = new Vector3(0f, 0f, 0f);
                rotation = new Vector3(0, 187.48f, 0);
                scale = Vector3.one * 0.17f;

                break;
            case "bookOne_GameB_right":
                pos = new Vector3(0.0f, 0f, 0f);
                rotation = new Vector3(0, 0, 0);
                scale = Vector3.one * 0.5f;

                break;
            case "bookOne_GameB_wrong":
                pos = new Vector3(-0.09f, 0.12f, 0f);
                rotation = new Vector3(0, 0, 0);
                scale = Vector3.one * 0.74f;
                break;
            case "bookOne_ZJLYX_One":
                pos = new Vector3(-0.16f, 0f, -0.34f);
                rotation = new Vector3(0, 236.7f, 0);
                scale = Vector3.one * 0.36f;
                break;
            case "bookOne_ZJLYX_Two":
                pos = new Vector3(-0.25f, 0f, -0.26f);
                rotation = new Vector3(0, 180.29f, 0);
                scale = Vector3.one * 0.31f;
                break;
            case "bookOne_ZJLYX_Three":
                pos = new Vector3(0.01f, 0f, -0.1f);
                rotation = new Vector3(0, 133.42f, 0);
                scale = Vector3.one * 0.10f;
                break;
            case "bookOne_GameC_right":
                pos = new Vector3(0.0f, 0f, 0f);
                rotation = new Vector3(0, 0, 0);
                scale = Vector3.one * 0.5f;
                break;
            case "bookOne_GGZJ_One":
                pos = new Vector3(0.01f, 0f, 0.07f);
                rotation = new Vector3(0, 89.95f, 0);
                scale = Vector3.one * 0.31f;
                break;
            case "bookOne_GGZJ_Two":
                pos = new Vector3(-0.02f, 0f, -0.29f);
                rotation = new Vector3(0, 178.88f, 0);
                scale = Vector3.one * 0.10f;
                break;
            case "bookOne_GGZJ_Three":
                pos = new Vector3(0.0f, 0f, 0f);
                rotation = new Vector3(0, 267.68f, 0);
                scale = Vector3.one * 0.15f;
                break;
            // The four bookOne_GameD names fall through to one shared entry, so changing it moves
            // all four together. Its scale is non-uniform: 0.3151875 by 0.3 by 0.345.
            case "bookOne_GameD_C":
            case "bookOne_GameD_A":

            case "bookOne_GameD_B":
            case "bookOne_GameD_D":
                pos = new Vector3(-0.26f, 0f, 0.5f);
                rotation = new Vector3(0, 0, 0);
                scale = new Vector3(0.3151875f, 0.3f, 0.345f);
                break;
            case "bookOne_Video":
                pos = new Vector3(0.0f, 0f, 0f);
                rotation = new Vector3(0, 0, 0);
                scale = Vector3.one * 1.24f;
                break;
            case "bookOne_Map":
                pos = new Vector3(0.48f, -0.02f, -0.04f);
                rotation = Vector3.zero;
                // bookOne_Map and bookOne_Map1 differ in both position and scale here, but the
                // second table gives them one identical entry.
                scale = new Vector3(0.2096715f, 0.2f, 0.18317f);
                break;
            case "bookOne_Map1":
                pos = new Vector3(-0.42f, -0.02f, -0.02f);
                rotation = Vector3.zero;
                scale = new Vector3(0.1971336f, 0.18f, 0.170117f);
                break;
        }
        // These assignments run even when no case matched, so an unknown name is actively reset to
        // the defaults rather than left as it was.
        obj.transform.localPosition = pos;
        obj.transform.localEulerAngles = rotation;
        obj.transform.localScale = scale;
        return pos;
    }

    /// <summary>
    /// Places obj using the second table, which covers the same names as the first but with
    /// different values. For example, bookOne_About gets scale 3.07 here instead of 1.08, and
    /// rotation 180.57 instead of 181.44. Nothing is returned, so a caller that needs the position
    /// must read obj.transform.localPosition afterwards.
    /// </summary>
    public static void RestStaticTransfrom(GameObject obj)
    {
        Vector3 pos = UnityEngine.Vector3.zero;
        Vector3 scale = Vector3.one;
        Vector3 rotation = Vector3.zero;
        // Uses the same exact-name matching as ResetTransfrom; a renamed object receives the
        // defaults set just above.
        switch (obj.name)
        {
            case "bookOne_About":
                pos = new Vector3(0.0f, 0.0f, 0.0f);
                rotation = new Vector3(0f,180.57f, 0);
                scale = Vector3.one * 3.07f;
                break;
            case "bookOne_TYJY_One":
                pos = new Vector3(0.14f, -0.03f, 0.00f);
                rotation = new Vector3(0,272.24f, 0);
                scale = Vector3.one * 1.16f;
                break;
            case "bookOne_TYJY_Two":
                pos = new Vector3(0,0f, 0f);
                rotation = new Vector3(0, 0, 0);
                scale = Vector3.one * 1f;
                break;
            case "bookOne_TYJY_Three":
                pos = new Vector3(0.01f, 0.69f, 0f);
                rotation = new Vector3(0, 179.52f, 0);
                scale = Vector3.one * 1f;
                break;
            case "bookOne_GameA_LiuBei":
                pos = new Vector3(-0.01f, -0.17f, 0f);
                rotation = new Vector3(0f, 182.97f, 0);
                scale = Vector3.one * 1.27f;
                break;
            case "bookOne_GameA_GuanYu":
                pos = new Vector3(0f, 0f, 0);
                rotation = new Vector3(0f, 181.82f, 0);
                scale = Vector3.one * 1.22f;
                break;
            case "bookOne_GameA_ZhangFei":
                pos = new Vector3(0, 0f, 0);
                rotation = new Vector3(0f, 185.59f, 0);
                scale = Vector3.one * 1.11f;
                break;
            case "bookOne_WMZK_One":
                pos = new Vector3(0.55f, 0f, 0);
                rotation = new Vector3(0f, 152.5f, 0);
                scale = Vector3.one * 0.58f;
                break;
            case "bookOne_WMZK_Two":
                pos = new Vector3(-0.01f, 0f, 0);
                rotation = new Vector3(0, 90.72f, 0);
                scale = Vector3.one * 0.7f;
                break;
            case "bookOne_WMZK_Three":
                pos =new Vector3(0f, 0f, 0f);
                rotation = new Vector3(0f, 200.83f, 0);
                scale = Vector3.one * 0.62f;
                break;
            // This entry and bookOne_GameB_wrong match their first-table entries exactly, so
            // either method leaves these objects in the same place.
            case "bookOne_GameB_right":
                pos = new Vector3(0.0f, 0f, 0);
                rotation = new Vector3(0f, 0, 0);
                scale = Vector3.one * 0.5f;
                break;
            case "bookOne_GameB_wrong":
                pos = new Vector3(-0.09f, 0.12f, 0f);
                rotation = new Vector3(0, 0, 0);
                scale = Vector3.one * 0.74f;
                break;
            case "bookOne_ZJLYX_One":
                pos = new Vector3(-0.61f,-0.4f, 0f);
                rotation = new Vector3(0, 251.14f, 0);
                scale = Vector3.one * 0.92f;
                break;
            case "bookOne_ZJLYX_Two":
                pos = new Vector3(-0.55f, -0.16f, 0f);
                rotation = new Vector3(0, 179.05f, 0);
                scale = Vector3.one * 1.16f;
                break;
            case "bookOne_ZJLYX_Three":
                pos = new Vector3(0.00f, 0f, -0.00f);
                rotation = new Vector3(0, 176.89f, 0);
                scale = Vector3.one * 0.74f;
                break;
            case "bookOne_GameC_right":
                pos = new Vector3(0.1f, -0.01f, 0f);
                rotation = new Vector3(0, 33.93f, 0);
                scale = Vector3.one * 1.09f;
                break;
            case "bookOne_GGZJ_One":
                pos = new Vector3(0.12f, -0.01f, 0f);
                rotation = new Vector3(0, 93.50f, 0);
                scale = Vector3.one * 1f;
                break;
            case "bookOne_GGZJ_Two":
                pos = new Vector3(0.00f, 0f, 0.00f);
                rotation = new Vector3(0, 180.37f, 0);
                scale = Vector3.one * 0.27f;
                break;
            case "bookOne_GGZJ_Three":
                pos = new Vector3(0.06f, 0.24f, 0f);
                rotation = new Vector3(0, 262.25f, 0);
                scale = Vector3.one * 0.43f;
                break;
            case "bookOne_GameD_C":
            case "bookOne_GameD_A":

            case "bookOne_GameD_B":
            case "bookOne_GameD_D":
                // The shared GameD entry here uses a uniform scale of 0.41 and a y rotation of
                // 304.19, in place of the first table's non-uniform scale.
                pos = new Vector3(0.00f, 0.35f, 0);
                rotation = new Vector3(0, 304.19f, 0);
                scale = Vector3.one * 0.41f;
                break;
            case "bookOne_Video":
                pos = new Vector3(0.0f, 0.0f, 0.0f);
                // Entries from here on also rotate about x; when localEulerAngles is read back,
                // Unity may report the -90 degrees as 270.
                rotation = new Vector3(-90, 0, 0);
                // The z scale 90.0f/1000 evaluates to 0.09, half of the 0.18 used on x and y.
                scale = new Vector3(0.18f, 0.18f, 90.0f/1000);
                break;
            case "bookOne_Map":
                pos = new Vector3(-0.62f, 0.00f, .00f);
                rotation = new Vector3(-40f, 0, 0);
                // 270.0f/1000 is 0.27, so the map ends up 0.3 by 0.3 by 0.27. Map1 below is
                // identical, so both names land in the same spot with the same tilt.
                scale = new Vector3(0.3f, 0.3f, 270.0f / 1000);
                break;
            case "bookOne_Map1":
                pos = new Vector3(-0.62f, 0.00f, 0.00f);
                rotation = new Vector3(-40f, 0, 0);
                scale = new Vector3(0.3f, 0.3f, 270.0f / 1000);
                break;
        }
        // Position, rotation and scale are separate local properties, so the order of these three
        // assignments does not change the result.
        obj.transform.localPosition = pos;
        obj.transform.localEulerAngles = rotation;
        obj.transform.localScale = scale;
    }

}
