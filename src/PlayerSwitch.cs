/*
 * Represents one switchable character: whether it is equipped and alive, its life panel, and how
 * its position and velocity carry over when another character takes its place. SetGround stores
 * the outgoing character's ground marker in a static field, and SetPosition reads it to put the
 * incoming character at the same ground height. Velocity goes to the Rigidbody when one exists,
 * otherwise through the CharacterController and the shared PlayerMovement velocity.
 */
using UnityEngine;

public class PlayerSwitch : MonoBehaviour
{
    public static bool showLifebar = true;
    public string characterShortName;
    public bool activeCharacter;
    public bool equipped = true;
    public bool alive = true;
    public Transform characterGround;
    public static Transform lastCharacterGround;
    public Vector3 switchOffset = Vector3.zero;
    public int characterId;
    public string characterName;
    public string lifeIcon;
    public PlayerBase playerBase;
    public MoveTo lifePanel;
    public Rigidbody rigidBody;
    public CharacterController characterController;

    void Start()
    {
    }

    /// <summary>
    /// Equipped if its id is in the save's active list, or the level requires it and it is
    /// unlocked; any character other than the first active one is then hidden.
    /// </summary>
    private void ResetLevel()
    {
        equipped = false;
        foreach (int type in SaveData.current.activeCharacters) {
            if (type == characterId)
            {
                this.equipped = true;
            }
        }
        foreach (int type in LevelData.requiredCharacters)
        {
            if (type == characterId && SaveData.current.unlockedCharacters.Contains(type))
            {
                this.equipped = true;
            }
        }
        if (characterId != SaveData.current.activeCharacters[0])
        {
            SetInactive();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetInactive()
    {
        lifePanel.MoveToStart();
        transform.gameObject.SetActive(false);
    }

    public void SetGround()
    {
        lastCharacterGround = characterGround;
    }

    void SetGOInactive()
    {
        transform.gameObject.SetActive(false);
    }

    public void SetAlive(bool isAlive)
    {
        alive = isAlive;
    }

    public Vector3 GetPosition()
    {
        return (transform.localPosition - switchOffset);
    }

    public Vector3 GetVelocity()
    {
        if (rigidbody == null) {
            return characterController.velocity;
        }
        return rigidbody.velocity;
    }

    public void SetVelocity(Vector3 velocity)
    {
        if (rigidbody == null) {
            characterController.Move(-velocity);
            PlayerMovement.velocity = velocity;
        }
        else
        {
            rigidbody.velocity = velocity;
        }
    }

    public void SetPosition(Vector3 setPosition)
    {
        setPosition.z = 0;
        transform.localPosition = setPosition;
        float groundHeightDifference;
        if (lastCharacterGround == null)
        {
            groundHeightDifference = 0;
        }
        else
        {  
            // Example: the last ground marker at y 2 and this one at y 1.5 raise the character by
            // 0.5.
            groundHeightDifference = lastCharacterGround.position.y - this.characterGround.position.y;
        }
        transform.localPosition += new Vector3(0, groundHeightDifference, 0);

    }

    public void SetActiveCharacter()
    {
        // Slides the life panel in only when showLifebar is set, then activates the object, starts
        // it in Air and points the main camera at it.
        activeCharacter = true;
        if (showLifebar)
        {
            lifePanel.MoveToEnd();
        }
        transform.gameObject.SetActive(true);
        PlayerBase.SetState(PlayerBase.State.Air);
        Camera.main.GetComponent<FollowPlayer>().SetTarget(gameObject);
    }
    public bool Available()
    {
        return (equipped == true && alive == true);
    }
}
