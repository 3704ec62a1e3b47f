/*
 * Holds per-level data tables. levelTask has 20 rows of nine numbers and scoreType 20 matching
 * entries; at Start, loadGameAssets replaces column 4 of every row with that level's saved
 * "record_<i>" value.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level : MonoBehaviour {

  public   int[] bullEyePostion;
    public int[] bullEyeType;
    public int[] levelStar;
    public int[][] levelTask=new int[][]{

        new int[] {25,1,5,80,0,5,-5,9,3}, new int[] {1200,1,5,1700,4,4,-5,1,3},
        new int[] {25,1,3,80,0,3,-5,9,3}, new int[] {1000,1,5,1100,40,4,-5,1,3},

        new int[] {30,1,4,80,0,5,-5,10,3}, new int[] {1300,1,4,1500,4,5,-6,1,3},
        new int[] {30,2,3,90,40,4,-6,9,2}, new int[] {1400,2,4,1600,40,5,-6,2,2},

        new int[] {30,1,4,90,40,5,-6,10,2}, new int[] {1500,2,3,2000,40,5,-7,2,2},
        new int[] {33,2,4,90,40,4,-6,10,1}, new int[] {1000,1,4,2000,40,4,-6,2,1},

        new int[] {400,1,4,2000,40,5,-6,2,1}, new int[] {500,2,7,2200,40,6,-6,2,1},
        new int[] {1000,5,4,1000,40,4,-7,10,1},new int[] {1700,5,5,2500,40,5,-7,2,1},

        new int[] {1700,5,5,2000,40,5,-7,2,1},new int[] {2200,2,4,2500,40,5,-8,2,1},
        new int[] {2400,2,5,2500,40,5,-8,2,1},new int[] {2200,2,3,2200,40,6,-8,10,1}

    };

    public int[] bg_=new int[] {};

    public int[] timer=new int[] {};
    public int[] scoreType=new int[]{0,1,0,1,0,1,0,1,0,1,0,1,1,1,1,1,1,1,1,1};





    /// <summary>
    /// Each entry is a prefix and suffix pair of text.
    /// </summary>
    public string[][] levelTaskText = new string[][] {
	   new string[] {"MORE THAN ", " RINGS"}, new string[] {"MORE THAN ", " RED TARGET"}
	};







	void Start () {
    
        loadGameAssets();
	}
	

	public void loadGameAssets () {

        for (int i = 0; i < levelTask.Length; i++) {
            // A missing key reads as 0, so the hard-coded column 4 values, such as 40 in row 3,
            // last only until this runs.
            levelTask[i][4] = PlayerPrefs.GetInt("record_"+i);
        }
   
	}


}
