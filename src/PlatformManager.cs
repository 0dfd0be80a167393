/*
 * Every 0.17 seconds, starting at once, pushes one platform piece 40 units forward in local z and
 * moves on to the next, wrapping after index 8, so at least nine pieces are needed.
 */
using UnityEngine;

public class PlatformManager : MonoBehaviour {


	public Transform[] platformPieces;
	public int pieceToMove;
	public int placeToMove;
	// Use this for initialization
	void Start () {
	InvokeRepeating("MovePlatformPieces", 0, 0.17f);
	
	}
	
	void MovePlatformPieces(){
		platformPieces[pieceToMove].transform.localPosition = new Vector3(platformPieces[pieceToMove].transform.localPosition.x, platformPieces[pieceToMove].transform.localPosition.y, platformPieces[pieceToMove].transform.localPosition.z + 40);
		if(pieceToMove == 8){
			pieceToMove = 0;
		} else {
			pieceToMove ++;
		}
		
	}
	
	
	
	
	// Update is called once per frame
	void Update () {
		
		
	}
}
