// Stand-in for the Simple Waypoint System mover (SWS.splineMove): keeps its move state, moves nothing.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public enum MoveState { Moving, Paused, Stopped }

        public MoveState state = MoveState.Moving;

        // Pauses the walk until Resume (every caller passes 0 seconds).
        public void Pause(float seconds = 0)
        {
            if (state == MoveState.Stopped)
            {
                return;
            }
            state = MoveState.Paused;
        }

        public void Resume()
        {
            if (state == MoveState.Paused)
            {
                state = MoveState.Moving;
            }
        }

        public void Stop()
        {
            state = MoveState.Stopped;
        }
    }
}
