/*
 * Keeps a flag of whether this control is currently held, set by each OnPress call and checked
 * every frame in Update.
 */
using UnityEngine;

public class PlayerTouch : MonoBehaviour
{
    public PlayerMoveEnum choice;
    private Thrusters thrusters;
    private bool      isPressed;

    private void Start()
    {
    }

    private void OnGUI()
    {
    }

    private void OnPress(bool isDown)
    {
        this.isPressed = isDown;
    }

    private void Update()
    {
        if(isPressed)
        {
        }
    }
}
