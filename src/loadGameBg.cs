/*
 * Builds a level's track at run time from a table of encoded piece strings. loadTrack reads the
 * shuffled level index from LoadTrain, using CarGameplay's current level, to pick one row of
 * trackT. Each string in that row is split on underscores to choose a prefab, the marker to copy
 * its position, rotation and scale from, and the flags written to the piece's Stoper component.
 * After every piece is placed, deleteExtraTrack destroys all the marker objects. CarGameplay and
 * LoadTrain must sit on the same GameObject, because they are fetched with GetComponent.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class loadGameBg : MonoBehaviour {
	/// <summary>
	/// Cached on each loadTrack call rather than in Start, so these are only valid after the first
	/// load.
	/// </summary>
	private CarGameplay carGameplay;
	private LoadTrain loadTrain;

		/// <summary>
		/// FormerlySerializedAs keeps Inspector values that were saved under the old single-letter
		/// field names, so scenes and prefabs do not lose their arrays.
		/// </summary>
		[FormerlySerializedAs("a")]
		public GameObject[] PrefabsA;
		[FormerlySerializedAs("b")]
		public GameObject[] PrefabsB;
		[FormerlySerializedAs("c")]
		public GameObject[] PrefabsC;
		[FormerlySerializedAs("d")]
		public GameObject[] PrefabsD;
		[FormerlySerializedAs("e")]
		public GameObject[] PrefabsE;
		[FormerlySerializedAs("f")]
		public GameObject[] PrefabsF;
		[FormerlySerializedAs("g")]
		public GameObject[] PrefabsG;
		[FormerlySerializedAs("h")]
		public GameObject[] PrefabsH;
		/// <summary>
		/// Marker parents indexed by letter (a=0 ... h=7); their children supply the spawn
		/// transforms. The table uses h, so this array needs at least eight entries.
		/// </summary>
		public GameObject[] trackpathNumber;
		/// <summary>
		/// Working reference to whichever letter's prefab array the current piece uses; it is
		/// reassigned for every piece.
		/// </summary>
		private GameObject[] prefabs;

		/// <summary>
		/// Each row is one track layout, chosen by level. A token reads
		/// letter_prefabIndex_childIndex_stop_crossing_speed, with an optional seventh part. The
		/// stop, crossing and speed flags are true only when the part is exactly "ST", "RC" or
		/// "SP", case-sensitive.
		/// </summary>
		public string[][] trackT =
		new string[][]
		{		

			new string[]{"h_1_1_st_rc_sp_rr","d_0_0_st_rc_SP_60","a_0_40_st_rc_SP_40","e_0_1_st_rc_sp_rl","e_1_2_st_rc_sp_rr","e_1_3_st_rc_sp_rr","a_0_0_st_rc_SP_40","c_0_0_st_rc_sp_fr"},
				new string[]{"e_1_21_st_rc_sp_fr","a_0_8_st_rc_SP_40","a_0_9_st_RC_SP_40","a_0_12_st_rc_SP_80","a_0_13_ST_rc_SP_120","a_0_16_st_rc_SP_120","a_0_26_ST_rc_SP_120","e_1_33_st_rc_sp_rr","a_0_28_st_rc_SP_60","a_0_31_st_rc_SP_30","b_0_11_st_rc_sp"},
				new string[]{"a_0_29_st_rc_sp","a_1_30_st_rc_SP_40","e_0_32_st_rc_sp_fl","a_0_25_st_rc_SP_120","a_0_17_st_rc_SP_120","a_0_18_st_rc_SP_40","h_2_16_st_rc_sp_fr","f_0_9_st_rc_sp","h_1_17_st_rc_sp_rr","f_0_8_st_rc_sp","f_0_7_st_rc_sp","a_0_27_st_rc_SP_120","a_0_15_st_rc_SP_120","a_0_14_st_rc_SP_120","a_0_11_st_rc_SP_120","a_0_10_st_rc_SP_60","a_0_7_st_rc_SP_40","e_0_20_st_rc_sp_rr","b_0_2_st_rc_sp"},
				new string[]{"e_1_21_st_rc_sp_fr","b_1_1_st_rc_SP_40","e_1_2_st_rc_sp_rl","e_1_3_st_rc_sp_rr","a_0_0_st_rc_SP_120","c_0_0_st_rc_sp_fl","e_1_23_st_rc_sp_fr","e_0_24_st_rc_sp_rr","c_0_1_st_rc_sp_rl","e_1_22_st_rc_sp_fr","d_0_9_st_rc_SP_40","h_0_17_st_rc_sp_fr","h_1_16_st_rc_sp_fr","e_0_1_st_rc_sp_fr","e_0_0_st_rc_sp_fr","h_0_8_ST_rc_sp_fr","b_0_2_st_rc_SP_40","e_0_20_st_rc_sp_fr","a_0_52_st_rc_SP_40"},
				new string[]{"h_0_20_st_rc_sp_rl","c_0_0_ST_rc_sp_rl","a_0_0_st_rc_SP_120","e_1_3_ST_rc_sp_fl","e_1_2_st_rc_SP_fl","e_0_1_st_rc_sp_fl","h_0_8_ST_rc_sp_fl","h_1_9_st_rc_sp_fr","h_1_10_st_rc_sp_fl","h_1_11_st_rc_sp_fl","h_0_0_st_rc_sp_fr","d_0_0_st_rc_SP_120","a_0_40_st_rc_SP_120","h_0_12_st_rc_sp_fr","h_0_13_st_rc_sp_fr","b_0_8_st_rc_SP_120","e_0_11_st_rc_sp_fr","b_2_1_st_rc_SP_120","e_1_21_st_rc_sp_fr","b_2_2_st_rc_SP_120","c_0_3_st_rc_sp_fr","e_0_20_st_rc_sp_fr"},
				new string[]{"b_1_10_st_rc_SP_120","a_0_34_st_rc_SP_120","a_0_33_st_rc_SP_120","a_0_41_st_rc_SP_60","a_0_32_st_rc_SP_80","a_0_42_st_rc_SP_120","c_0_1_st_rc_sp_rr","e_1_22_st_rc_sp_fr","d_0_9_st_rc_SP_50","h_0_16_ST_rc_sp_fr","a_0_18_st_rc_SP_120","a_0_17_st_rc_SP_120","a_0_25_st_rc_SP_120","e_0_32_ST_rc_sp_rr","a_0_31_st_rc_SP_120","a_0_30_st_rc_SP_60","a_0_29_st_rc_sp","f_0_20_st_rc_sp_fr","f_0_21_st_rc_sp_fr","b_0_13_st_rc_SP_40","f_0_22_st_rc_sp_fr","b_1_15_st_rc_sp","b_1_14_st_rc_sp"},
				new string[]{"b_0_3_st_rc_sp","a_0_44_st_rc_SP_120","a_0_43_st_rc_SP_120","b_0_4_st_rc_SP_80","b_0_5_st_rc_sp","b_0_6_st_rc_SP_50","h_0_4_st_rc_sp_rr","d_0_4_st_rc_SP_40","e_1_18_st_rc_sp_rr","h_1_3_st_rc_sp_rl","h_1_1_st_rc_sp_rr","d_0_0_st_rc_SP_30","a_0_40_st_rc_SP_60"},
				new string[]{"a_0_1_st_rc_SP_120","a_0_45_st_rc_SP_80","e_1_4_st_rc_sp_fr","d_0_2_st_rc_SP_120","d_0_1_st_rc_SP_120","h_0_2_st_rc_sp_rl","h_0_0_st_rc_sp_rl","d_0_0_st_rc_SP_80","h_0_8_st_rc_sp_rl","e_0_1_st_rc_sp_rr","e_1_2_ST_rc_sp_rr","e_1_3_ST_rc_sp_rr","a_0_0_st_rc_SP_60","b_1_0_st_rc_SP_60","h_1_3_st_rc_sp_rl","h_1_1_st_rc_sp_rl","a_0_40_ST_rc_SP_120","b_0_1_st_rc_SP_40","b_0_2_st_rc_sp","c_0_0_st_rc_sp_fr"},
				new string[]{"b_0_16_st_rc_sp","a_0_19_st_rc_SP_120","e_0_27_ST_rc_sp_rl","d_0_19_st_rc_SP_80","d_0_18_st_RC_SP_60","e_0_26_ST_rc_sp_rl","b_0_9_st_rc_SP_40","e_0_25_st_rc_sp_fl","d_0_17_st_rc_SP_60","d_0_16_st_rc_SP_80","d_0_15_st_rc_SP_120","d_0_21_st_rc_SP_120","d_0_22_st_rc_SP_80","d_0_14_st_rc_SP_80","f_0_14_st_rc_sp_fr","h_1_19_st_rc_sp_rl","f_0_16_st_rc_sp_fr","f_0_13_st_rc_sp_fr","f_0_10_st_rc_sp_fr","f_0_11_st_rc_sp_fr","h_0_18_st_rc_sp_fr","f_0_12_st_rc_sp_fr","h_0_15_st_rc_sp_fl","e_1_33_ST_rc_sp_rl","a_0_31_st_rc_SP_60","a_0_28_st_rc_SP_40","b_0_11_st_rc_sp","f_0_15_st_rc_sp_fr"},
				new string[]{"a_0_49_st_rc_SP_120","a_0_48_st_rc_SP_120","a_0_47_st_rc_SP_80","h_0_12_st_rc_sp_fl","e_3_11_ST_rc_sp_fl","e_0_9_st_rc_sp_rl","e_2_10_ST_rc_sp_fr","e_1_5_st_rc_sp_rr","c_0_3_st_rc_sp_fl","h_0_20_st_rc_sp_rl","c_0_0_st_rc_sp_fr","h_0_13_st_rc_sp_fl","b_0_8_st_rc_SP_60","a_0_53_st_rc_SP_40"},
				new string[]{"h_1_3_st_rc_sp_fr","e_1_18_ST_rc_sp_fr","d_0_4_st_rc_SP_60","h_0_4_ST_rc_sp_fl","b_0_6_ST_rc_SP_80","b_0_5_ST_rc_sp","b_0_4_ST_rc_SP_120","a_0_43_st_RC_SP_120","a_0_44_ST_rc_SP_80","b_0_3_st_rc_SP_60","e_1_7_ST_rc_sp_rl","e_0_8_st_rc_sp_fl","e_4_6_ST_rc_sp_rl","h_1_11_st_rc_sp_rr","h_1_10_st_rc_sp_rr","h_1_9_st_rc_sp_fr","a_0_54_st_rc_SP_60","a_0_55_st_rc_sp","f_0_3_st_rc_sp_fr","h_1_3_st_rc_sp_fr"},
				new string[]{"d_0_14_st_rc_sp","f_0_14_st_rc_sp_fr","f_0_13_st_rc_SP_40","h_1_19_st_rc_sp_rl","f_0_16_st_rc_sp_fr","e_1_33_ST_rc_sp_rl","a_0_31_st_rc_SP_80","a_0_28_st_rc_SP_120","b_0_11_ST_rc_sp","f_0_19_st_rc_sp_fr","f_0_18_st_rc_sp_fr","a_0_35_st_RC_SP_60","b_0_12_ST_rc_sp","a_0_23_st_rc_SP_40","a_0_22_st_RC_sp","e_0_29_ST_rc_sp_fr","d_0_12_st_rc_SP_80","d_0_23_st_rc_sp","d_0_11_st_rc_sp","a_0_6_ST_rc_SP_60","f_0_1_st_rc_sp_fr","a_0_3_st_rc_SP_80","d_0_3_st_rc_sp","e_0_19_st_rc_sp_fr","h_0_1_st_rc_sp_fr","h_0_6_st_rc_sp_fr","f_0_0_st_rc_sp_fr","h_1_5_st_rc_sp_fr"},
				new string[]{"h_0_19_st_rc_sp_fr","f_0_13_st_rc_sp_fr","f_0_14_st_rc_sp_fr","d_0_14_st_rc_SP_80","d_0_22_st_rc_SP_80","d_0_21_st_rc_SP_80","d_0_15_st_rc_SP_80","d_0_16_st_rc_SP_80","d_0_17_st_rc_SP_80","e_0_25_st_rc_sp_fr","b_0_9_ST_rc_sp","e_0_26_ST_rc_sp_fl","d_0_18_st_rc_SP_80","d_0_19_st_rc_SP_80","e_0_28_st_rc_sp_rr","d_0_20_st_rc_SP_80","a_0_20_st_rc_SP_80","f_0_10_st_rc_sp_fr","f_0_11_st_rc_sp_fr","h_1_18_st_rc_sp_fr"},
				new string[]{"b_0_11_st_rc_sp","a_0_28_st_rc_sp","a_0_31_st_RC_SP_60","e_1_33_ST_rc__fr","f_0_16_ST_rc_sp_fr","h_3_19_ST_RC_sp_fl","f_0_15_st_rc_sp_fr","h_0_18_st_rc_sp_rl","f_0_12_st_rc_sp_fr","h_1_15_ST_rc_sp_fr","f_0_4_st_rc_sp_fr","d_0_6_st_rc_SP_80","h_0_6_ST_rc_sp_rr","d_0_11_st_rc_SP_60","d_0_23_st_rc_sp","d_0_12_st_rc_SP_80","e_0_29_st_rc_sp_rr","a_0_22_st_rc_SP_120","a_0_26_st_rc_SP_120","f_0_13_st_rc_sp_fr","f_0_14_st_rc_sp_fr","h_0_7_ST_RC_sp_fl","f_0_5_st_rc_sp_fr","f_0_6_st_rc_sp_fr","a_0_16_st_rc_SP_80","a_0_13_st_rc_SP_60","a_0_12_st_rc_SP_60","a_0_9_st_rc_SP_60","a_0_8_st_rc_SP_40"},
				new string[]{"e_1_21_st_rc_sp_fr","a_0_8_st_rc_SP_120","a_0_9_st_RC_SP_120","a_0_12_st_rc_SP_120","a_0_13_st_rc_SP_120","a_0_16_st_rc_SP_80","a_0_26_st_RCQ_SP_80","e_1_33_st_rc_sp_fr","a_0_31_ST_rc_SP_120","a_0_28_st_rc_SP_120","b_0_11_st_rc_sp","f_0_19_st_rc_sp_fr","f_0_18_st_rc_sp_fr","a_0_35_st_RC_sp","b_0_12_ST_rc_sp","a_0_23_st_rc_SP_80","a_0_22_st_RC_SP_60","e_0_29_st_rc_sp_fl","d_0_12_st_rc_SP_60","d_0_23_st_rc_sp","d_0_11_st_rc_SP_40","h_0_6_st_rc_sp_fr"},
				new string[]{"d_0_20_st_rc_sp","e_0_28_st_rc_sp_fl","d_0_19_ST_rc_SP_120","d_0_18_ST_rc_SP_80","e_0_26_st_rc_sp_rr","b_0_9_ST_rc_SP_80","e_0_25_st_rc_sp_fr","d_0_17_ST_rc_SP_60","d_0_16_st_rc_SP_40","d_0_15_ST_rc_SP_60","d_0_21_st_rc_SP_120","d_0_22_st_rc_SP_80","d_0_14_st_rc_SP_80","f_0_10_ST_rc_sp_fr","f_0_11_st_rc_sp_fr","h_0_18_st_rc_sp_rr","f_0_12_st_rc_sp_fr","h_1_15_ST_rc_sp_fr","d_0_6_st_rc_SP_120","h_0_6_st_rc_sp_rr","d_0_11_st_rc_SP_40","d_0_12_st_rc_SP_60","e_0_29_st_rc_sp_fr","b_0_17_st_rc_SP_120","a_0_56_st_rc_SP_80","a_0_20_st_rc_SP_60","b_0_24_st_rc_SP_40","f_0_4_st_rc_sp_fr","a_0_57_st_rc_SP_40"},
				new string[]{"d_0_1_st_rc_sp","d_0_2_ST_rc_SP_120","e_1_4_st_rc_sp_fr","a_0_45_st_RC_SP_120","a_0_1_st_RC_SP_120","b_0_0_ST_rc_sp","f_0_17_st_rc_sp_fr","b_0_7_ST_rc_SP_80","a_0_4_st_RC_sp","a_0_5_st_rc_SP_120","e_1_7_st_rc_sp_fr","e_0_8_st_rc_sp_fl","e_1_6_ST_rc_sp_rl","h_1_11_st_rc_sp_rr","h_1_10_st_rc_sp_rr","h_1_9_ST_rc_sp_rl","a_0_48_st_rc_SP_40","a_0_49_st_rc_SP_40","h_0_12_st_rc_sp_fr","h_0_13_st_rc_sp_fr"},
				new string[]{"b_0_18_st_rc_sp","a_0_50_st_rc_SP_120","e_5_16_st_rc_sp_fl","e_5_14_st_rc_sp_fl","d_0_7_st_rc_sp","e_1_12_ST_rc_sp_fl","h_0_13_ST_rc_sp_fl","h_2_12_ST_rc_sp_fr","h_3_9_ST_rc_sp_fl","h_1_21_ST_rc_sp_fr","h_0_0_ST_rc_sp_rl","h_0_2_st_rc_sp_rl","d_0_1_st_rc_SP_80","d_0_2_ST_rc_SP_80","e_1_4_st_rc_sp_fr","a_0_45_st_rc_SP_120","a_0_1_st_rc_sp","b_0_0_st_rc_SP_80","b_0_25_st_rc_sp","a_0_58_st_rc_SP_120","b_0_26_st_rc_sp","a_0_59_st_rc_SP_120","a_0_60_st_rc_SP_80","a_0_61_st_rc_SP_120","a_0_62_st_rc_SP_60","b_0_27_st_rc_sp","a_0_63_st_rc_SP_40","a_0_64_st_rc_SP_80","a_0_65_st_rc_SP_60","a_0_66_st_rc_SP_60","a_0_67_st_rc_SP_60","a_0_68_st_rc_SP_40","b_0_28_st_rc_sp"},
				new string[]{"a_0_33_st_rc_SP_120","a_0_34_st_rc_SP_120","b_1_10_ST_rc_SP_120","b_0_14_ST_rc_sp","b_0_15_ST_rc_sp","f_0_22_st_rc_sp_fr","b_0_13_st_rc_SP_80","f_0_21_st_RCQ_sp_fr","f_0_20_st_rc_sp_fr","a_0_29_st_RC_SP_120","a_0_30_st_RC_SP_80","e_3_32_st_rc_sp_fl","a_0_25_st_rc_SP_80","a_0_17_st_RC_SP_80","a_0_18_st_RC_SP_60","h_0_16_ST_rc_sp_fl","d_0_9_st_rc_SP_40","e_1_22_st_rc_sp_fr","c_0_1_st_rc_sp_fr","h_1_17_st_rc_sp_fr","f_0_9_st_rc_sp_fr","b_0_19_st_rc_SP_80","b_0_29_st_rc_SP_60","a_0_27_st_rc_SP_40","b_0_30_st_rc_sp"},
				new string[]{"d_0_21_st_rc_sp","d_0_15_st_rc_SP_40","d_0_16_st_rc_SP_60","d_0_17_ST_rc_SP_80","e_0_25_st_rc_sp_rr","b_0_9_ST_rc_SP_120","e_0_26_st_rc_sp_fr","d_0_18_ST_rc_SP_80","d_0_19_st_rc_SP_60","e_0_27_st_rc_sp_fr","a_0_19_ST_rc_SP_120","b_0_16_ST_rc_SP_80","e_1_36_st_rc_sp_fr","e_6_38_st_rc_sp_fr","e_1_37_st_rc_sp_fl","d_0_25_ST_rc_SP_60","d_0_26_st_rc_SP_40","b_0_20_st_rc_sp","b_0_21_st_rc_sp","b_0_22_st_rc_sp","a_0_51_st_rc_SP_40","b_0_23_st_rc_sp"},
				new string[]{"","","","","","","","","","","","","","",""}

		};
	// Use this for initialization

	public void loadTrack()
	{
		// Both components are fetched from this same GameObject on every call.
		carGameplay = GetComponent<CarGameplay> ();
		loadTrain = GetComponent<LoadTrain> ();
		// currentlevel is treated as 1-based, so level 1 reads levelSuffle[0]. The value found
		// there is the row of trackT to build.
		int levelNumberAfterSuffle = loadTrain.levelSuffle [carGameplay.currentlevel - 1];
		for (int i = 0; i < trackT [levelNumberAfterSuffle].Length; i++) {
			GameObject piece;
			string[] split = trackT [levelNumberAfterSuffle] [i].Split ('_');
			// Maps letters a to g onto 0 to 6. Any other first part, including h, falls through to
			// 7.
			int letterIndex = (split [0] == "a") ? 0 : (split [0] == "b") ? 1 : (split[0] == "c") ? 2 : (split[0] == "d") ? 3 : (split[0] == "e") ? 4 : (split[0] == "f") ? 5 : (split[0] == "g") ? 6 : 7 ;
			// Chooses the prefab array using the same letter mapping, so PrefabsH is the fallback
			// for any letter other than a to g.
			prefabs = (split [0] == "a") ? PrefabsA : (split [0] == "b") ? PrefabsB : (split[0] == "c") ? PrefabsC : (split[0] == "d") ? PrefabsD : (split[0] == "e") ? PrefabsE : (split[0] == "f") ? PrefabsF : (split[0] == "g") ? PrefabsG : PrefabsH;
			// Logs the letter and its marker index for each piece.
			Debug.Log(split[0] + " "  +letterIndex);
			// Example: "a_0_40_st_rc_SP_40" instantiates PrefabsA[0] at the position and rotation
			// of child 40 of trackpathNumber[0]. The piece is created without a parent, so it
			// survives when the markers are destroyed.
			piece = Instantiate(prefabs[int.Parse(split[1])],trackpathNumber[letterIndex].transform.GetChild(int.Parse(split[2])).transform.position,trackpathNumber[letterIndex].transform.GetChild(int.Parse(split[2])).transform.rotation) as GameObject;
			// Copies the marker's local scale but forces x positive, so a marker with x scale -1
			// yields a piece with x scale 1 while y and z are kept as they are.
			Vector3 newscal = new Vector3(Mathf.Abs(trackpathNumber[letterIndex].transform.GetChild(int.Parse(split[2])).transform.localScale.x),trackpathNumber[letterIndex].transform.GetChild(int.Parse(split[2])).transform.localScale.y,trackpathNumber[letterIndex].transform.GetChild(int.Parse(split[2])).transform.localScale.z);
			// The piece takes the marker's name.
			piece.name = trackpathNumber[letterIndex].transform.GetChild(int.Parse(split[2])).gameObject.name;
			piece.transform.localScale = newscal;
			// Every prefab used here must carry a Stoper component.
			Stoper stopper1 = piece.GetComponent<Stoper>();
			// "st" gives false and "ST" gives true. Any other case or spelling counts as false
			// too.
			stopper1.stoper = (split[3]=="ST") ? true : false;
			// Only the exact "RC" sets a crossing. "rc" and "RCQ" both leave it false.
			stopper1.RoadCrossing = (split[4]=="RC") ? true : false;
			stopper1.speedLimit = (split[5]=="SP") ? true : false; 
			// For the curve letters c, e and h, the seventh part is a drive direction. It is read
			// even when the speed part is "SP", so such pieces get no speed limit or material.
			if(split[0]=="c" || split[0]=="e" || split[0]=="h")
			{
				// Lowercase fl, fr, rl and rr and uppercase RR are recognised. Anything else, such
				// as an empty part, maps to DriveType.none.
				stopper1.trainDrive = (split[6]=="fl") ? DriveType.fl : (split[6]=="fr") ? DriveType.fr : (split[6]=="rl") ? DriveType.rl : (split[6]=="rr") ? DriveType.rr : (split[6]=="RR") ? DriveType.RR : DriveType.none;
				// c and h pieces are marked as dual curves, while e pieces are not.
				stopper1.dualCurve = (split[0]=="c" || split[0]=="h")?true:false;
			}
			else
			{
				// Only pieces whose sixth part is "SP" read a seventh part. Tokens like
				// "a_0_29_st_rc_sp" have just six parts, so they never reach split[6].
				if(stopper1.speedLimit)
				{
					// The limit is kept as the raw string, for example "40".
					stopper1.TrainSpeedLimit = split[6];
					// Maps each known limit to a material index. For example, "40" becomes 2 and
					// "120" becomes 7.
					if(split[6]=="10")
					{
						stopper1.matNmber = 0;
					}
					else if(split[6]=="30")
					{
						stopper1.matNmber = 1;
					}
					else if(split[6]=="40")
					{
						stopper1.matNmber = 2;
					}
					else if(split[6]=="50")
					{
						stopper1.matNmber = 3;
					}
					else if(split[6]=="60")
					{
						stopper1.matNmber = 4;
					}
					else if(split[6]=="80")
					{
						stopper1.matNmber = 5;
					}
					else if(split[6]=="100")
					{
						stopper1.matNmber = 6;
					}
					else if(split[6]=="120")
					{
						stopper1.matNmber = 7;
					}
					else{
						// Any limit not listed above, such as "70", falls through to index 8.
						stopper1.matNmber = 8;
					}
				}
			}
			// Called last, after every flag, drive and limit is set, so the setup sees the final
			// values.
			stopper1.loadIngStopperSetUp();
		}
		// Runs only after the loop, because every piece reads its transform from these markers
		// first.
		deleteExtraTrack ();
	}
	/// <summary>
	/// Destroys each marker parent together with its children. Placed pieces are not parented to
	/// them, so they remain.
	/// </summary>
	public void deleteExtraTrack()
	{
		for(int i=0;i<trackpathNumber.Length;i++)
		{
			Destroy(trackpathNumber[i]);
		}
	}
}
