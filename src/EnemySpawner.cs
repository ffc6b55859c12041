/*
 * Places every object in Animals at a random spawn point when the scene starts, then activates it.
 * Objects tagged "Enemy" draw from edestination and all others from fdestination. Each pool keeps
 * its own list of indices already handed out, so no point is reused until every point in that pool
 * has been taken.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemySpawner : MonoBehaviour {

	public Transform[] edestination;
	public Transform[] fdestination;
	public GameObject[] Animals;
	/// <summary>
	/// Indices of edestination already given to an enemy; grows by one per draw until it holds
	/// every index.
	/// </summary>
	private ArrayList eDestinationUsed = new ArrayList ();
	private ArrayList fDestinationUsed = new ArrayList ();

	void  Start (){
		for(int  i = 0; i <  Animals.Length; i++){
			GameObject gameObj = Animals[i];
			int random = 0;
			if(gameObj.tag == "Enemy"){
				random = getRandomNumber(0,edestination.Length);
				gameObj.transform.position = edestination[random].transform.position;			
			}
			else	
		    {
				random = getRandomNumberF(0,fdestination.Length);
				gameObj.transform.position = fdestination[random].transform.position;
			}
				gameObj.SetActive(true);
		}
	}
		
	public int RandomRangeExcept(int min, int max, int except){
		int randomResult;
		while(true){
			randomResult = Random.Range(min, max);
			if(randomResult != except) break;
		}
		return randomResult;
	}

	/// <summary>
	/// Draws until it finds an index not yet in eDestinationUsed, then records it. With 3 points
	/// and 4 enemies, the first three get 0, 1 and 2 in some order; the fourth finds Count equal to
	/// 3 and takes any of them.
	/// </summary>
	public int getRandomNumber (int min, int max){
		int randomNumber=0;
		if(eDestinationUsed.Count == max	)
			return Random.Range (min,max);
		while(eDestinationUsed.Count != max){
			randomNumber = Random.Range (min,max);
			if(!existInArray (randomNumber)){
				eDestinationUsed.Add(randomNumber);
				break;
			}
		}
		return randomNumber;
	}

	public bool existInArray(int num){
		for(int i = 0; i < eDestinationUsed.Count; i++)
			if((int)eDestinationUsed[i]== num)
			    return true;
		return false;
	}

	/// <summary>
	/// Same scheme as getRandomNumber, applied to fDestinationUsed for the non-enemy pool.
	/// </summary>
	public int getRandomNumberF (int min, int max){
		int randomNumber=0;
		if(fDestinationUsed.Count == max)
			return Random.Range (min,max);
		while(fDestinationUsed.Count != max){
			randomNumber = Random.Range (min,max);
			if(!existInArrayF (randomNumber)){
				fDestinationUsed.Add(randomNumber);
				break;
			}
		}
		return randomNumber;
	}
	
	public bool existInArrayF(int num){
		for(int i = 0; i < fDestinationUsed.Count; i++)
			if((int)fDestinationUsed[i]== num)
			    return true;
		return false;
	}
}
