/*
 * Draws the in-game IMGUI overlay as a set of bool flags, each enabling one panel: a countdown, a
 * GO banner, the pause button with speed-line effects, and the pause, death and clear menus.
 * Update freezes time while Show_GUI is on and derives the countdown from the timestamp taken in
 * Start. OnGUI renders each enabled panel and switches flags when buttons are pressed or timers
 * run out.
 */
using UnityEngine;

public class Play_GUI : MonoBehaviour
{
    public GUIStyle Btn_Style_RESUME, Btn_Style_RETRY, Btn_Style_NEXTSTAGE,Btn_Style_Pause,Btn_Style_Count,Btn_Style_EXIT,Btn_Style_GO;
    public GUIStyle Style_Label;

    public Texture gray_BG;
    public Texture Btn_Pause, Btn_EXIT, Btn_RESUME, Btn_RETRY, Btn_NEXTSTAGE, Btn_GO;
    public Texture Fx_Speed_1, Fx_Speed_2, Fx_Speed_3;

    public bool Show_GUI, Menu_GUI, Clear_GUI, Pause_GUI, GO_GUI;
    public static bool Count_GUI = false;
    int Count;
    int TIME_val;
    float TIME;

    /// <summary>
    /// Scales a texture to a third of its pixels against a 480×320 reference, centres it
    /// horizontally and places it in row num, rows being 50 reference pixels apart below 80. On a
    /// 960×640 screen, a 300×150 texture in row 2 becomes 200×100 at (380, 360).
    /// </summary>
    private Rect fix_size(Texture btn, int num)
    {
        float temp_x = (btn.width / 3f) * (Screen.width / 480f);
        float temp_y = (btn.height / 3f) * (Screen.height / 320f);
        return new Rect(((float)Screen.width / 2) - (temp_x / 2), 80 * (Screen.height / 320f) + ((num * 50) * (Screen.height / 320f)), temp_x, temp_y);
    }
    // Use this for initialization
    void Start()
    {
        Show_GUI = false;
        Menu_GUI = false;
        Clear_GUI = false;
        Pause_GUI = true;
        GO_GUI = false;

        // Count_GUI is static, so it is set back to true here on each scene load.
        Count_GUI = true;
        TIME = Time.time;
        TIME_val = 0;
    }

    void dead()
    {
        Show_GUI = true;
        Pause_GUI = false;
    }
    void clear()
    {
        Show_GUI = true;
        Pause_GUI = false;
        Clear_GUI = true;
    }
    void play()
    {
        Show_GUI = false;
        Pause_GUI = true;
    }
    void Update()
    {
        if (Show_GUI)
        {
            // Time.time stops while timeScale is 0, so the countdown and GO timers also stop while
            // a menu is shown.
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
        // Counts down in half seconds from TIME: 3 for the first 0.5 s, then 2, then 1. It reads 0
        // from 1.5 s to 2.5 s, because truncation also turns small negatives into 0.
        Count = (int)((TIME + 2f - Time.time) * 2f);
    }


    void OnGUI()
    {
        if (Count_GUI)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), gray_BG);
            // While counting, the other panels are forced off on every GUI pass.
            Show_GUI = false;
            Menu_GUI = false;
            Pause_GUI = false;
            if (Count > 0 && Count < 4)
            {
                GUI.Button(new Rect(Screen.width / 2f - 50f * Screen.width / 480, Screen.height / 2f - 50f * Screen.height / 320, 100f * Screen.width / 480, 100f * Screen.height / 320), Count.ToString(), Btn_Style_Count);
                GUI.Label(new Rect(Screen.width / 2f - 200f * Screen.width / 480, 20f * Screen.height / 320,  400f * Screen.width / 480f,  100f * Screen.height / 320), "S T A G E  " + player_prepebs.Stage_Num, Style_Label);
            }
            else if (Count == 0)
            {
                Pause_GUI = true;
                Count_GUI = false;
                GO_GUI = true;
            }
        }

        if (GO_GUI) 
        {
            // TIME_val latches once, so TIME is reused as the GO banner's start time; the banner
            // hides 0.5 s later.
            if (TIME_val == 0)
            {
                TIME_val = 1;
                TIME = Time.time;
            }
            GUI.Button(new Rect(Screen.width / 2f - 50f * Screen.width / 480, Screen.height / 2f - 50f * Screen.height / 320, 100f * Screen.width / 480, 100f * Screen.height / 320), "", Btn_Style_GO);
            if (((Time.time) - TIME) > 0.5)
            {
                GO_GUI = false;
            }
        }
        if (Show_GUI)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), gray_BG);
            if (GUI.Button(fix_size(Btn_EXIT, 2), "", Btn_Style_EXIT))
            {
                Application.LoadLevel("sc01_select_stage");
            }
            if (GUI.Button(fix_size(Btn_RETRY, 3), "", Btn_Style_RETRY))
            {
                Application.LoadLevel(Application.loadedLevel);
            }


        }

        if (Menu_GUI)
        {
            if (GUI.Button(fix_size(Btn_RESUME, 1), "", Btn_Style_RESUME))
            {
                Show_GUI = false;
                Menu_GUI = false;
                Pause_GUI = true;
            }
        }
        if (Clear_GUI)
        {
            // Runs on every GUI pass while cleared, but only ever raises the stored best stage.
            if (PlayerPrefs.GetInt("clear_stage") < player_prepebs.Stage_Num)
            {
                PlayerPrefs.SetInt("clear_stage", player_prepebs.Stage_Num);
            }
            if (GUI.Button(fix_size(Btn_NEXTSTAGE, 1), "", Btn_Style_NEXTSTAGE))
            {
                // For example, stage 3 loads scene_1_4.
                Application.LoadLevel("scene_1_"+(player_prepebs.Stage_Num+1).ToString());
            }

        }
        if (Pause_GUI)
        {
            // Anchored to the top-right corner at the same 1/3 scale against 480×320.
            if (GUI.Button(new Rect(Screen.width - (Btn_Pause.width / 3f) * (Screen.width / 480f),  0 * (Screen.height / 320f), (Btn_Pause.width / 3f) * (Screen.width / 480f), (Btn_Pause.height / 3f) * (Screen.height / 320f)), "", Btn_Style_Pause))
            {
                Show_GUI = true;
                Menu_GUI = true;
                Pause_GUI = false;
            }

            // Time.time × 20 mod 6 repeats every 0.3 s. Each speed texture shows for one of its
            // six 0.05 s slices, with blank slices between them.
            if ((Time.time * 20) % 6 < 1)
            {
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Fx_Speed_1);
            }
            if ((Time.time * 20) % 6 > 2 && (Time.time * 20) % 6 < 3)
            {
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Fx_Speed_2);
            }
            if ((Time.time * 20) % 6 > 4 && (Time.time * 20) % 6 < 5)
            {
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Fx_Speed_3);
            }

        }

    }

}
