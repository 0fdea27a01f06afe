/*
 * Copies its PlayerGem into the sibling button's Data on Start.
 */
using UnityEngine;

public class GemUI : MonoBehaviour{

	public PlayerGem gem { get; set; }
	GameObject m_GemObject;

	private void Start(){
		GetComponent<UIButton> ().Data = this.gem;
	}

	private void OnEZDragDrop(EZDragDropParams parms){

	}
}
