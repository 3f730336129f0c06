/*
 * When the player enters, hands a complete movement setup to PlayerController: the direction
 * string, both wall positions, the first anchor point and the alignment transform. It also passes
 * the two button angles chosen in Awake and the camera mode for that direction. All of this is
 * driven by the NapravlenieString value set in the inspector.
 */
using UnityEngine;

public class TriggerStartGameForBoss : MonoBehaviour
{
    public string NapravlenieString; 
    public Transform LeftWall; 
    public Transform RightWall; 

    private int LeftSideButton; 
    private int RightSideButton; 
    
    [Tooltip("В этом скрипте хранится только первая точка опоры, чтобы при старте сцены передать в игрока первую точку опоры т.к. она ему обязательно нужна, но иначе никак не поулчает")]public GameObject FirstPointOpora;

    /// <summary>
    /// Angle table: Up and Down both give 90 and 270, Left gives 180 and 0, Right gives 0 and 180.
    /// Any other string leaves both angles at 0.
    /// </summary>
    private void Awake() {
        if (NapravlenieString == "Up") {
            LeftSideButton = 90;
            RightSideButton = 270;
        }
        else if (NapravlenieString == "Left") {
            LeftSideButton = 180;
            RightSideButton = 0;
        }    
        else if (NapravlenieString == "Down") {
            LeftSideButton = 90;
            RightSideButton = 270;
        }      
        else if (NapravlenieString == "Right") {
            LeftSideButton = 0;
            RightSideButton = 180;
        }          
    }

    void OnTriggerEnter(Collider other) 
    {
        if (other.tag == "Player") {
            PlayerController PC = other.GetComponent<PlayerController>();
            PC.NapravlenieString = NapravlenieString;
            PC.LeftWallForAnchor = LeftWall.position;
            PC.RightWallForAnchor = RightWall.position;
            // The player gets its first anchor point here.
            PC.PointOpora = FirstPointOpora;
            PC.VyravnivanieVector = transform;
            
            PC.NewAngleLeft = LeftSideButton;
            PC.NewAngleRight = RightSideButton;
            // Set right after the two angles are stored. For an unknown direction string, those
            // angles are 0.
            PC.NewAngleBool = true;
            // Up and Down select the Up camera mode, while Left and Right select Side. Each of the
            // four sets TargetRoad to this trigger. An unknown string leaves the camera fields
            // unchanged.
            if (NapravlenieString == "Up") {
                PC.CamToPlayer.Up = true;
                PC.CamToPlayer.Side = false;
                PC.CamToPlayer.TargetRoad = this.transform;
            }
            else if (NapravlenieString == "Left") {
                PC.CamToPlayer.Up = false;
                PC.CamToPlayer.Side = true;
                PC.CamToPlayer.TargetRoad = this.transform;
            }    
            else if (NapravlenieString == "Down") {
                PC.CamToPlayer.Up = true;
                PC.CamToPlayer.Side = false;
                PC.CamToPlayer.TargetRoad = this.transform;
            }      
            else if (NapravlenieString == "Right") {
                PC.CamToPlayer.Up = false;
                PC.CamToPlayer.Side = true;
                PC.CamToPlayer.TargetRoad = this.transform;
            }              
        }
    }
}
