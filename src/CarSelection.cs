using UnityEngine;
using UnityEngine.UI;

public class CarSelection : MonoBehaviour {

	public float smooth;
	public static string player_car;
	public static int carNumber;
	public Text TotalCoin, insufficient;

	public Image[] lockIcon;
	public Button buy, garage;
	public GameObject[] CostText,BuyText;
	public GameObject[] players;
	[SerializeField]
	private Button carButton1,carButton2;
	private int totalCoins = 0;

	[SerializeField]
	private int totalCars;

	public enum playerTypes {
		mesh = 0,
		image = 1,
	}
	public playerTypes playertype = playerTypes.image;
	public GameObject storePanel;


	/// <summary>
	/// Both arrays are indexed by carNumber from 1, and index 0 is never read. iconOnOff has six
	/// entries, so totalCars can be at most 5.
	/// </summary>
	private int[] iconOnOff = new int[]{0,1,1,1,1,1};
	/// <summary>
	/// For example, car 3 costs 10000 and car 1 costs 0.
	/// </summary>
	private int[] price = new int[]{0,0,5000,10000,15000,20000,25000 };

	void Awake () {
	}

	// Use this for initialization
	void Start () {

		totalCoins = PlayerPrefs.GetInt ("Coin");

        saveGameData ();

		TotalCoin.text = totalCoins + "";

		carButton1 = GameObject.Find ("Prev").GetComponent<Button>();
		carButton2 = GameObject.Find ("Next").GetComponent<Button>();

        carNumber = 1;
		checkLockIcon ();



		// Unpauses audio when soundOnOff reads 0, which is also what an unset key returns.
		if (PlayerPrefs.GetInt ("soundOnOff") == 0) {
			if (AudioListener.pause) {
				AudioListener.pause = false;
			}	
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void saveGameData(){


		for (int i = 1; i <= totalCars; i++) {
			// 1 means unlocked. A car with no saved key reads 0 and counts as locked.
			iconOnOff [i] = PlayerPrefs.GetInt ("car" + i);
		}
	}

	private void changeStat(){
		
	}

	/// <summary>
	/// Shows the previous car.
	/// </summary>
	public void left_bttn(){
		if (carNumber > 1) {
			carNumber--;
			// players is zero-based, hence carNumber - 1.
			Camera.main.GetComponent<Flying_Camera>().setMount(players [carNumber-1].transform);
			checkLockIcon();
		}
	}

	/// <summary>
	/// Shows the next car.
	/// </summary>
	public void right_bttn(){
		if (carNumber < totalCars) {
			carNumber++;
			Camera.main.GetComponent<Flying_Camera>().setMount(players [carNumber-1].transform);
			checkLockIcon ();
		} 
	}

	public void store(){
	}
	/// <summary>
	/// busselection fuction called on Bus selection buttons
	/// </summary>
	/// <param name="busNumber"></param>
	public void busselection(int busNumber){


		// busNumber is not range-checked, so it must lie between 1 and totalCars.
		carNumber = busNumber;
		checkLockIcon ();
	}

	/// <summary>
	/// Saves the chosen car if it is unlocked, then starts the game.
	/// </summary>
	public void Drive_bttn(){

		// Only an unlocked car is saved. Choosing a locked car keeps the previous choice.
		if (iconOnOff [carNumber] == 1) {
			PlayerPrefs.SetInt ("car", carNumber);
		}
		LevelSelection levelSelection = (LevelSelection) FindObjectOfType(typeof(LevelSelection));
		levelSelection.ResetGame();
	}
	/// <summary>
	/// Buys the chosen car, or opens the store when coins fall short.
	/// </summary>
	public void Buy_bttn(){

		// With 12000 coins, buying car 3 leaves 2000. The coins and the unlock flag are saved
		// before the icons refresh.
		if (totalCoins >= price [carNumber]) {

			totalCoins -= price [carNumber];
			PlayerPrefs.SetInt ("Coin",totalCoins);
			PlayerPrefs.SetInt ("car"+carNumber,1);
			checkLockIcon ();
			TotalCoin.text = totalCoins + "";
	
		} else {

			// When coins fall short, the store panel opens instead.
			storePanel.SetActive (true);
		}
	}

	/// <summary>
	/// Not used.
	/// </summary>
	public void Select_bttn(){
	}

	/// <summary>
	/// Not used.
	/// </summary>
	public void Back_bttn(){
	}
	/// <summary>
	/// Checks the lock icon.
	/// </summary>
	public void checkLockIcon(){

		if (carNumber == 1) {
			carButton1.interactable = false;
		
		} else {
			carButton1.interactable = true;
		}

		if (carNumber == totalCars) {
			carButton2.interactable = false;
		} else {
			carButton2.interactable = true;
		}

		storePanel.SetActive (false);	
		// Reloads the flags from PlayerPrefs so a car just bought shows as unlocked.
		saveGameData ();

		if (iconOnOff [carNumber] == 1) {

			lockIcon [0].enabled = false;

			buy.interactable = false;
			garage.gameObject.SetActive (true);

			BuyText [0].transform.parent.transform.gameObject.SetActive (false);
			CostText [0].transform.parent.transform.gameObject.SetActive (false);
		} else {
			CostText [0].transform.parent.transform.gameObject.SetActive (true);
			CostText [0].GetComponent<Text> ().text =  price [carNumber] + "";
			lockIcon [0].enabled = true;

			buy.interactable = true;
			garage.gameObject.SetActive (false);

			BuyText [0].transform.parent.transform.gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Not used.
	/// </summary>
	public void storeBttn(){
	}

	public void ResetGame(){

		// Re-running Start reloads the coins and the unlock flags and resets the selection to car
		// 1.
		Start ();
	}
}
