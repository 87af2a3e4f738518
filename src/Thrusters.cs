/*
 * Fires the thrusters of a choice on Globals.PlayerShip: the bottom one pushes up by the main
 * thrust, the left one towards -x and the right one towards +x by the side thrust, each as a force
 * of thrust times Time.deltaTime. The particle systems of the thrusters that fire play; the others
 * stop.
 */
using UnityEngine;

public class Thrusters {
    public void ThrustShipOn(PlayerMoveEnum choice, int mainThrust, int sideThrust) {
        bool bottom = choice == PlayerMoveEnum.BottomThruster || choice == PlayerMoveEnum.LeftBottomThruster || choice == PlayerMoveEnum.RightBottomThruster;
        bool left = choice == PlayerMoveEnum.LeftThruster || choice == PlayerMoveEnum.LeftBottomThruster;
        bool right = choice == PlayerMoveEnum.RightThruster || choice == PlayerMoveEnum.RightBottomThruster;
        Vector3 force = Vector3.zero;
        if(bottom) {
            force = force + Vector3.up * mainThrust * Time.deltaTime;
        }
        if(left) {
            force = force + Vector3.left * sideThrust * Time.deltaTime;
        }
        if(right) {
            force = force + Vector3.right * sideThrust * Time.deltaTime;
        }
        Globals.PlayerShip.AddForce(force);
        fire(Globals.BottomThruster, bottom);
        fire(Globals.LeftThruster, left);
        fire(Globals.RightThruster, right);
    }

    private void fire(ParticleSystem thruster, bool on) {
        if(on && !thruster.isPlaying) {
            thruster.Play();
        } else if(!on && thruster.isPlaying) {
            thruster.Stop();
        }
    }
}
