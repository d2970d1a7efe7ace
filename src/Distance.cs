/*
 * Sums how far the Player-tagged object moves each frame, shows the rounded total in black on this
 * TextMesh, and saves the truncated total as the Distance preference.
 */
using UnityEngine;   
    
public class Distance : MonoBehaviour   
{   
    private Vector3 lastPosition;
    public float distanceTravelled;   
    
    private GameObject player;
    
    void Start()   
    {
        player = GameObject.FindGameObjectWithTag("Player");
        lastPosition = player.transform.position;
    }       
    
    void Update()   
    {   
   		if(player == null){
   			return;
   		}
        TextMesh t = (TextMesh)gameObject.GetComponent(typeof(TextMesh));

        distanceTravelled += Vector3.Distance(player.transform.position, lastPosition);    
        lastPosition = player.transform.position;    
        
        t.text = Mathf.Round(distanceTravelled).ToString();  

        t.renderer.material.color = Color.black;
        // The cast truncates, so 3.7 is saved as 3 while the text shows 4.
        PlayerPrefs.SetInt("Distance", (int)distanceTravelled);
    }       


}
