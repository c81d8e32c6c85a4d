/*
 * Places a model and the shared camera in fixed local poses chosen by the model's name, then saves
 * the model's resulting scale and screen offsets into GameManager statics. setStaticTransfrom
 * first asks NameUtils.getAnimalType for the model's category. For four categories it moves the
 * object named MonoCamera; the Sky category calls resetModelPos instead. It then turns on the mesh
 * renderers under the model and applies a shared default pose. After that it either hands off to
 * setLostTiYanGuanTransform when the asset type is TIYANGUAN, or overrides the pose from a
 * per-name table. Both paths end by writing the same three GameManager fields.
 */
using UnityEngine;
using System;
using DG.Tweening;

public partial class NameUtils : MonoBehaviour {

    /// <summary>
    /// 各分类模型 局部坐标
    /// </summary>
    public static void setStaticTransfrom(GameObject animal)
    {
        // The category string only decides the camera step below; the renderer and pose steps run
        // for every category. Equals is called on the returned value, so getAnimalType must not
        // return null here. If it does, the call throws NullReferenceException before anything is
        // moved.
        string type = NameUtils.getAnimalType(animal.name);
        // String.Equals is ordinal and case-sensitive, so a category spelled "insect" matches none
        // of the branches and leaves the camera where it was. Any category other than the five
        // named ones skips this chain and goes straight to enabling renderers.
        if (type.Equals("Insect"))
        {
            // GameObject.Find only searches active objects with this exact name. If no active
            // MonoCamera exists, it returns null and the chained member access throws, which ends
            // the method before the model is posed. The Insect camera pose differs from the Ocean,
            // Traffic and Fruit poses only in height: y is 660 here against 780 there, with x, z
            // and rotation the same.
            Transform camera = GameObject.Find("MonoCamera").gameObject.transform;
            camera.localPosition = new Vector3(-152, 660, -42);
            // Assigning localEulerAngles replaces the whole local rotation, so any earlier camera
            // rotation is discarded rather than added to.
            camera.localEulerAngles = new Vector3(31f, 8.5f, 7.2f);

        }
        else if (type.Equals("Ocean"))
        {
            // Ocean, Traffic and Fruit all use one camera pose: position (-152, 780, -42) with
            // rotation (31, 8.5, 7.2). Editing one of these three branches without the others
            // makes those categories frame their models differently.
            Transform camera =  GameObject.Find("MonoCamera").gameObject.transform;
            camera.localPosition = new Vector3(-152, 780, -42);
            camera.localEulerAngles = new Vector3(31f, 8.5f, 7.2f);
        }
        else if (type.Equals("Sky"))
        {
            // Sky is the only listed category that leaves MonoCamera untouched and passes the
            // model to resetModelPos instead. The localScale, localEulerAngles and localPosition
            // assignments further down always run, so whatever this call writes to those three
            // properties is overwritten afterwards.
            resetModelPos(animal);
        }
        else if (type.Equals("Traffic"))
        {
            // Traffic repeats the Ocean camera position and rotation exactly.
            Transform camera = GameObject.Find("MonoCamera").gameObject.transform;
            camera.localPosition = new Vector3(-152, 780, -42);
            camera.localEulerAngles = new Vector3(31f, 8.5f, 7.2f);
        }
        else if (type.Equals("Fruit"))
        {
            // Fruit also repeats the Ocean camera position and rotation exactly.
            Transform camera = GameObject.Find("MonoCamera").gameObject.transform;
            camera.localPosition = new Vector3(-152, 780, -42);
            camera.localEulerAngles = new Vector3(31f, 8.5f, 7.2f);
        }
        // Called without an argument, GetComponentsInChildren includes the model's own object but
        // skips components on inactive children, so renderers under a disabled child keep their
        // current state. Renderers are enabled before any positioning and for every asset type,
        // including TIYANGUAN, which returns later.
        SkinnedMeshRenderer[] skins = animal.GetComponentsInChildren<SkinnedMeshRenderer>();
        for (int i = 0; i < skins.Length; i++)
        {
            // Only the renderer component is switched on; the active state of each GameObject is
            // left unchanged. An empty array simply skips the loop.
            skins[i].enabled = true;
        }
        // MeshRenderer needs its own loop because SkinnedMeshRenderer does not derive from
        // MeshRenderer. A model that mixes skinned and static meshes only becomes fully visible
        // once both loops have run.
        MeshRenderer[] mesh = animal.GetComponentsInChildren<MeshRenderer>();
        for (int i = 0; i < mesh.Length; i++)
        {
            mesh[i].enabled = true;
        }

        {	
            // This default pose is applied to every model before any override: uniform scale 450,
            // yaw 135 degrees and position (0, -130, 1100). Names missing from the table below
            // keep exactly these values. Table entries that set only position, such as "ma",
            // inherit this scale and rotation.
            animal.transform.localScale = new Vector3(450f, 450f, 450f);
            animal.transform.localEulerAngles = new Vector3(0f, 135f, 0f);
            animal.transform.localPosition = new Vector3(0f, -130f, 1100f);

            // The TIYANGUAN check comes after the default pose, so setLostTiYanGuanTransform
            // receives the model already at scale 450, yaw 135 and position (0, -130, 1100). In
            // this mode the name table is never consulted.
            if(GameManager.assetType == AssetType.TIYANGUAN){
                // The static field on FenlelixGameManager is read at the moment of this call. The
                // defaults below are captured only after the call returns, so they record whatever
                // pose it leaves on the model.
                setLostTiYanGuanTransform(animal,FenlelixGameManager.tiyanguanCurrentGameObj);
                // These three writes duplicate the ones at the end of the method, because the
                // return below skips those. If the set of recorded fields changes, both places
                // have to change together.
                GameManager.Animal_Screen_defaultScale = animal.transform.localScale.x;
                GameManager.Animal_Screen_default_x = animal.transform.localPosition.x;
                GameManager.Animal_Screen_default_y = animal.transform.localPosition.y;

                return;
            }

            // Overrides are keyed on the exact, case-sensitive object name. A copy made with
            // Instantiate carries Unity's "(Clone)" suffix unless it is renamed, so it matches no
            // case and keeps the default pose. With no default branch, an unknown name is not an
            // error. Each case assigns absolute values instead of offsetting the defaults, so the
            // order of the cases has no effect.
            switch (animal.name)
            {
                // "cc" sets all three properties: scale 400, position (0, -200, 1100) and yaw 180.
                // The stored defaults then become scale 400, x 0, y -200.
                case "cc":
                    animal.transform.localScale = new Vector3(400f, 400f, 400f);
                    animal.transform.localPosition = new Vector3(0f, -200f, 1100f);
					animal.transform.localEulerAngles = new Vector3(0f, 180f, 0f);

                    break;	
                // This entry and the six after it set only localPosition, so scale stays 450 and
                // rotation stays (0, 135, 0) from the defaults. For "ma" the stored defaults
                // become scale 450, x -20, y -180.
                case "ma":
                    animal.transform.localPosition = new Vector3(-20f, -180f, 1100f);
                    break;
                case "changjinglu":
                    animal.transform.localPosition = new Vector3(-30f, -240f, 1100f);
                    break;
                case "daishu":
                    // Here only x departs from the default pose: y -130 and z 1100 match the
                    // shared values, so the model moves 40 units along local x and nothing else
                    // changes.
                    animal.transform.localPosition = new Vector3(-40f, -130f, 1100f);
                    break;
                case "banma":
                    animal.transform.localPosition = new Vector3(0f, -180f, 1100f);
                    break;
                case "lingyang":
                    animal.transform.localPosition = new Vector3(0f, -200f, 1100f);
                    break;
                case "meihualu":
                    animal.transform.localPosition = new Vector3(0f, -180f, 1100f);
                    break;
                case "luotuo":
                    animal.transform.localPosition = new Vector3(0f, -180f, 1100f);
                    break;
                case "yuanding":
                    // From here on, most entries set all three properties and restate yaw 135 even
                    // where it equals the default. These entries therefore keep yaw 135 even if
                    // the default rotation above is changed. "yuanding" also pushes z out to 1280
                    // while shrinking scale to 150, well below the default 450.
                    animal.transform.localPosition = new Vector3(-56f, -200f, 1280f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(150f,150f,150f);
                    break;
                case "zhilong":
                    animal.transform.localPosition = new Vector3(-50f, -90f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(460f,460f,460f);
                    break;
                case "jianlong":
                    animal.transform.localPosition = new Vector3(-40f, -90f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(240f,240f,240f);

                    break;
                // "jil" and "jilong" further down are separate cases. Because matching is exact,
                // neither name ever picks up the other's pose.
                case "jil":
                    animal.transform.localPosition = new Vector3(-80f, -145f, 1200f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(300f,300f,300f);
                    break;
                case "yuanjiao":
                    animal.transform.localPosition = new Vector3(-70f, -145f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(560f,560f,560f);
                    break;
                case "yilong":
                    animal.transform.localPosition = new Vector3(-80f, -180f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(280f,280f,280f);
                    break;
                case "shie":
                    animal.transform.localPosition = new Vector3(0f, -145f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(240f,240f, 240f);
                    break;
                case "liandao":
                    // At z 1400 this model sits deeper than the 1100 default. Only "fufen" shares
                    // this depth, and only "lanjing" at 1500 and "train" at 1455 sit deeper.
                    animal.transform.localPosition = new Vector3(-20f, -200f, 1400f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(240f,240f,240f);
                    break;
                case "bawang":
                    animal.transform.localPosition = new Vector3(-40f, -145f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(240f, 240f, 240f);
                    break;
                case "yingwuzui":
                    animal.transform.localPosition = new Vector3(0f, -145f, 950f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(450f,450f,450f);
                    break;
                case "fuzhi":
                    animal.transform.localPosition = new Vector3(0f, -180f, 1280f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(240f, 240f, 240f);
                    break;
                case "lengchi":
                    animal.transform.localPosition = new Vector3(0f, -200f, 1280f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(680f,680f,680f);
                    break;
                case "jialong":
                    animal.transform.localPosition = new Vector3(-20f, -145f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(240f,240f,240f);
                    break;
                case "jiasidun":
                    // z 1140 is only slightly deeper than the default. The larger scale of 360,
                    // compared with neighbours at 240, does most of the size adjustment here.
                    animal.transform.localPosition = new Vector3(0f, -100f, 1140f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(360f,360f,360f);
                    break;
                case "shangchi":
                    animal.transform.localPosition = new Vector3(-20f, -145f, 1200f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(560f,560f,560f);
                    break;
                case "jilong":
                    animal.transform.localPosition = new Vector3(-90f, -145f, 1280f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(200f,200f,200f);
                    break;
                case "zhonglong":
                    animal.transform.localPosition = new Vector3(-100f, -200f, 1280f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(200f,200f,200f);
                    break;
                case "jiaobi":
                    animal.transform.localPosition = new Vector3(-25f, -145f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(360f,360f,360f);
                    break;
                case "aidemengdun":
                    animal.transform.localPosition = new Vector3(-80f, -145f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(200f,200f,200f);
                    break;
                case "qianshou":
                    animal.transform.localPosition = new Vector3(0f, -164f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(560f,560f,560f);
                    break;
                case "laoying":
                    animal.transform.localPosition = new Vector3(0f, -120f, 1000f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(480f,480f,480f);
                    break;
                case "dandinghe":
                    // Yaw 100 instead of 135 turns this model 35 degrees less than most of its
                    // neighbours.
                    animal.transform.localPosition = new Vector3(0f, -250f, 1280f);
                    animal.transform.localEulerAngles = new Vector3(0f,100f, 0f);
                    animal.transform.localScale = new Vector3(640f, 640f, 640f);
                    break;
                case "wuya":
                    // y 0 lifts the model 130 units above the default -130. Several entries below
                    // also use y 0, so their stored default y becomes 0 rather than -130.
                    animal.transform.localPosition = new Vector3(0f, 0f, 1000f);
                    animal.transform.localEulerAngles = new Vector3(0f,123f, 0f);
                    animal.transform.localScale = new Vector3(600f,600f,600f);
                    break;
                case "yanzi":
                    animal.transform.localPosition = new Vector3(0f, 0f, 1280f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(960f,960f,960f);
                    break;
                case "bailu":
                    animal.transform.localPosition = new Vector3(0f, -180f, 900f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(480f,480f,480f);
                    break;
                case "juzuiniao":
                    animal.transform.localPosition = new Vector3(-40f, 0f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(640f,640f,640f);
                    break;
                case "xique":
                    animal.transform.localPosition = new Vector3(0f, 0f, 1200f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(640f,640f,640f);
                    break;
                case "dujuan":
                    animal.transform.localPosition = new Vector3(0f, 0f, 1280f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(600f,600f,600f);
                    break;
                case "junjianniao":
                    animal.transform.localPosition = new Vector3(0f, 0f, 900f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(800f,800f,800f);
                    break;
                case "zhuomuniao":
                    animal.transform.localPosition = new Vector3(0f, 0f, 1280f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(720f,720f,720f);
                    break;
                case "tiane":
                    animal.transform.localPosition = new Vector3(-20f, -120f, 1000f);
                    animal.transform.localEulerAngles = new Vector3(0f,150f, 0f);
                    animal.transform.localScale = new Vector3(480f,480f,480f);
                    break;
                case "tihu":
                    animal.transform.localPosition = new Vector3(0f, -200f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(640f, 640f, 640f);
                    break;
                case "maotouying":
                    animal.transform.localPosition = new Vector3(0f, 0f, 1280f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(640f,640f,640f);
                    break;
                case "huolieniao":
                    animal.transform.localPosition = new Vector3(-10f, -200f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,160f, 0f);
                    animal.transform.localScale = new Vector3(500f, 500f, 500f);
                    break;
                case "fengniao":
                    animal.transform.localPosition = new Vector3(-60f, 0f, 1280f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    // At 3000 this is the largest uniform scale in the table, about 6.7 times the
                    // default 450. The stored default scale becomes 3000.
                    animal.transform.localScale = new Vector3(3000f,3000f,3000f);
                    break;
                case "huangli":
                    animal.transform.localPosition = new Vector3(0f, 0f, 1280f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(640f,640f,640f);
                    break;
                case "tujiu":
                    animal.transform.localPosition = new Vector3(-100f, -180f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(640f,640f,640f);
                    break;
                case "jingtouguan":
                    animal.transform.localPosition = new Vector3(0f, -200f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(480f, 480f, 480f);
                    break;
                case "pilu":
                    animal.transform.localPosition = new Vector3(0f, -180f, 1280f);
                    animal.transform.localEulerAngles = new Vector3(0f, 135f, 0f);
                    animal.transform.localScale = new Vector3(600f, 600f, 600f);
                    break;
                case "jingangyingwu":
                    animal.transform.localPosition = new Vector3(0f, 0f, 900f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(600f,600f,600f);
                    break;
                case "xiaochouyu":
                    animal.transform.localPosition = new Vector3(40f, 0f, 1100f);
                    // The integer literal 120 converts implicitly to float, so this yaw is the
                    // same as writing 120f.
                    animal.transform.localEulerAngles = new Vector3(0f,120, 0f);
                    animal.transform.localScale = new Vector3(500f,500f,500f);
                    break;
                case "dabaisha":
                    animal.transform.localPosition = new Vector3(-30f, 0f, 1100f);
                    // This entry adds a pitch of -7 degrees on top of a yaw of 126. The other
                    // cases with a non-zero first angle are "haibao", "haitun", "haixiang",
                    // "lanjing", "hujing", "shiziyu", "fruitzhengtu" and "boluo".
                    animal.transform.localEulerAngles = new Vector3(-7f,126f, 0f);
                    animal.transform.localScale = new Vector3(400f,400f,400f);
                    break;
                case "haibao":
                    // This is the only entry with a positive y as high as 250, and its z of 750 is
                    // the closest to the camera in the table. The stored defaults become scale
                    // 300, x 0, y 250.
                    animal.transform.localPosition = new Vector3(0f, 250f, 750f);
                    animal.transform.localEulerAngles = new Vector3(-8f,135f, -8f);
                    animal.transform.localScale = new Vector3(300f,300f,300f);
                    break;
                case "fufen":
                    animal.transform.localPosition = new Vector3(0f, -200f, 1400f);
                    animal.transform.localEulerAngles = new Vector3(0f,120f, 0f);
                    animal.transform.localScale = new Vector3(500f,500f,500f);
                    break;
                case "haima":
                    animal.transform.localPosition = new Vector3(0f, -168f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,145f, 0f);
                    animal.transform.localScale = new Vector3(750f,750f,750f);
                    break;
                case "haishi":
                    animal.transform.localPosition = new Vector3(0f, 0f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(400f,400f,400f);
                    break;
                case "hetun":
                    animal.transform.localPosition = new Vector3(45f, 0f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,120f, 0f);
                    animal.transform.localScale = new Vector3(400f,400f,400f);
                    break;
                case "baofangfu":
                    animal.transform.localPosition = new Vector3(0f, 0f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,120f, 0f);
                    animal.transform.localScale = new Vector3(400f,400f,400f);
                    break;
                    
                case "haitun":
                    animal.transform.localPosition = new Vector3(-100f, 0f, 1100f);
                    // Pitch -10 tilts the model on top of yaw 120. The x offset of -100 is
                    // recorded as the default x.
                    animal.transform.localEulerAngles = new Vector3(-10f,120f, 0f);
                    animal.transform.localScale = new Vector3(400f,400f,400f);
                    break;
                case "shuangjisha":
                    animal.transform.localPosition = new Vector3(-80f, 0f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,120f, 0f);
                    animal.transform.localScale = new Vector3(360f,360f,360f);
                    break;
                case "wuzei":
                    animal.transform.localPosition = new Vector3(0f, 0f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,120f, 0f);
                    animal.transform.localScale = new Vector3(400f,400f,400f);
                    break;
                case "yewenyinjiao":
                    animal.transform.localPosition = new Vector3(-40f, 0f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,120f, 0f);
                    animal.transform.localScale = new Vector3(500f ,500f ,500f );
                    break;
                case "haixiang":
                    animal.transform.localPosition = new Vector3(0f, 0f, 1100f);
                    // Small pitch and roll values (1.38 and -3.2) are applied together with the
                    // usual yaw of 135.
                    animal.transform.localEulerAngles = new Vector3(1.38f,135f, -3.2f);
                    animal.transform.localScale = new Vector3(400f, 400f, 400f);
                    break;
                case "hujing":
                    animal.transform.localPosition = new Vector3(-30f, 0f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(-15f,135f, 0f);
                    animal.transform.localScale = new Vector3(400f,400f,400f);
                    break;
                case "lanjing":
                    animal.transform.localPosition = new Vector3(0f, -100f, 1500f);
                    // Writing -0f for the roll gives the same rotation as 0f. At z 1500 this model
                    // is placed deeper than any other entry.
                    animal.transform.localEulerAngles = new Vector3(5f, 133f, -0f);
                    animal.transform.localScale = new Vector3(600f ,600f ,600f);
                    break;
                case "jianyu":
                    animal.transform.localPosition = new Vector3(0f, 0f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,120f, 0f);
                    animal.transform.localScale = new Vector3(400f, 400f, 400f);
                    break;
                case "haigui":
                    animal.transform.localPosition = new Vector3(-20f, -100f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,120f, 0f);
                    animal.transform.localScale = new Vector3(600f ,600f ,600f );
                    break;
                case "zhangyu":
                    animal.transform.localPosition = new Vector3(65f, -30f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,145f, 0f);
                    animal.transform.localScale = new Vector3(400f,400f,400f);
                    break;
                case "ankang":
                    animal.transform.localPosition = new Vector3(0f, -60f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,104f, 0f);
                    animal.transform.localScale = new Vector3(400f,400f,400f);
                    break;
                case "shiziyu":
                    animal.transform.localPosition = new Vector3(100f, -180f, 1100f);
                    // Pitch -15 is shared with "hujing", while x 100 shifts this model to the
                    // right of the default centre line.
                    animal.transform.localEulerAngles = new Vector3(-15f,120f, 0f);
                    animal.transform.localScale = new Vector3(560f,560f,560f);
                    break;
                case "qingting":
                    animal.transform.localPosition = new Vector3(40f, -50f, 1000f);
                    animal.transform.localEulerAngles = new Vector3(0f,120f, 0f);
                    animal.transform.localScale = new Vector3(400f ,400f ,400f );
                    break;
                case "hudie":
                    animal.transform.localPosition = new Vector3(-20f, -145f, 1200f);
                    animal.transform.localEulerAngles = new Vector3(0f,120f, 0f);
                    animal.transform.localScale = new Vector3(500f,500f,500f);
                    break;
                case "xishuai":
                    animal.transform.localPosition = new Vector3(0f, -80f, 1000f);
                    animal.transform.localEulerAngles = new Vector3(0f,120f, 0f);
                    animal.transform.localScale = new Vector3(400f,400f,400f);
                    break;
                case "lougu":
                    animal.transform.localPosition = new Vector3(-40f, 0f, 1000f);
                    animal.transform.localEulerAngles = new Vector3(0f,120f, 0f);
                    animal.transform.localScale = new Vector3(600f,600f,600f);
                    break;
                case "yiyu":
                    animal.transform.localPosition = new Vector3(0f, 0f, 900f);
                    animal.transform.localEulerAngles = new Vector3(0f,120f, 0f);
                    animal.transform.localScale = new Vector3(600f,600f,600f);
                    break;
                case "mayi":
                    animal.transform.localPosition = new Vector3(0f, -100f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,120f, 0f);
                    animal.transform.localScale = new Vector3(800f,800f,800f);
                    break;
                case "yinghuochong":
                    animal.transform.localPosition = new Vector3(0f, -80f, 900f);
                    animal.transform.localEulerAngles = new Vector3(0f,120f, 0f);
                    animal.transform.localScale = new Vector3(800f,800f,800f);
                    break;
                case "shikelang":
                    animal.transform.localPosition = new Vector3(0f, -80f, 1000f);
                    animal.transform.localEulerAngles = new Vector3(0f,120f, 0f);
                    animal.transform.localScale = new Vector3(400f,400f,400f);
                    break;
                    
                case "mifeng":
                    animal.transform.localPosition = new Vector3(30f, -80f, 1000f);
                    animal.transform.localEulerAngles = new Vector3(0f,120f, 0f);
                    // This scale is not uniform: x and y are 700 but z is 900. The value stored at
                    // the end of the method records only 700.
                    animal.transform.localScale = new Vector3(700f,700f,900f);
                    break;
                case "qusou":
                    animal.transform.localPosition = new Vector3(0f, -80f, 900f);
                    animal.transform.localEulerAngles = new Vector3(0f,120f, 0f);
                    animal.transform.localScale = new Vector3(900f,900f,900f);
                    break;
                case "qiaojia":
                    animal.transform.localPosition = new Vector3(0f, -80f, 1000f);
                    animal.transform.localEulerAngles = new Vector3(0f,120f, 0f);
                    animal.transform.localScale = new Vector3(400f,400f,400f);
                    break;
                case "zhameng":
                    animal.transform.localPosition = new Vector3(0f, -80f, 900f);
                    animal.transform.localEulerAngles = new Vector3(0f,120f, 0f);
                    animal.transform.localScale = new Vector3(700f,700f,700f);
                    break;
                case "chunxiang":
                    animal.transform.localPosition = new Vector3(0f, 0f, 1000f);
                    animal.transform.localEulerAngles = new Vector3(0f,120f, 0f);
                    animal.transform.localScale = new Vector3(500f,500f,500f);
                    break;
                case "piaochong":
                    animal.transform.localPosition = new Vector3(50f, -150f, 900f);
                    animal.transform.localEulerAngles = new Vector3(0f,120f, 0f);
                    animal.transform.localScale = new Vector3(800f,800f,800f);
                    break;
                case "jinguizi":
                    animal.transform.localPosition = new Vector3(0f, -80f, 1000f);
                    animal.transform.localEulerAngles = new Vector3(0f,120f, 0f);
                    animal.transform.localScale = new Vector3(700f ,700f ,700f );
                    break;
                case "dujiaoxian":
                    animal.transform.localPosition = new Vector3(-20f, -80f, 900f);
                    animal.transform.localEulerAngles = new Vector3(0f,120f, 0f);
                    animal.transform.localScale = new Vector3(300f,300f,300f);
                    break;
                case "koutouchong":
                    animal.transform.localPosition = new Vector3(0f, -80f, 900f);
                    animal.transform.localEulerAngles = new Vector3(0f,120f, 0f);
                    animal.transform.localScale = new Vector3(600f,600f,600f);
                    break;
                case "chan":
                    // x 160 is the second largest horizontal offset in the table, after "train" at
                    // 240.
                    animal.transform.localPosition = new Vector3(160f, -50f, 1000f);
                    animal.transform.localEulerAngles = new Vector3(0f,120f, 0f);
                    animal.transform.localScale = new Vector3(400f,400f,400f);
                    break;
                case "yezichong":
                    animal.transform.localPosition = new Vector3(0f, 0f, 900f);
                    animal.transform.localEulerAngles = new Vector3(0f,120f, 0f);
                    // This scale is also non-uniform, with y 500 and x and z 400. The stored
                    // default scale is therefore 400.
                    animal.transform.localScale = new Vector3(400f ,500f ,400f );
                    break;
                case "tianniu":
                    animal.transform.localPosition = new Vector3(0f, -50f, 1000f);
                    animal.transform.localEulerAngles = new Vector3(0f,120f, 0f);
                    animal.transform.localScale = new Vector3(400f,400f,400f);
                    break;
                case "fruitzhengtu":
                    animal.transform.localPosition = new Vector3(-130f, -265f, 895f);
                    // Euler angles above 180 are valid input. Unity treats 333 and -27, or 355 and
                    // -5, as the same rotation, so this pose combines a small negative pitch and
                    // roll with yaw 187.
                    animal.transform.localEulerAngles = new Vector3(333f,187f, 355f);
                    animal.transform.localScale = new Vector3(355f ,355f ,355f );
                    break;
                case "caomei":
                    animal.transform.localPosition = new Vector3(25f, -125f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(670f,670f,670f);
                    break;
                case "putao":
                    animal.transform.localPosition = new Vector3(25f, -145f, 1100f);
                    // Fractional yaws such as 286.7028 are used as given. Unity treats 286.7028
                    // and -73.2972 as the same yaw.
                    animal.transform.localEulerAngles = new Vector3(0f,286.7028f, 0f);
                    animal.transform.localScale = new Vector3(585f,585f,585f);
                    break;
                case "muli":
                    animal.transform.localPosition = new Vector3(25f, -130f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,217.1304f, 0f);
                    animal.transform.localScale = new Vector3(755f,755f,755f);
                    break;
                case "yangtao":
                    animal.transform.localPosition = new Vector3(25f, -85f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,340.0001f, 0f);
                    animal.transform.localScale = new Vector3(645f,645f,645f);
                    break;
                case "huolongguo":
                    animal.transform.localPosition = new Vector3(5f, -110f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,5.000093f, 0f);
                    animal.transform.localScale = new Vector3(720f,720f,720f);
                    break;
                case "mangguo":
                    animal.transform.localPosition = new Vector3(30f, -130f, 1235f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(925f,925f,925f);
                    break;
                case "chengzi":
                    animal.transform.localPosition = new Vector3(60f, -130f, 1245f);
                    animal.transform.localEulerAngles = new Vector3(0f,123f, 0f);
                    animal.transform.localScale = new Vector3(705f,705f,705f);
                    break;
                case "pingguo":
                    animal.transform.localPosition = new Vector3(45f, -145f, 1235f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(645f,645f,645f);
                    break;    
                case "boluo":
                    animal.transform.localPosition = new Vector3(50f, -195f, 1120f);
                    // This is one of the few entries that sets pitch, yaw and roll all to non-zero
                    // values: (10, 330, 3.7).
                    animal.transform.localEulerAngles = new Vector3(10f,330f, 3.7f);
                    animal.transform.localScale = new Vector3(660f,660f,660f);
                    break;    
                case "xigua":
                    animal.transform.localPosition = new Vector3(20f, -90f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(695f,695f,695f);
                    break;
                case "xiangjiao":
                    animal.transform.localPosition = new Vector3(10f, -30f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(620f,620f,620f);
                    break;
                case "youtao":
                    animal.transform.localPosition = new Vector3(20f, -115f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(740f,740f,740f);
                    break;
                case "zhishengfeiji":
                    animal.transform.localPosition = new Vector3(65f, -40f, 1100f);
                    // Yaw 250 turns this model 115 degrees beyond the default 135. Several entries
                    // that follow also use yaws in the 215 to 290 range.
                    animal.transform.localEulerAngles = new Vector3(0f,250f, 0f);
                    animal.transform.localScale = new Vector3(570f,570f,570f);
                    break;
                case "feiji":
                    // y 85 is one of only two positive y values in the table, the other being
                    // "haibao" at 250.
                    animal.transform.localPosition = new Vector3(-25f, 85f, 1020f);
                    animal.transform.localEulerAngles = new Vector3(0f,290.0844f, 0f);
                    animal.transform.localScale = new Vector3(595f ,595f ,595f );
                    break;
                case "train":
                    animal.transform.localPosition = new Vector3(240f, -30f, 1455f);
                    animal.transform.localEulerAngles = new Vector3(0f,215f, 0f);
                    // This entry has both the second largest scale (1625) and the largest x offset
                    // (240), so the stored defaults become 1625, 240 and -30.
                    animal.transform.localScale = new Vector3(1625f,1625f,1625f);
                    break;
                case "gonggongqiche":
                    animal.transform.localPosition = new Vector3(80f, -60f, 1125f);
                    animal.transform.localEulerAngles = new Vector3(0f,225f, 0f);
                    animal.transform.localScale = new Vector3(690f,690f,690f);
                    break;   
                case "chuzuche":
                    animal.transform.localPosition = new Vector3(40f, -10f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,241f, 0f);
                    animal.transform.localScale = new Vector3(680f ,680f ,680f );
                    break;	
                case "motuoche":
                    animal.transform.localPosition = new Vector3(50f, -100f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,241f, 0f);
                    animal.transform.localScale = new Vector3(680f,680f,680f);
                    break;
                case "zixingche":
                    animal.transform.localPosition = new Vector3(30f, -160f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,241f, 0f);
                    animal.transform.localScale = new Vector3(650f,650f,650f);
                    break;
                case "jiuhuche":
                    animal.transform.localPosition = new Vector3(35f, -110f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,240f, 0f);
                    animal.transform.localScale = new Vector3(675f,675f,675f);
                    break;	
                case "xiaofangche":
                    animal.transform.localPosition = new Vector3(45f, -60f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f,236f, 0f);
                    animal.transform.localScale = new Vector3(605f ,605f ,605f );
                    break;
                case "lunchuan":
                    animal.transform.localPosition = new Vector3(-5f, -35f, 1015f);
                    animal.transform.localEulerAngles = new Vector3(0f,135f, 0f);
                    animal.transform.localScale = new Vector3(835f,835f,835f);
                    break;	
                case "fanchuan":
                    // y -275 is the lowest placement in the table, 145 units below the default
                    // -130.
                    animal.transform.localPosition = new Vector3(50f, -275f, 1030f);
                    animal.transform.localEulerAngles = new Vector3(0f,240f, 0f);
                    animal.transform.localScale = new Vector3(705f,705f,705f);
                    break;
                case "kuaiting":
                    animal.transform.localPosition = new Vector3(115f, -130f, 1275f);
                    animal.transform.localEulerAngles = new Vector3(0f,236f, 0f);
                    animal.transform.localScale = new Vector3(1015f,1015f,1015f);
                    break;	
                case "yueyeche":
                    // Position and rotation here match the default pose exactly; only the scale of
                    // 620 differs.
                    animal.transform.localPosition = new Vector3(0f, -130f, 1100f);
                    animal.transform.localEulerAngles = new Vector3(0f, 135f, 0f);
                    animal.transform.localScale = new Vector3(620f,620f,620f);
                    break;
            }

    
        }
        // These values are recorded after the switch, so they reflect any override. Only the x
        // component of scale is kept; for uniform scales that equals the whole scale. For an
        // unlisted name the stored values are 450, 0 and -130.
        GameManager.Animal_Screen_defaultScale = animal.transform.localScale.x;
        // Position z is never recorded. Two entries that differ only in depth, such as "wuya" (0,
        // 0, 1000) and "yanzi" (0, 0, 1280), store the same x 0 and y 0.
        GameManager.Animal_Screen_default_x = animal.transform.localPosition.x;
        GameManager.Animal_Screen_default_y = animal.transform.localPosition.y;

    }
}
