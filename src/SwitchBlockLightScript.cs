using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

[Serializable]
public partial class SwitchBlockLightScript : MonoBehaviour
{
    public bool LightOn;

    [Serializable]
    internal sealed partial class SwitchBlockLightGenerator : GenericGenerator<WaitForSeconds>
    {
        internal SwitchBlockLightScript owner;

        public SwitchBlockLightGenerator(SwitchBlockLightScript self_)
        {
            owner = self_;
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new SwitchBlockLightEnumerator(owner);
        }

        [Serializable]
        internal sealed partial class SwitchBlockLightEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal SwitchBlockLightScript owner;

            public SwitchBlockLightEnumerator(SwitchBlockLightScript self_)
            {
                owner = self_;
            }
        }
    }

    /// <summary>
    /// Returning IEnumerator makes Unity run this trigger callback as a coroutine.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter()
    {
        return new SwitchBlockLightGenerator(this).GetEnumerator();
    }
}
