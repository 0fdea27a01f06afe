// Stand-in for PlayMaker's FsmStateAction: one action of an FSM state, entered, updated each
// frame until it calls Finish, then exited.
using UnityEngine;

namespace HutongGames.PlayMaker
{
    public abstract class FsmStateAction
    {
        public GameObject Owner { get; set; }
        public bool Finished { get; set; }

        public virtual void Reset()
        {
        }

        public virtual void OnEnter()
        {
        }

        public virtual void OnUpdate()
        {
        }

        public virtual void OnExit()
        {
        }

        public void Finish()
        {
            Finished = true;
        }
    }
}
