/*
 * Spawns food onto child spawn points, highlights the piece under the mouse and removes it on left
 * click, writing the eaten count to PlayerStats.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using TorviVia.NaturalLanguage;


public class Plate : MonoBehaviour {
	public List<GameObject> foodPrefabs = new List<GameObject>();

	private List<GameObject> spawnedFoods = new List<GameObject>();

	private int totalUnits;
	
	// Update is called once per frame
	void Update () {

		spawnedFoods.Each( (f)=>{ f.renderer.material.SetColor("_Color", Color.white); } );

		RaycastHit hit;
		Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);

		var hitFood = spawnedFoods.FirstOrDefault( (f)=>hit.collider == f.collider );

		if (hitFood != null) {
			hitFood.renderer.material.SetColor("_Color", Color.yellow);
			if (Input.GetMouseButtonDown(0)) {
				spawnedFoods.Remove(hitFood);
				// Eaten is total minus what remains: with 12 units and 9 left this stores 3.
				PlayerStats.eatenFoodUnits = totalUnits - spawnedFoods.Count;
				Destroy(hitFood);
			}
		}
	}

	public void CreateFood(int units){
		DeleteAllFood ();
		totalUnits = units;

		Debug.Log ("Creating "+units+" food units");

		// The spawn group is the child named after the unit count, e.g. Spawns/12; one food is
		// made per child transform in it.
		var spawnGroup = transform.Find ("Spawns/"+units.ToString());

		foreach (Transform spawn in spawnGroup) {
			var newFood = Instantiate (foodPrefabs.RandomElement()) as GameObject;

			newFood.transform.parent = spawn;
			// Resetting local position, rotation and scale puts the food exactly on its spawn
			// point.
			newFood.transform.localPosition = Vector3.zero;
			newFood.transform.localEulerAngles = Vector3.zero;
			newFood.transform.localScale = Vector3.one;

			spawnedFoods.Add (newFood);
		}
	}
	
	public void DeleteAllFood(){
		spawnedFoods.Each ((food)=>{
			Destroy (food.gameObject);
		});
		spawnedFoods.Clear ();
	}
}
