// The host's part of the prefabs: the engine would load each prefab with the scripts it carries, from art
// that is not here. As the stand-in makes a blank placeholder for a prefab, it gets the scripts that nothing
// in the code adds: the names the code routes on, the animation events it answers, the objects it looks for.
using System;
using UnityEngine;

public static class Prefabs
{
    /// <summary>Prefab (or "prefab/child path") names, space-separated, and the script each carries.</summary>
    static readonly (string prefabs, Type script)[] Carried =
    {
        ("UIMainPanel/shezhi UIMainPanel/wanyiwanBtn UIMainPanel/bookShelfBtn UIMainPanel/kaoyikaoBtn UIMainPanel/tangguo UIMainPanel/shiwan", typeof(ClickButtom)),
        ("BubblePanel", typeof(PaopaoLogic)),
        ("UITipCandyPanel", typeof(UITipCandyPanel)),
        ("bookOne_Video/video", typeof(GuoBaoVideoController)),
        ("bookOne_Map", typeof(BookOne_qizi)),
        ("WORD_a WORD_b WORD_c WORD_d WORD_e WORD_f WORD_g WORD_h WORD_i WORD_j WORD_k WORD_l WORD_m WORD_n WORD_o WORD_p WORD_q WORD_r WORD_s WORD_t WORD_u WORD_v WORD_w WORD_x WORD_y WORD_z", typeof(WordsTarget)),
        ("fenlelix_baozi fenlelix_changjinglu fenlelix_daxiang fenlelix_jianlong fenlelix_laohu fenlelix_meihualu fenlelix_niu fenlelix_xiniu fenlelix_yang fenlelix_zhu", typeof(fenlelix_StopAnimator)),
        ("fenlelix_kuaiting", typeof(fenlelix_move)),
        ("fenlelix_kuaiting", typeof(fenlelix_kuaiting)),
        ("fenlelix_animal_changjing", typeof(fenlelix_QingwaAnimator)),
        ("fenlelix_yumi", typeof(fenlelix_playYumiEffect)),
        ("mainPanel/contentPanel/cameraChange", typeof(CameraChange)),
        ("UIProtocalPanel", typeof(UIProtocalPanel)),
        ("cardLinkPanel", typeof(GameCardLinkUI)),
    };

    /// <summary>Adds the prefabs' scripts to the engine's placeholder hook (after Host.Reset, beside the scene-start hook).</summary>
    public static void Install() { Host.PlaceholderMade += Carry; }

    static void Carry(UnityEngine.Object asset)
    {
        if (!(asset is GameObject prefab)) return;
        foreach (var (prefabs, script) in Carried)
            foreach (string name in prefabs.Split(' '))
            {
                string[] path = name.Split(new[] { '/' }, 2);
                if (path[0] == prefab.name)
                    Host.AddScript(path.Length > 1 ? prefab.transform.Find(path[1]).gameObject : prefab, script);
            }
    }
}
