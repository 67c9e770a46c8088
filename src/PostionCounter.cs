/*
 * Moves each horse's "<name>_pos" marker to a local x slot according to the order in which the
 * horse enters this trigger, with eight slots from left to right.
 */
using UnityEngine;

public class PostionCounter : MonoBehaviour {
	public int postionCount;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}





	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Horse")
		{
			postionCount ++;
			if(postionCount == 1)
			{			
				// For example, a horse named Horse2 entering first moves "Horse2_pos" to local x
				// -0.428; only x changes.
				iTween.MoveTo(GameObject.Find(other.gameObject.name+"_pos"),iTween.Hash("x",-0.428f,"islocal",true));
			}
			if(postionCount == 2)
			{
				iTween.MoveTo(GameObject.Find(other.gameObject.name+"_pos"),iTween.Hash("x",0.136f,"islocal",true));
			}
			if(postionCount == 3)
			{
				iTween.MoveTo(GameObject.Find(other.gameObject.name+"_pos"),iTween.Hash("x",0.665,"islocal",true));
			}
			if(postionCount == 4)
			{
				iTween.MoveTo(GameObject.Find(other.gameObject.name+"_pos"),iTween.Hash("x",1.2,"islocal",true));
			}
			if(postionCount == 5)
			{
				iTween.MoveTo(GameObject.Find(other.gameObject.name+"_pos"),iTween.Hash("x",1.73f,"islocal",true));
			}
			if(postionCount == 6)
			{
				iTween.MoveTo(GameObject.Find(other.gameObject.name+"_pos"),iTween.Hash("x",2.272f,"islocal",true));
			}
			if(postionCount == 7)
			{
				iTween.MoveTo(GameObject.Find(other.gameObject.name+"_pos"),iTween.Hash("x",2.821f,"islocal",true));
			}
			if(postionCount == 8)
			{
				iTween.MoveTo(GameObject.Find(other.gameObject.name+"_pos"),iTween.Hash("x",3.358f,"islocal",true));
				// After the eighth arrival the count restarts, so the next entry takes the first
				// slot again.
				postionCount = 0;
			}
			}
	}




}
