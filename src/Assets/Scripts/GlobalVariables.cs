/*
 * Static state shared across scenes: the main-menu selection, language, the help-shown flag, the
 * painting and rotating flags, and the model tables. Values set in one scene are read in the next,
 * for example by DrawingSceneHandler.Awake.
 */
using UnityEngine;

public class GlobalVariables : MonoBehaviour
{
	/// <summary>
	/// Equals the length of each per-group array below.
	/// </summary>
	public const int		cMaxMainItem = 7;

	/// <summary>
	/// -1 means nothing is selected yet. Both values are used as array indices in the drawing
	/// scene.
	/// </summary>
	public static int		gvMainMenuItem = -1;
	public static int		gvSubMenuItem = -1;

	public static string	gvSceneName = string.Empty;
	public static bool		gvIsKorean = true;
	/// <summary>
	/// Set once the help board is dismissed. PainterObj paints only while this is true.
	/// </summary>
	public static bool		gvIsHelpShown = false;

	// Drawing Menu Value.
	public static bool		gvIsPainting = true;
	public static bool		gvIsRotate = false;

	// 01_Main Menu Values.
	public static int[]		gvMaxSubItems = new int[]{ 8, 6, 8, 7, 7, 5, 9 };
	/// <summary>
	/// Only the first group starts unlocked.
	/// </summary>
	public static bool[]	gvIsUnlocked = new bool[]{ true, false, false, false, false, false, false };

	public static string[]	gvGroupName = new string[]{ "List01_Dino", "List02_Toy01", "List03_Toy02", "List04_Animals01", "List05_Animals02", "List06_Fish", "List07_Food" };
	/// <summary>
	/// Each entry is a comma-separated list that DrawingSceneHandler splits and indexes with
	/// gvSubMenuItem.
	/// </summary>
	public static string[]	gvModelName = new string[]{	"List01_Ankylo,List01_Brachio,List01_Para,List01_Pteranodon,List01_Raptor,List01_Stego,List01_Trex,List01_Tric"
															, "List02_Ball,List02_Bottle,List02_Cookie,List02_Cup,List02_Flower,List02_SnowMan"
															, "List03_Lego,List03_Ship,List03_Teddybear,List03_ToyCar01,List03_ToyCar02,List03_ToyCar03,List03_ToyPlane,List03_ToyTrain"
															, "List04_Dog,List04_Elephant,List04_Goat,List04_Horse,List04_Lion,List04_Pig,List04_Wolf"
															, "List05_Crane,List05_Dolphin,List05_dove,List05_Frog,List05_Snail,List05_Seal,List05_Whale"
															, "List06_MantaRay,List06_Napoleon,List06_Shark,List06_Turtle,List06_WhaleShark"
															, "List07_Apple,List07_banana,List07_Cake,List07_chicken,List07_bread,List07_doughnut,List07_hamburger,List07_icecream,List07_Pizza"  };

	void Start ()
	{
		// Set from the device language. It picks the help image and the save dialog text.
		gvIsKorean = (Application.systemLanguage == SystemLanguage.Korean) ? true : false;
	}
	
    void Update ()
    {
    }
}
