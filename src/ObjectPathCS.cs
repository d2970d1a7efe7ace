/*
 * Builds an endless track from three pooled kinds of piece: platforms, side-path pieces and
 * obstacles, each kept in a deactivated and an activated list. Start finds or creates every piece
 * into the deactivated lists, then allocate_prefab and allocate_obstacles lay them out along z in
 * prefabwidth steps. Each physics step, recyclePassedPieces checks one active piece of each kind;
 * once the player is past it, the piece goes back to its pool and a random pooled piece is placed
 * one width beyond the furthest active one. CoinStraight spawns coin rows, and Update releases one
 * hard obstacle into the obstacle pool every 30 seconds.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPathCS : MonoBehaviour
{
	GUIText array_status_deactivate;
	GUIText array_status_activate;
	
	public Distance dist;
	/// <summary>
	/// Pieces move between each deactivated list and its activated list. The activated list stays
	/// ordered by z because allocation adds in rising z and relocation appends past the back, so
	/// its last entry is always the furthest piece.
	/// </summary>
	public List<GameObject> deactivated_holder = new List<GameObject>();
	public List<GameObject> activated_holder = new List<GameObject>();
	
	public List<GameObject> leftPath_deactivated_holder = new List<GameObject>();
	public List<GameObject> leftPath_activated_holder = new List<GameObject>();

	public List<GameObject> obstaclesObject_deactivated_holder = new List<GameObject>();
	public List<GameObject> obstaclesObject_activated_holder = new List<GameObject>();
	
	/// <summary>
	/// Hard obstacles wait here until Update copies them, one at a time, into
	/// obstaclesObject_deactivated_holder; they also stay in this list, and obstacleActiveCount
	/// counts how many have been released.
	/// </summary>
	public List<GameObject> obstaclesObjectHard_deactivated_holder = new List<GameObject>();

	public GameObject[] prefabPlatform;

	public GameObject[] prefabPlatformLeftPath;

	public GameObject[] obstaclesObject;
	
	public GameObject[] collectObject;

	public GameObject[] easyObject;

	int postionMultiplier;

    /// <summary>
    /// Holds the z of the last platform or side piece placed, or of the last obstacle during
    /// allocation; CoinStraight starts each coin row here.
    /// </summary>
    public float zPostion;
	public float zPostionObstacles;

	/// <summary>
	/// Length of one piece along z: piece i is first laid at i * prefabwidth, so with 6 the third
	/// piece sits at z 12.
	/// </summary>
	public float prefabwidth = 6.0f;

    public GameObject Player;
    GameObject new_prefab;
	public GameObject bellObject;
	public GameObject magnetObject;
    public GameObject pathWay;

    public float maxSpeed;
    public float minSpeed;
    public float speed;

    /// <summary>
    /// Cursors into the three activated lists; each physics step advances each by one and wraps it
    /// to 0 at the end of its list.
    /// </summary>
    int platformIndex;
    int sideAssetIndex;
    int obstacleIndex;

    public int obstacleActiveCount;

    bool hardObstacles = false;

    float seconds;

    public AudioClip m_coinAudio;
public AudioClip m_fallAudio;
public AudioClip m_stumbleAudio;
public AudioClip m_turnAudio;
public AudioClip m_jumpAudio;
public AudioClip m_chingAudio;
public AudioClip m_explodeAudio;

    void Start()
    {
		dist = GameObject.Find("DistanceText").GetComponent<Distance>();
		
        deactivated_holder.Clear();
        activated_holder.Clear();

        pathWay = GameObject.FindWithTag("PathWay");

        Player = GameObject.FindWithTag("Player");

        // An object already in the scene under the looked-up name is reused; otherwise the prefab
        // is copied to z = i * prefabwidth, hidden, pooled and parented under the path-way object.
        for (int i = 0; i < prefabPlatform.Length; i++)
        {
            string name = "Platform_" + i;
            GameObject go = GameObject.Find(name);

            if (go == null)
            {
                new_prefab = Instantiate(prefabPlatform[i], new Vector3(0, 0, (i * prefabwidth)), Quaternion.identity) as GameObject;

                new_prefab.name = "Platform" + i;
                new_prefab.SetActive(false);
                deactivated_holder.Add(new_prefab);
                new_prefab.transform.parent = pathWay.transform;
            }
            else
            {
                deactivated_holder.Add(go);
            }
        }
		
		for (int i = 0; i < prefabPlatformLeftPath.Length; i++)
        {
            string name = "leftPath" + i;
            GameObject go = GameObject.Find(name);
            if (go == null)
            {
                new_prefab = Instantiate(prefabPlatformLeftPath[i], new Vector3(0, 0, (i * prefabwidth)), Quaternion.identity) as GameObject;
                new_prefab.name = "leftPath" + i;
                new_prefab.SetActive(false);
                leftPath_deactivated_holder.Add(new_prefab);
                new_prefab.transform.parent = pathWay.transform;
            }
            else
            {
                leftPath_deactivated_holder.Add(go);
            }
        }

         for (int i = 0; i < easyObject.Length; i++)
        {
            string name = "Obstacles" + i;
            GameObject go = GameObject.Find(name);
            if (go == null)
            {
                // Easy obstacles are offset by half a width, so with width 6 the one at i = 1
                // starts at z 9, midway along a platform.
                new_prefab = Instantiate(easyObject[i], new Vector3(0, 0, (i * prefabwidth) + (prefabwidth/2)), Quaternion.identity) as GameObject;
                new_prefab.name = "Obstacles" + i;
                new_prefab.SetActive(false);
                obstaclesObject_deactivated_holder.Add(new_prefab);
                new_prefab.transform.parent = pathWay.transform;
            }
            else
            {
                obstaclesObject_deactivated_holder.Add(go);
            }
        }

        // Hard obstacle names continue after the easy ones: with three easy objects, the first
        // hard one is looked up as "Obstacles4".
        int addValue = easyObject.Length + 1;


        for (int i = 0; i < obstaclesObject.Length; i++)
        {
            string name = "Obstacles" + (addValue + i);
            GameObject go = GameObject.Find(name);
            if (go == null)
            {
                new_prefab = Instantiate(obstaclesObject[i], new Vector3(0, 0, (i * prefabwidth)), Quaternion.identity) as GameObject;
                new_prefab.name = name;
                new_prefab.SetActive(false);
                // These go into the hard list rather than the obstacle pool, so none of them
                // appear until Update releases them.
                obstaclesObjectHard_deactivated_holder.Add(new_prefab);
                new_prefab.transform.parent = pathWay.transform;
            }
            else
            {
                obstaclesObjectHard_deactivated_holder.Add(go);
            }
        }

        // Allocation must follow the pool filling, since it empties the pools into the activated
        // lists; recyclePassedPieces indexes those lists and throws if one is empty.
        allocate_prefab();

        // The first coin row comes half a second in, after allocate_obstacles below has set
        // zPostion.
        InvokeRepeating("CoinStraight", 0.5f, 2f);

        allocate_obstacles();

        
    }

    void Update()
    {
        if (Player == null) {
            return;
        }
        seconds += Time.deltaTime;
        
        // The timer only runs while the player exists. After 30 s the next hard obstacle joins the
        // obstacle pool and the timer restarts, so four hard obstacles are all in the pool after
        // about two minutes.
        if(seconds > 30 && obstacleActiveCount < obstaclesObjectHard_deactivated_holder.Count)
        {
            obstaclesObject_deactivated_holder.Add(obstaclesObjectHard_deactivated_holder[obstacleActiveCount]);
            Debug.Log("S E C O N D S .............");
            obstacleActiveCount++;
            
            seconds = 0;
            
        }

    }

    void FixedUpdate()
    {
       
        if (Player == null)
        {
            return;
        }

        if (pathWay == null)
        {
            return;
        }

        if(Player == null) {
            return;
        }

		recyclePassedPieces(Player);

        

    }

    GameObject recyclePassedPieces(GameObject player)
    {
        // While no Coin-tagged object exists, another row is scheduled on every step. The first
        // CoinStraight call cancels all pending ones, so the wait produces one row.
        GameObject coin = GameObject.FindGameObjectWithTag("Coin");
        if (coin == null)
        {
            InvokeRepeating("CoinStraight", 0.1f, 1.0f);
        }

        // Only one piece of each kind is checked per call: with 5 active platforms, a given
        // platform is checked every fifth step.
        platformIndex = platformIndex + 1;
        if (platformIndex >= activated_holder.Count)
        {
            platformIndex = 0;
        }

        GameObject go = activated_holder[platformIndex];

        // A piece counts as passed once the player is more than one width beyond its start: with
        // width 6, a platform at z 12 is recycled after the player passes z 18.
        if (player.transform.position.z > go.transform.position.z + prefabwidth)
        {
            go.SetActive(false);
            // The piece is pooled before relocation draws from the pool, so the same piece can be
            // drawn and moved straight to the front.
            deactivated_holder.Add(go);

            // Removal shifts later pieces down one slot, so the piece that slides into the freed
            // slot is not checked until the cursor wraps.
            activated_holder.RemoveAt(platformIndex);
            relocate_prefab();
        }

        sideAssetIndex = sideAssetIndex + 1;
        if (sideAssetIndex >= leftPath_activated_holder.Count)
        {
            sideAssetIndex = 0;
        }

        GameObject sideAssetGo = leftPath_activated_holder[sideAssetIndex];

        if (player.transform.position.z > sideAssetGo.transform.position.z + prefabwidth)
        {
            sideAssetGo.SetActive(false);
            leftPath_deactivated_holder.Add(sideAssetGo);

            leftPath_activated_holder.RemoveAt(sideAssetIndex);
            relocate_sideAssetprefab();
        }

        obstacleIndex = obstacleIndex + 1;
        if (obstacleIndex >= obstaclesObject_activated_holder.Count)
        {
            obstacleIndex = 0;
        }

        GameObject obstaclesGo = obstaclesObject_activated_holder[obstacleIndex];

        // Obstacles use the same one-width margin past their own z, which already includes the
        // half-width offset.
        if (player.transform.position.z > obstaclesGo.transform.position.z + prefabwidth)
        {
            obstaclesGo.SetActive(false);
            obstaclesObject_deactivated_holder.Add(obstaclesGo);

            obstaclesObject_activated_holder.RemoveAt(obstacleIndex);

            relocate_obstaclesAssetprefab();
        }

        return player;
    }

    void relocate_prefab()
    {
        // Draws a random pooled piece and places it one width past the back of activated_holder:
        // with the back piece at z 30 and width 6, it goes to z 36. Both lists must be non-empty
        // here.
        int poolIndex = Random.Range(0, deactivated_holder.Count);
        GameObject go = deactivated_holder[poolIndex];
        deactivated_holder.RemoveAt(poolIndex);
		
        GameObject backgo = activated_holder[activated_holder.Count - 1];

        // This shared field also moves the start of the next coin row to the newest piece.
        zPostion = backgo.transform.position.z + prefabwidth;

        activated_holder.Add(go);
        go.SetActive(true);
        Vector3 pos = new Vector3(0, 0, zPostion);
        go.transform.position = pos;

    }


    void relocate_sideAssetprefab()
    {
        int poolIndex = Random.Range(0, leftPath_deactivated_holder.Count);
        GameObject go = leftPath_deactivated_holder[poolIndex];
        leftPath_deactivated_holder.RemoveAt(poolIndex);

        GameObject backgo = leftPath_activated_holder[leftPath_activated_holder.Count - 1];

        // The side path keeps its own chain: its new piece follows the last side piece, not the
        // last platform.
        zPostion = backgo.transform.position.z + prefabwidth;

        leftPath_activated_holder.Add(go);
        go.SetActive(true);
        Vector3 pos = new Vector3(0, 0, zPostion);
        go.transform.position = pos;

    }

    void relocate_obstaclesAssetprefab()
    {
        int poolIndex = Random.Range(0, obstaclesObject_deactivated_holder.Count);
        GameObject go = obstaclesObject_deactivated_holder[poolIndex];

        obstaclesObject_deactivated_holder.RemoveAt(poolIndex);

        GameObject backgo = obstaclesObject_activated_holder[obstaclesObject_activated_holder.Count - 1];

        // Obstacles write a separate field, so placing one leaves the coin start unchanged. Going
        // one width past the back obstacle keeps the half-width offset: after z 27 comes z 33.
        zPostionObstacles = backgo.transform.position.z + prefabwidth;

        obstaclesObject_activated_holder.Add(go);
        go.SetActive(true);
        Vector3 pos = new Vector3(0, 0, zPostionObstacles);
        go.transform.position = pos;

        // Random.Range(0, 2) gives 0 or 1, so about half of easy-obstacle placements get a new
        // yaw; the integer Range(-90, 90) gives -90 to 89 degrees. An easy obstacle that is not
        // turned keeps its previous yaw.
        if (go.tag == "EasyObstacle") { 
            if (UnityEngine.Random.Range(0, 2) > 0)
            {
                int yaw = UnityEngine.Random.Range(-90,90);
                go.transform.rotation = Quaternion.Euler(0, yaw, 0);
            }
        }
    }
    void allocate_prefab()
    {
        // count is read once because each pass removes one entry. Every pooled piece is drawn in
        // random order into successive slots, so 5 platforms cover z 0 to 24.
        for (int i = 0, count = deactivated_holder.Count; i < count; i++)
        {
            float lastPos = i * prefabwidth;


            int poolIndex = Random.Range(0, deactivated_holder.Count);
            GameObject go = deactivated_holder[poolIndex];
            deactivated_holder.RemoveAt(poolIndex);
            activated_holder.Add(go);
            go.active = true;

            Vector3 pos = new Vector3(0, 0, lastPos);
            go.transform.position = pos;

            zPostion = lastPos;

        }


        // Resets the position; the side path, like the track, is laid from z 0.
        zPostion = 0;


        //Path

        for (int i = 0, count = leftPath_deactivated_holder.Count; i < count; i++)
        {
            float lastPos = i * prefabwidth;


            int poolIndex = Random.Range(0, leftPath_deactivated_holder.Count);
            GameObject go = leftPath_deactivated_holder[poolIndex];
            leftPath_deactivated_holder.RemoveAt(poolIndex);
            leftPath_activated_holder.Add(go);
            go.active = true;

            Vector3 pos = new Vector3(0, 0, lastPos);
            go.transform.position = pos;

            zPostion = lastPos;

        }
		
    }





    void allocate_obstacles()
    {

        zPostion = 0;

        // This runs at start, before Update has released any hard obstacle, so only easy obstacles
        // are laid out: at z 3, 9, 15 and so on with width 6.
        for (int i = 0, count = obstaclesObject_deactivated_holder.Count; i < count; i++)
        {
            float lastPos = (i * prefabwidth) + (prefabwidth/2);

            int poolIndex = Random.Range(0, obstaclesObject_deactivated_holder.Count);
            GameObject go = obstaclesObject_deactivated_holder[poolIndex];
            
            

            obstaclesObject_deactivated_holder.RemoveAt(poolIndex);
            obstaclesObject_activated_holder.Add(go);
            go.SetActive(true);

            Vector3 pos = new Vector3(0, 0, lastPos);
            go.transform.position = pos;

            zPostion = lastPos;
        }       
    }

    void CoinStraight()
    {
        // Cancels every pending call, whether from Start or recyclePassedPieces, so each
        // scheduling yields at most one row.
        CancelInvoke("CoinStraight");
        Vector3 collectPos;
        // The row starts at zPostion, 4.92 up, at a single random x between -7 and 7 that all its
        // coins share.
        collectPos.z = zPostion;
        collectPos.y = 4.92f;
        collectPos.x = Random.Range(-7f, 7f);

        // Range(0, 20) returns 0 to 19, so the values 16 to 19 skip the row, a 20% chance. A
        // skipped row leaves no Coin, so recyclePassedPieces schedules another.
        if (Random.Range(0,20) > 15)
        {
            return;
        }

        // The integer Range excludes its maximum, giving 8 to 14 coins spaced 30 apart; 10 coins
        // span from zPostion to zPostion + 270.
        int howMany = UnityEngine.Random.Range(8, 15);

        int level;
        int type;

		// The level screens store the level with SetInt; a missing one reads 0, which gives the
		// three-type range.
		level = PlayerPrefs.GetInt("Level");
		
        

        // Levels 5 and 6 draw from the first six collectObject entries and other levels from the
        // first three, so the array needs at least that many.
        if (level == 5 || level == 6)
        {
            type = UnityEngine.Random.Range(0, 6);
        }
        else
        {
             type = UnityEngine.Random.Range(0, 3);
        }
		print("Random COINS : " + type);
        for (int i = 0; i < howMany; i++)
        {
            new_prefab = Instantiate(collectObject[type], collectPos, Quaternion.identity) as GameObject;
            collectPos.z = collectPos.z + 30;
        }
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Obstacle")
        {
        }
    }

}
