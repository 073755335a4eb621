/*
 * Fills one player row with a name, a status that reads Dead in red for PlayerStatus.Flying and
 * Alive in green otherwise, and a background stretched horizontally by scale.
 */
using UnityEngine;

public class UIPlayer : MonoBehaviour {
	public UILabel nameLabel;
	public UILabel pingLabel;

	public GameObject bgObj;

	public void UpdateData(string playerName, PlayerStatus status, float scale){
		nameLabel.text = playerName;
	
		if(status == PlayerStatus.Flying){
			pingLabel.text = "Dead";
			pingLabel.color = Color.red;
		} else {
			pingLabel.text = "Alive";
			pingLabel.color = Color.green;
		}

		bgObj.transform.localScale = new Vector3(scale, 1.0f, 1.0f);
		// Labels get an x scale of 1/scale, e.g. 0.5 when scale is 2.
		nameLabel.transform.localScale = new Vector3(1.0f / scale, 1.0f, 1.0f);
		pingLabel.transform.localScale = new Vector3(1.0f / scale, 1.0f, 1.0f);
	}
}
