/*
 * Runs eating mode: when FoodModeOn fires it picks a food count from perceived weight and fills
 * the plate; when FoodModeOff fires it turns the share eaten into changes of actual and
 * NPC-perceived weight and may send the player to the pass-out scene. The static counts are shared
 * with Plate, which writes eatenFoodUnits as food is clicked. Number keys 1 to 7 replay eating at
 * fixed perceived weights.
 */
using UnityEngine;
using TorviVia.NaturalLanguage;

public class PlayerStats : MonoBehaviour {


	/// <summary>
	/// Starts at 1 and TurnOnEatMode only sets positive values, so FoodPercentageEaten never
	/// divides by zero.
	/// </summary>
	static int totalFoodUnits = 1; // Total Units to Spawn
	public static int eatenFoodUnits; // Total Units the player ate

	public static float FoodPercentageEaten { 
		get {
			// Example: 3 eaten of 12 gives 25.
			return (float)eatenFoodUnits / totalFoodUnits * 100f;
		}
	}

	public Plate foodSpawner;
	// Kept so OnDestroy removes the same handlers that Start subscribed.
	System.Action<Events> onFoodModeOn, onFoodModeOff;

	// Use this for initialization
	public void Start () {
		foodSpawner.gameObject.SetActive (false);
		EventRouter.Clear ();
		EventRouter.Subscribe (Events.FoodModeOn, onFoodModeOn = (evt) => {
			TurnOnEatMode ();
		});
		EventRouter.Subscribe (Events.FoodModeOff, onFoodModeOff = (evt) => {
			TurnOffEatMode ();
		});
	}
	
	public void OnDestroy () {
		EventRouter.Unsubscribe (Events.FoodModeOn, onFoodModeOn);
		EventRouter.Unsubscribe (Events.FoodModeOff, onFoodModeOff);
	}

	// Update is called once per frame
	public void Update () {
		// Each key first closes the current meal, applying its weight changes, then reopens eating
		// at the new perceived weight; key 4 sets 33, which spawns 12 units.
		if (Input.GetKeyDown(KeyCode.Alpha1)) {
			TurnOffEatMode(); 
			PersistentPlayerStats.PlayerPerceivedWeight = 50;
			TurnOnEatMode();
		}
		if (Input.GetKeyDown(KeyCode.Alpha2)) {
			TurnOffEatMode();
			PersistentPlayerStats.PlayerPerceivedWeight = 49;
			TurnOnEatMode();
		}
		if (Input.GetKeyDown(KeyCode.Alpha3)) {
			TurnOffEatMode();
			PersistentPlayerStats.PlayerPerceivedWeight = 44;
			TurnOnEatMode();
		}
		if (Input.GetKeyDown(KeyCode.Alpha4)) {
			TurnOffEatMode();
			PersistentPlayerStats.PlayerPerceivedWeight = 33;
			TurnOnEatMode();
		}
		if (Input.GetKeyDown(KeyCode.Alpha5)) {
			TurnOffEatMode();
			PersistentPlayerStats.PlayerPerceivedWeight = 21;
			TurnOnEatMode();
		}
		if (Input.GetKeyDown(KeyCode.Alpha6)) {
			TurnOffEatMode();
			PersistentPlayerStats.PlayerPerceivedWeight = 10;
			TurnOnEatMode();
		}
		if (Input.GetKeyDown(KeyCode.Alpha7)) {
			TurnOffEatMode();
			PersistentPlayerStats.PlayerPerceivedWeight = 9;
			TurnOnEatMode();
		}


	}
	
	public void TurnOnEatMode() {
		// Lower perceived weight means more food: 50 or more gives 1 unit, 44 falls in the 40 band
		// and gives 4, below 10 gives 81.
		if (PersistentPlayerStats.PlayerPerceivedWeight >= 50) {
			totalFoodUnits = 1;
		} else  if (PersistentPlayerStats.PlayerPerceivedWeight >= 45) {
			totalFoodUnits = 2;
		} else if (PersistentPlayerStats.PlayerPerceivedWeight >= 40) {
			totalFoodUnits = 4;
		}else if (PersistentPlayerStats.PlayerPerceivedWeight >= 30) {
			totalFoodUnits = 12;
		}else if (PersistentPlayerStats.PlayerPerceivedWeight >= 20) {
			totalFoodUnits = 16;
		}else if (PersistentPlayerStats.PlayerPerceivedWeight >= 10) {
			totalFoodUnits = 36;
		} else {
			totalFoodUnits = 81;
		}
		// Reset before spawning so the percentage counts only this plate.
		eatenFoodUnits = 0;
		foodSpawner.gameObject.SetActive (true);
		foodSpawner.CreateFood (totalFoodUnits);
	}

	public void TurnOffEatMode() {
		//Loss on player weight
		int playerLoss = Mathf.RoundToInt( FoodPercentageEaten.MapToRange (0,100,-7,3) );

		//NPC
		int NPCloss = Mathf.RoundToInt( FoodPercentageEaten.MapToRange (0,100,-5, 5) );

		 PersistentPlayerStats.PlayerActualWeight += playerLoss;
		 PersistentPlayerStats.NpcPerceivedWeight += NPCloss;

		 Debug.Log("PlayerActualWeight: " +PersistentPlayerStats.PlayerActualWeight + " NpcPerceivedWeight:" + PersistentPlayerStats.NpcPerceivedWeight);

			// Remaining food is still cleared below even when the pass-out scene is requested.
			if(PersistentPlayerStats.PlayerActualWeight <= 10) {
				GameObject.Find ("Static Objects").GetComponent<SceneManager>().GoToPassOutScene();
			}

		//Not Eaten Units
			foodSpawner.DeleteAllFood ();
			foodSpawner.gameObject.SetActive (false);
	}
}
