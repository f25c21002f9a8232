/*
 * Unity component with no members; adding it gives its object no behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class MenuControl : MonoBehaviour
{
}
