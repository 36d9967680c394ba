using UnityEngine;

[System.Serializable]
public class UpAndDown : MonoBehaviour {

    public bool alreadyOpened = false;

    /// <summary>
    /// Platform that travels heightToMove units above its start position, opening the door at the
    /// end it reaches.
    /// </summary>
    private bool opening = false; //if true we go up, if false we go down
    private bool opened = false;
    private bool playerOnIt = false;
    public object playerObject; //Player Object
    private float initialPlayerPos; //Initial player position on the floor
    private Vector3 initialPos; //Initial floor position

    public int heightToMove = 10; //Targeted height
    public int speed = 10; //Speed of the floor
    
    public GameObject doorUp;
    public GameObject doorDown;
    
    public AudioClip startElevatorSound;
    public AudioClip endElevatorSound;
    

    public virtual void Start () {
        playerObject = GameObject.Find("Player"); //Assigning player object to variable to further use
        initialPos = transform.position; //Storing initial position

    
        // Starts at the top with the state already marked as arrived, so the first Open call sends
        // it down.
        if (alreadyOpened) {
            Vector3 pos = transform.position;
            pos.y = initialPos.y + heightToMove;
            transform.position = pos;
            
            opening = true;
            opened = true;
        }
    }

    public virtual void Update () {
        if(opening){
            // The platform only moves while the door it is leaving is closed.
            if(!(doorDown.GetComponent<OpenDoor>().isOpened())){
                // It overshoots by up to one frame of movement before stopping, since the check
                // comes before the step.
                if(transform.position.y <= initialPos.y+heightToMove){
                    Vector3 pos = transform.position;
                    pos.y += speed*Time.deltaTime;
                    transform.position = pos;
                }else{
                    // The door opens only on the frame the platform first arrives, not on every
                    // later frame at rest.
                    if(!opened){
                        doorUp.GetComponent<OpenDoor>().Open();
                    }
                    opened = true;
                }
            }
            
        }else{
            if(!(doorUp.GetComponent<OpenDoor>().isOpened())){
                if(transform.position.y >= initialPos.y){
                    Vector3 pos = transform.position;
                    pos.y -= speed*Time.deltaTime;
                    transform.position = pos;
                }else{
                    if(opened){
                        doorDown.GetComponent<OpenDoor>().Open();
                    }
                    opened = false;
                }
            }
        }
        // playerOnIt is never set true in the shown code, so this block does not run; the triggers
        // instead parent the player to the platform.
        if(playerOnIt){ //If the player has to be moved (one on the platform so it goes with it)            
            Transform playerTransform = ((GameObject)playerObject).transform;
            Vector3 playerPos = playerTransform.position;
            playerPos.y = transform.position.y + initialPlayerPos;
            playerTransform.position = playerPos; //Moving it
        }
        
    }
    
    /// <summary>
    /// Opens the door at the current end and reverses direction; the platform waits in Update until
    /// that door closes again.
    /// </summary>
    public virtual void Open(){
        if(opened){
            doorUp.GetComponent<OpenDoor>().Open();
        }else{
        
            doorDown.GetComponent<OpenDoor>().Open();
            
        }
        opening = !opening;
    }
    
    public virtual bool isOpened(){
        return opened;
    }
    
    

    public virtual void OnTriggerEnter (Collider other) {
        // Matching by name means the player object must be called exactly "Player".
        if(other.name == "Player"){ //If player goes on the platform
            other.transform.parent = transform;
        }
    }

    public virtual void OnTriggerExit (Collider other) {
        if(other.name == "Player"){ //If player goes out of the platform
            other.transform.parent = null;
        }
    }

}
