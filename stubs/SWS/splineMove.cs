// Stand-in for the Simple Waypoint System mover (SWS.splineMove): keeps its move state, moves nothing.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public enum MoveState { Moving, Paused, Stopped }

        public MoveState state = MoveState.Moving;

        // Pauses the walk; with seconds > 0 it resumes by itself after that many game seconds.
        public void Pause(float seconds = 0)
        {
            if (state == MoveState.Stopped)
            {
                return;
            }
            state = MoveState.Paused;
            CancelInvoke("Resume");
            if (seconds > 0)
            {
                Invoke("Resume", seconds);
            }
        }

        public void Resume()
        {
            CancelInvoke("Resume");
            if (state == MoveState.Paused)
            {
                state = MoveState.Moving;
            }
        }

        public void Stop()
        {
            CancelInvoke();
            state = MoveState.Stopped;
        }
    }
}
