/*
 * Holds cross-scene game state in one lazily created instance that the scene scripts read and
 * write directly. It is a plain class rather than a MonoBehaviour, so scene loads don't reset its
 * fields; only code that assigns them does.
 */
using UnityEngine;

public class GameManager
{
    private static GameManager instance;

    private GameManager() { }

    /// <summary>
    /// Creates the instance on first read and returns that same object on every later read.
    /// </summary>
    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameManager();

            }
            return instance;

        }
    }
    /// <summary>
    /// Drag writes this on mouse down and copies it back on mouse up, so it holds one drag at a
    /// time.
    /// </summary>
    public Vector3 is_old_position ;
	public Color32[] ShirtColor1;
    public int peelerCount;

    public int timer;
    public int value;
    public int icount;

    public bool use1;
    public int shapeCount;
    public int thingsCount;
    public int mixing1;
    public int mixing2;

    public bool baked1;
    public bool baked2;
    public int creamCount;
    public int bunties_count;
    public int count_bowls;
    public int ovenCount;
    public int ovenSceneCount;
    public int takeOut_baked;

    public int eggs_count;
    public int fruit_count;
    public int Choclate_count;
    public Color selected_color;
    public int baking_count;

    /// <summary>
    /// Selection_main.buttonClick stores the chosen button number here before the next scene loads.
    /// </summary>
    public int selected_fruit;

    public int dotsCount_1;
    public int dotsCount_2;
    public int dotsCount_3;
    public int dotsCount_4;



    public Sprite prev;

    public bool ok_btn;
    public bool cone_out;
    public bool ok_btn2;
    public bool cone_out2;
    public bool ok_btn3;
    public bool cone_out3;
    public bool ok_btn4;
    public bool cone_out4;
    public bool ok_btn5;
    public bool cone_out5;
    public bool ok_btn6;
    public bool cone_out6;
    public bool ok_btn7;
    public bool cone_out7;

    public bool filling1;
    public float i_timer1 ;
    public bool itime1;
    public int gridctr;
    public int beltctr;
    public int eggctr;
    /// <summary>
    /// test.Start resets this to 0, and test raises it by one for each "dots" trigger hit.
    /// </summary>
    public int dotsCount ;

    public int SceneCount;
}
