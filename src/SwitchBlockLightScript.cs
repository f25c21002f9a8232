/*
 * When a collider enters the trigger, lights the block for one second and then turns it off, using
 * a hand-written coroutine. OnTriggerEnter returns an enumerator that Unity runs as a coroutine.
 * LightOn is shared by all runs on the block, so a run that starts while the block is lit ends at
 * once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

[Serializable]
public partial class SwitchBlockLightScript : MonoBehaviour
{
    /// <summary>
    /// True from the on animation until the off animation; stops overlapping runs from restarting
    /// the light.
    /// </summary>
    public bool LightOn;

    [Serializable]
    internal sealed partial class SwitchBlockLightGenerator : GenericGenerator<WaitForSeconds>
    {
        /// <summary>
        /// Script whose LightOn flag and animation the enumerator drives.
        /// </summary>
        internal SwitchBlockLightScript owner;

        public SwitchBlockLightGenerator(SwitchBlockLightScript owner)
        {
            this.owner = owner;
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new SwitchBlockLightEnumerator(owner);
        }

        [Serializable]
        internal sealed partial class SwitchBlockLightEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal SwitchBlockLightScript owner;

            public SwitchBlockLightEnumerator(SwitchBlockLightScript owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Lights the block for one second; a touch while it is lit does nothing.
            /// </summary>
            public override bool MoveNext()
            {
                // State 0 is the first call, and state 2 resumes after the one-second wait; state
                // 1 marks the run finished, so any later call returns false.
                switch (_state)
                {
                    case 0:
                        if (!owner.LightOn)
                        {
                            owner.LightOn = true;
                            owner.animation.Play("SwitchBlockLightOn");
                            return Yield(2, new WaitForSeconds(1));
                        }
                        break;
                    case 2:
                        owner.animation.Play("SwitchBlockLightOff");
                        owner.LightOn = false;
                        break;
                }
                _state = 1;
                return false;
            }
        }
    }

    public virtual IEnumerator OnTriggerEnter()
    {
        return new SwitchBlockLightGenerator(this).GetEnumerator();
    }
}
