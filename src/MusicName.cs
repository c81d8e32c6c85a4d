/*
 * Audio file names passed to GuoBaoMusicManager.PlayMusic: shared lose, success and victory
 * sounds, plus sixteen clips named Book1_1 through Book4_4.
 */
using UnityEngine;

public class MusicName
{
    public static readonly string Lose = "lose.mp3";
    public static readonly string Succeed = "succeed.mp3";
    public static readonly string Vectory = "vectory.mp3";

    /// <summary>
    /// Each BookN_M field maps to the file N_M.mp3 with the same two numbers; for example, Book4_4
    /// is 4_4.mp3, which DragDrum plays when its game opens.
    /// </summary>
    public static readonly string Book1_1 = "1_1.mp3";
    public static readonly string Book1_2 = "1_2.mp3";
    public static readonly string Book1_3 = "1_3.mp3";
    public static readonly string Book1_4 = "1_4.mp3";
    public static readonly string Book2_1 = "2_1.mp3";
    public static readonly string Book2_2 = "2_2.mp3";
    public static readonly string Book2_3 = "2_3.mp3";
    public static readonly string Book2_4 = "2_4.mp3";
    public static readonly string Book3_1 = "3_1.mp3";
    public static readonly string Book3_2 = "3_2.mp3";
    public static readonly string Book3_3 = "3_3.mp3";
    public static readonly string Book3_4 = "3_4.mp3";
    public static readonly string Book4_1 = "4_1.mp3";
    public static readonly string Book4_2 = "4_2.mp3";
    public static readonly string Book4_3 = "4_3.mp3";
    public static readonly string Book4_4 = "4_4.mp3";
}
