/*
 * Picks one of five assigned GameObjects at random on start, activating it and deactivating the
 * other four.
 */
using UnityEngine;

public class Location_Arrow : MonoBehaviour {

	public GameObject Positon1;
	public GameObject Positon2;
	public GameObject Positon3;
	public GameObject Positon4;
	public GameObject Positon5;

	/// <summary>
	/// Drawn once in Start and used only for the band checks below.
	/// </summary>
	private float myRandom;

	// Use this for initialization
	void Start () {
		// Each band of width 0.2 selects one object; for example 0.47 falls in [0.4, 0.6) and
		// activates only Positon3.
		myRandom = Random.value;
		// The bands are half-open and do not overlap, so at most one of these blocks runs, and all
		// five fields need to be assigned for any block to work.
		if(myRandom >=0.0000f && myRandom<0.2000)
		{
			Positon1.gameObject.SetActive(true);
			Positon2.gameObject.SetActive(false);
			Positon3.gameObject.SetActive(false);
			Positon4.gameObject.SetActive(false);
			Positon5.gameObject.SetActive(false);
		}
		if(myRandom >=0.2000 && myRandom < 0.4000)
		{
			Positon1.gameObject.SetActive(false);
			Positon2.gameObject.SetActive(true);
			Positon3.gameObject.SetActive(false);
			Positon4.gameObject.SetActive(false);
			Positon5.gameObject.SetActive(false);
		}
		if(myRandom >=0.4000 && myRandom < 0.6000)
		{
			Positon1.gameObject.SetActive(false);
			Positon2.gameObject.SetActive(false);
			Positon3.gameObject.SetActive(true);
			Positon4.gameObject.SetActive(false);
			Positon5.gameObject.SetActive(false);
		}
		if(myRandom >=0.6000 && myRandom < 0.8000)
		{
			Positon1.gameObject.SetActive(false);
			Positon2.gameObject.SetActive(false);
			Positon3.gameObject.SetActive(false);
			Positon4.gameObject.SetActive(true);
			Positon5.gameObject.SetActive(false);
		}
		if(myRandom >=0.8000 && myRandom < 1.0000)
		{
			Positon1.gameObject.SetActive(false);
			Positon2.gameObject.SetActive(false);
			Positon3.gameObject.SetActive(false);
			Positon4.gameObject.SetActive(false);
			Positon5.gameObject.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
