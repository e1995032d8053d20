/*
 * Builds a side-scrolling backdrop once, when Start runs. It reads the camera's left and right
 * world-space x edges and seeds one running x cursor per layer. Each layer's Set method then
 * clones prefab transforms from left to right, advancing its own cursor by a random or fixed step.
 * Because the cursors are fields, a later call to the same Set method continues where the previous
 * one stopped. Start must run first, since the cursors and screenWidthX are set there. Clones keep
 * the prefab's y and z, except clouds, which get one of five heights.
 */
using UnityEngine;

public class setup : MonoBehaviour
{
	public Transform mountain1;
	public Transform mountain2;
	public float mountainPosX;
	public Transform greenTree1;
	public Transform greenTree2;
	public Transform mill;
	public float treePosX;
	public Transform pole1;
	public Transform pole2;
	public Transform pole3;
	public Transform pole4;
	public Transform pole5;
	public float polePosX;
	public Transform cloud1;
	public float cloudPosX;
	public Transform water1;
	public Transform water2;
	public Transform water3;
	public float waterPosX;
	public Transform ground;
	public float groundPosX;
	
	private float offsetX;
	private float screenWidthX;
	private float poleSizeX;

	// Use this for initialization
	public void Start ()
	{
		// Screen pixel (0,0) maps to the world x of the left screen edge.
		offsetX = Camera.main.ScreenToWorldPoint (new Vector3 (0, 0, 0)).x;
		// This is the world x of the right screen edge. For a camera centred at x=0, that equals
		// half the visible width.
		screenWidthX = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, 0, 0)).x;

		poleSizeX = pole1.GetComponent<Renderer>().bounds.size.x;

		mountainPosX = offsetX;
		// Trees start three greenTree1 widths right of the left edge. For example, width 1.5 and
		// edge -8 give -3.5.
		treePosX = offsetX + (greenTree1.GetComponent<Renderer>().bounds.size.x * 3);
		cloudPosX = offsetX + cloud1.GetComponent<Renderer>().bounds.size.x;
		waterPosX = offsetX;
		groundPosX = offsetX;
		// For example, a screenWidthX of 10 puts the first pole at x=-4.
		polePosX = -(screenWidthX/2.5f);

		SetMountains (20);
		SetTrees (20);
		SetClouds (20);
		SetWater(50);
		SetGround(20);
		SetPoles (20);

	}
	
	// Update is called once per frame
	public void Update ()
	{
	
	}
	
	public void SetMountains(int count)
	{
		float rnd = 0;
		float mountainPosRndX = 0;
		Transform mountain = null;
		

		for (int i = 0; i < count; i++) 
		{
			// The int overload of Random.Range excludes its maximum, so this yields only 0 or 1.
			// Comparing the float result with == is exact.
			rnd = Random.Range (0,2);
			if (rnd == 0) {
				mountain = Instantiate (mountain1);
			} 
			else if (rnd == 1) {
				mountain = Instantiate (mountain2);
			}
			
			Vector3 newPos = mountain.transform.position;
			newPos.x = mountainPosX;
			mountain.transform.position = newPos;
			
			// Adds a whole-number gap from 2 to 5 world units.
			mountainPosRndX = Random.Range (2, 6);
			mountainPosX += mountainPosRndX;
		}
	}

	public void SetTrees(int count)
	{
		float rnd = 0;
		float treePosRndX = 0;
		Transform tree = null;
		
		
		for (int i = 0; i < count; i++)
		{
			// The value is 0 to 8: 0-3 picks greenTree1 (4/9), 4-7 picks greenTree2 (4/9), and 8
			// picks mill (1/9).
			rnd = Random.Range (0,9);				
			if (rnd <4) {
				tree = Instantiate (greenTree1);
			} 
			else if (rnd >=4 && rnd < 8) {
				tree = Instantiate (greenTree2);
			} 
			else {
				tree = Instantiate (mill);
			}
			
			Vector3 newPos = tree.transform.position;
			newPos.x = treePosX;
			tree.transform.position = newPos;
			
			// Adds a gap from 1 to 5 units.
			treePosRndX = Random.Range (1, 6);
			treePosX += treePosRndX;
		}
	}

	public void SetPoles(int count)
	{
		float rnd = 0;
		float polePosRndX = 0;
		Transform pole = null;
		
		for (int i = 0; i < count; i++) 
		{
			rnd = Random.Range (0,5);
			if (rnd == 0) {
				pole = Instantiate (pole1);
			} 
			else if (rnd == 1) {
				pole = Instantiate (pole2);
			} 
			else if (rnd == 2) {
				pole = Instantiate (pole3);
			} 
			else if (rnd == 3) {
				pole = Instantiate (pole4);
			} 
			else if (rnd == 4) {
				pole = Instantiate (pole5);
			}
			
			Vector3 newPos = pole.transform.position;
			newPos.x = polePosX;
			pole.transform.position = newPos;
			
			// Draws one of five spacing multipliers of screenWidthX. For example, with
			// screenWidthX 10, a draw of 3 becomes a gap of 11 units.
			polePosRndX = Random.Range (0, 5);
			if (polePosRndX == 0) {
				polePosRndX = screenWidthX * 0.5f;
			}
			else if (polePosRndX == 1) {
				polePosRndX = screenWidthX * 0.7f;
			}
			else if (polePosRndX == 2) {
				polePosRndX = screenWidthX * 0.9f;
			}
			else if (polePosRndX == 3) {
				polePosRndX = screenWidthX * 1.1f;
			}
			else if (polePosRndX == 4) {
				polePosRndX = screenWidthX * 1.2f;
			}
			
			polePosX += polePosRndX;
		}
	}
	
	public void SetClouds(int count)
	{
		float rnd = 0;
		float cloudPosRndX = 0;
		float cloudPosRndY = 0;
		Transform cloud = null;
		
		for (int i = 0; i < count; i++)
		{
			// Both possible values (0 and 1) are below 2, so every cloud is a cloud1 clone.
			rnd = Random.Range (0,2);	
			if (rnd < 2) {
				cloud = Instantiate (cloud1);
			}
			
			Vector3 newPos = cloud.transform.position;
			newPos.x = cloudPosX;
			cloud.transform.position = newPos;
			
			cloudPosRndX = Random.Range (1, 6);
			cloudPosX += cloudPosRndX;

			// The draws 0 to 4 map to heights 3, 3.5, 4, 4.5 and 5.
			cloudPosRndY = Random.Range(0,5);

			if (cloudPosRndY == 0) {
				Vector3 cloudPos = cloud.transform.position;
				cloudPos.y = 3;
				cloud.transform.position = cloudPos;
			}
			else if (cloudPosRndY == 1) {
				Vector3 cloudPos = cloud.transform.position;
				cloudPos.y = 3.5f;
				cloud.transform.position = cloudPos;
			}
			if (cloudPosRndY == 2) {
				Vector3 cloudPos = cloud.transform.position;
				cloudPos.y = 4;
				cloud.transform.position = cloudPos;
			}
			if (cloudPosRndY == 3) {
				Vector3 cloudPos = cloud.transform.position;
				cloudPos.y = 4.5f;
				cloud.transform.position = cloudPos;
			}
			if (cloudPosRndY == 4) {
				Vector3 cloudPos = cloud.transform.position;
				cloudPos.y = 5;
				cloud.transform.position = cloudPos;
			}
		}
	}

	/// <summary>
	/// Each step places three strips. water1 and water3 sit at the cursor, and water2 sits half a
	/// water1 width to the left. With width 4 and cursor 0, water2 lands at -2 and the next cursor
	/// is 4.
	/// </summary>
	public void SetWater(int count)
	{
		Transform water = null;
		for (int i = 0; i < count; i++)
		{
			water = Instantiate(water1);
			
			Vector3 newPos = water.transform.position;
			
			newPos.x = waterPosX;
			water.transform.position = newPos;
			
			water = Instantiate(water2);
			
			Vector3 newPos2 = water.transform.position;
			
			newPos2.x = waterPosX - (water1.GetComponent<Renderer>().bounds.size.x/2);
			water.transform.position = newPos2;
			
			water = Instantiate(water3);
			
			Vector3 newPos3 = water.transform.position;
			
			newPos3.x = waterPosX;
			water.transform.position = newPos3;
			
			waterPosX += water1.GetComponent<Renderer>().bounds.size.x;
		} 
	}

	public void SetGround(int count)
	{
		Transform groundBlock = null;
		for (int i = 0; i < count; i++)
		{
			groundBlock = Instantiate(ground);
			
			Vector3 newPos = groundBlock.transform.position;
			
			newPos.x = groundPosX;
			groundBlock.transform.position = newPos;
			
			// Advancing by the prefab's bounds width places the ground tiles edge to edge with no
			// gaps.
			groundPosX += ground.GetComponent<Renderer>().bounds.size.x;
		} 
	}
}
