/*
 * Shows one of three body models in a mirror, chosen from the player's perceived weight.
 * CheckBodyType reads that weight and sets both the body type and a horizontal stretch factor.
 * Start only switches the matching model on and the other two off. OnLevelWasLoaded does the same,
 * but also stretches the active model along x by that factor and resets the other two to unit
 * scale.
 */
using UnityEngine;

public class CharacterInMirror : MonoBehaviour {
	
	public enum MirrorBodyType {
		Avg,
		Skinny,
		Fat,
    };

    [SerializeField]
    private GameObject skinnyBody;
    [SerializeField]
    private GameObject mediumBody;
    [SerializeField]
    private GameObject fatBody;
    /// <summary>
    /// Set only by CheckBodyType and applied only in OnLevelWasLoaded; Start ignores it, so models
    /// keep their authored scale until a level load.
    /// </summary>
    private float bodyScale;
    [SerializeField]
    private int saturation;

    [SerializeField]
    private MirrorBodyType bType;

    void Start () {
        CheckBodyType();
        switch (bType) {
            case MirrorBodyType.Avg:
                skinnyBody.SetActive(false);
                fatBody.SetActive(false);
                mediumBody.SetActive(true);
                break;
            case MirrorBodyType.Fat:
                skinnyBody.SetActive(false);
                fatBody.SetActive(true);
                mediumBody.SetActive(false);
                break;
            case MirrorBodyType.Skinny:
                skinnyBody.SetActive(true);
                fatBody.SetActive(false);
                mediumBody.SetActive(false);
                break;
            default:
                break;
        }
	}

    /// <summary>
    /// Models that are not used are reset to Vector3.one, so a stretch left from an earlier type
    /// does not remain after the type changes.
    /// </summary>
    private void OnLevelWasLoaded()
    {
        CheckBodyType();
        switch (bType) {
            case MirrorBodyType.Avg:
                skinnyBody.SetActive(false);
                skinnyBody.transform.localScale = Vector3.one;
                fatBody.SetActive(false);
                fatBody.transform.localScale = Vector3.one;
                mediumBody.SetActive(true);
                mediumBody.transform.localScale = new Vector3(bodyScale, 1f, 1f);
                break;
            case MirrorBodyType.Fat:
                skinnyBody.SetActive(false);
                skinnyBody.transform.localScale = Vector3.one;
                fatBody.SetActive(true);
                fatBody.transform.localScale = new Vector3(bodyScale, 1f, 1f);
                mediumBody.SetActive(false);
                mediumBody.transform.localScale = Vector3.one;
                break;
            case MirrorBodyType.Skinny:
                skinnyBody.SetActive(true);
                skinnyBody.transform.localScale = new Vector3(bodyScale, 1f, 1f);
                fatBody.SetActive(false);
                fatBody.transform.localScale = Vector3.one;
                mediumBody.SetActive(false);
                mediumBody.transform.localScale = Vector3.one;
                break;
            default:
                break;
        }
    }

    private void CheckBodyType() {
        float weight = PersistentPlayerStats.PlayerPerceivedWeight;
        // Below 33 is Skinny, 33 up to 66 is Avg, and 66 or more is Fat. Within each band the
        // factor starts at 1, e.g. weight 82.5 gives (82.5-66)/33 = 0.5, then 0.5*0.3+1 = 1.15.
        if (weight >= 66f) {
            bType = MirrorBodyType.Fat;
            bodyScale = (weight - 66f) / 33f;
            bodyScale = bodyScale * 0.3f + 1f;
        }
        else if (weight >= 33f) {
            bType = MirrorBodyType.Avg;
            // For example, weight 49.5 gives 0.5, then 0.5*0.2+1 = 1.1, so Avg stretches less per
            // unit than the other bands.
            bodyScale = (weight - 33f) / 33f;
            bodyScale = bodyScale * 0.2f + 1f;
        }
        else {
            bType = MirrorBodyType.Skinny;
            // Measured from weight 0, so weight 0 gives 1.0 and weight 16.5 gives 1.15.
            bodyScale = weight / 33f;
            bodyScale = bodyScale * 0.3f + 1f;
        }
    }
	// Update is called once per frame
	void Update () {
		
	}
}
